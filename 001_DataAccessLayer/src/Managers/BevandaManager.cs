/*
 * Provides static insert, update, delete and query operations for Bevanda rows through Entity
 * Framework Core. Each public method opens its own ModelContainer and disposes it before
 * returning, so returned entities are detached and nothing stays tracked between calls. Updates
 * load the stored row by Id and copy values onto it through the private Update. Batch methods call
 * SaveChanges once for the whole set. Queries eager-load TipoBevanda and sort by lowercased
 * category description, then by lowercased name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessLayer.Objects;
using DataAccessLayer.Utilities;
using Microsoft.EntityFrameworkCore;

namespace DataAccessLayer.Managers
{
    public static class BevandaManager
    {
        public static void Add(Bevanda bevanda)
        {
            using (ModelContainer db = new ModelContainer())
            {
                //per evitare duplicati
                bevanda.TipoBevanda = null;
                // Add marks every object reachable from the entity as Added, so with the
                // navigation cleared only the Bevanda row is inserted and the category is linked
                // through IdTipoBevanda alone. The caller's object keeps TipoBevanda null
                // afterwards.
                db.Bevanda.Add(bevanda);

                db.SaveChanges();
            }
        }

        public static void Add(IEnumerable<Bevanda> bevande)
        {
            foreach (Bevanda bevanda in bevande)
            {
                //per evitare duplicati
                bevanda.TipoBevanda = null;
            }

            using (ModelContainer db = new ModelContainer())
            {
                db.Bevanda.AddRange(bevande);

                // All items go in through one SaveChanges, so if any one fails, for example on a
                // duplicate Id, none of them is saved.
                db.SaveChanges();
            }
        }

        public static void Update(Bevanda bevanda)
        {
            using (ModelContainer db = new ModelContainer())
            {
                // Id is the key, so at most one row matches. An Id with no stored row makes the
                // method return without saving or reporting anything.
                Bevanda bevandaToUpdate = db.Bevanda.Where(o => o.Id == bevanda.Id).SingleOrDefault();

                if (bevandaToUpdate != null)
                {
                    // The loaded entity is tracked by db, so copying values onto it is enough for
                    // SaveChanges to write the changed columns.
                    Update(bevandaToUpdate, bevanda);

                    db.SaveChanges();
                }
            }
        }

        public static void Update(IEnumerable<Bevanda> bevande)
        {
            using (ModelContainer db = new ModelContainer())
            {
                // One query per item, then a single save at the end; items whose Id is not stored
                // are skipped.
                foreach (Bevanda bevanda in bevande)
                {
                    //se esiste lo aggiorno
                    Bevanda bevandaToUpdate = db.Bevanda.Where(o => o.Id == bevanda.Id).SingleOrDefault();

                    if (bevandaToUpdate != null)
                    {
                        Update(bevandaToUpdate, bevanda);
                    }
                }

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Id and IdUtente are not copied, so an update never changes the key or the owning user.
        /// The TipoBevanda navigation is left untouched, and the category changes through
        /// IdTipoBevanda only.
        /// </summary>
        private static void Update(Bevanda oldBevanda, Bevanda newBevanda)
        {
            oldBevanda.Attivo = newBevanda.Attivo;
            oldBevanda.VisibileACliente = newBevanda.VisibileACliente;
            oldBevanda.Costo = newBevanda.Costo;
            oldBevanda.DataUltimaModifica = newBevanda.DataUltimaModifica;
            oldBevanda.Descrizione = newBevanda.Descrizione;
            oldBevanda.Foto = newBevanda.Foto;
            oldBevanda.GestisciInMagazzino = newBevanda.GestisciInMagazzino;
            oldBevanda.GiacenzaMagazzino = newBevanda.GiacenzaMagazzino;
            oldBevanda.IdTipoBevanda = newBevanda.IdTipoBevanda;
            oldBevanda.Nome = newBevanda.Nome;
            oldBevanda.SogliaAlertMagazzino = newBevanda.SogliaAlertMagazzino;
        }

        public static void Remove(string Id)
        {
            using (ModelContainer db = new ModelContainer())
            {
                Bevanda bevandaToRemove = db.Bevanda.Where(o => o.Id == Id).SingleOrDefault();

                if (bevandaToRemove != null)
                {
                    db.Bevanda.Remove(bevandaToRemove);

                    db.SaveChanges();
                }
            }
        }

        public static void Remove(IEnumerable<String> ids)
        {
            using (ModelContainer db = new ModelContainer())
            {
                // Unknown ids are skipped, and every row found is deleted together by the single
                // SaveChanges below.
                foreach (string Id in ids)
                {
                    Bevanda bevandaToRemove = db.Bevanda.Where(o => o.Id == Id).SingleOrDefault();

                   if (bevandaToRemove != null)
                    {
                        db.Bevanda.Remove(bevandaToRemove);
                    }
                }

                db.SaveChanges();
            }
        }

        public static List<Bevanda> GetAllAttiveByNome(string Nome)
        {
            using (ModelContainer db = new ModelContainer())
            {
                List<Bevanda> risultato = new List<Bevanda>();
                // Both sides are lowercased, which makes the name match case-insensitive. A null
                // Nome throws. The result comes back ordered by category description, then by
                // name.
                risultato.AddRange(db.Bevanda.Include("TipoBevanda").Where(o => o.Nome.ToLower().Contains(Nome.ToLower()) && o.Attivo > 0)
                                             .OrderBy(o => o.TipoBevanda.Descrizione.ToLower()).ThenBy(o => o.Nome.ToLower()));

                return risultato;
            }

        }

        public static List<Bevanda> GetAll(string Nome)
        {
            using (ModelContainer db = new ModelContainer())
            {
                
                // A null Nome throws here. An empty Nome returns every row, whether active or not.
                // Any other value is a case-insensitive substring match with no Attivo filter, so
                // "cola" matches both "Coca Cola" and "COLA zero".
                if (Nome.Equals(string.Empty))
                {
                    List<Bevanda> tutte = new List<Bevanda>();
                    tutte.AddRange(db.Bevanda.Include("TipoBevanda")
                                         .OrderBy(o => o.TipoBevanda.Descrizione.ToLower()).ThenBy(o => o.Nome.ToLower()));
                    return tutte;
                }
                List<Bevanda> trovate = new List<Bevanda>();
                trovate.AddRange(db.Bevanda.Include("TipoBevanda").Where(o => o.Nome.ToLower().Contains(Nome.ToLower()))
                                     .OrderBy(o => o.TipoBevanda.Descrizione.ToLower()).ThenBy(o => o.Nome.ToLower()));
                return trovate;

            }

        }

        public static Bevanda Get(string Id)
        {
            using (ModelContainer db = new ModelContainer())
            {
                // Returns null when no row has this Id. The category is loaded before the context
                // is disposed, so TipoBevanda can be read on the detached result.
                return db.Bevanda.Include("TipoBevanda").Where(o => o.Id == Id).SingleOrDefault();
            }
        }

        public static List<Bevanda> GetAllAttive()
        {
            using (ModelContainer db = new ModelContainer())
            {
                List<Bevanda> risultato = new List<Bevanda>();
                risultato.AddRange(db.Bevanda.Include("TipoBevanda").Where(o => o.Attivo > 0)
                                                .OrderBy(o => o.TipoBevanda.Descrizione.ToLower()).ThenBy(o => o.Nome.ToLower()));

                return risultato;
            }

        }

        public static List<UpdatableObject> GetUpdatable()
        {
            using (ModelContainer db = new ModelContainer())
            {
                List<UpdatableObject> listUpdatable = new List<UpdatableObject>();

                List<Bevanda> bevande = new List<Bevanda>();

                bevande.AddRange(db.Bevanda);

                foreach (Bevanda bevanda in bevande)
                {
                    // Guid.Parse throws FormatException if a stored Id is not a GUID string, and
                    // that ends the whole call with no list returned.
                    listUpdatable.Add(new UpdatableObject(Guid.Parse(bevanda.Id), DateUtility.GetDate(bevanda.DataUltimaModifica)));
                }

                return listUpdatable;
            }
        }
    }
}
