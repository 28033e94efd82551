/*
 * Stores and reads Portata rows, with one short-lived ModelContainer per public method that is
 * disposed before the method returns. Inserts clear the TipoPortata reference and updates copy
 * IdTipoPortata, so on writes the link to the type travels through the id. Reads Include
 * TipoPortata so callers can use it after the context is gone. Updates and removals find the
 * stored row by Id, skip Ids with no row, and call SaveChanges once per call. Read results are
 * sorted by the type's Descrizione and then by Nome, both lowercased.
 */
using DataAccessLayer.Objects;
using DataAccessLayer.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccessLayer.Managers
{
    public static class PortataManager
    {
        public static void Add(Portata portata)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // Clearing the navigation stops Add from also tracking the referenced TipoPortata
                // object as part of the graph; the relation is kept through IdTipoPortata. The
                // caller's object is left with TipoPortata set to null.
                portata.TipoPortata = null;

                context.Portata.Add(portata);
                context.SaveChanges();
            }
        }

        public static void Add(IEnumerable<Portata> portate)
        {
            // Each item is cleared before the context is created, which changes the caller's
            // objects in the same way as the single Add.
            foreach (var portata in portate)
            {
                portata.TipoPortata = null;
            }

            using (ModelContainer context = new ModelContainer())
            {
                context.Portata.AddRange(portate);
                context.SaveChanges();
            }
        }

        public static void Update(Portata portata)
        {
            using (ModelContainer context = new ModelContainer())
            {
                Portata target = context.Portata.Where(o => o.Id == portata.Id).SingleOrDefault();
                if (target != null)
                {
                    Update(target, portata);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Each item is looked up separately and missing Ids are skipped. A repeated Id updates the
        /// same tracked row, so its last occurrence wins. The one SaveChanges after the loop writes
        /// everything together.
        /// </summary>
        public static void Update(IEnumerable<Portata> portate)
        {
            using (ModelContainer context = new ModelContainer())
            {
                foreach (Portata portata in portate)
                {
                    Portata target = context.Portata.Where(o => o.Id == portata.Id).SingleOrDefault();
                    if (target != null)
                    {
                        Update(target, portata);
                    }
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Copies a fixed field list onto the tracked row. The type changes through IdTipoPortata
        /// rather than the TipoPortata reference, and Id is never overwritten.
        /// </summary>
        private static void Update(Portata oldPortata, Portata newPortata)
        {
            oldPortata.Attivo = newPortata.Attivo;
            oldPortata.VisibileACliente = newPortata.VisibileACliente;
            oldPortata.Costo = newPortata.Costo;
            oldPortata.DataUltimaModifica = newPortata.DataUltimaModifica;
            oldPortata.Descrizione = newPortata.Descrizione;
            oldPortata.Foto = newPortata.Foto;
            oldPortata.GestisciInMagazzino = newPortata.GestisciInMagazzino;
            oldPortata.GiacenzaMagazzino = newPortata.GiacenzaMagazzino;
            oldPortata.IdTipoPortata = newPortata.IdTipoPortata;
            oldPortata.Nome = newPortata.Nome;
            oldPortata.SogliaAlertMagazzino = newPortata.SogliaAlertMagazzino;
        }


        public static void Remove(string Id)
        {
            using (ModelContainer context = new ModelContainer())
            {
                Portata target = context.Portata.Where(o => o.Id == Id).SingleOrDefault();
                if (target != null)
                {
                    context.Portata.Remove(target);
                    context.SaveChanges();
                }
            }
        }

        public static void Remove(IEnumerable<string> Ids)
        {
            using (ModelContainer context = new ModelContainer())
            {

                // Inside the loop, rows are only marked as removed; SaveChanges deletes them
                // together, and unknown Ids are ignored.
                foreach (string Id in Ids)
                {
                    Portata target = context.Portata.Where(o => o.Id == Id).SingleOrDefault();
                    if (target != null)
                    {
                        context.Portata.Remove(target);
                    }
                }
                context.SaveChanges();
            }
        }

        public static List<Portata> GetAll(string Nome)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // Nome must not be null, because Equals is called on it; an empty string returns
                // every row.
                if (Nome.Equals(string.Empty))
                {
                    List<Portata> lst = new List<Portata>();
                    // Include loads TipoPortata in the same query, which both the ordering by its
                    // Descrizione and callers reading it after disposal depend on. For example,
                    // with types "Antipasti" and "Dolci", every Antipasti item comes first, sorted
                    // by lowercased Nome within that group.
                    lst.AddRange(context.Portata.Include("TipoPortata")
                        .OrderBy(o => o.TipoPortata.Descrizione.ToLower()).ThenBy(o => o.Nome.ToLower()));
                    return lst;
                }
                else
                {
                    List<Portata> lst = new List<Portata>();
                    // The filter is a case-insensitive substring match on Nome, applied before the
                    // same two-level ordering.
                    lst.AddRange(context.Portata.Include("TipoPortata").Where(o => o.Nome.ToLower().Contains(Nome.ToLower()))
                        .OrderBy(o => o.TipoPortata.Descrizione.ToLower()).ThenBy(o => o.Nome.ToLower()));
                    return lst;
                }
            }
        }

        public static Portata Get(string Id)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // Returns null when no row has this Id; otherwise TipoPortata is loaded along with
                // the row.
                return context.Portata.Include("TipoPortata").Where(o => o.Id == Id).SingleOrDefault();
            }
        }

        public static List<Portata> GetAllAttiveByNome(string nome)
        {
            List<Portata> risultato;
            using (ModelContainer context = new ModelContainer())
            {
                risultato = new List<Portata>();
                // Both conditions must hold: Nome contains nome regardless of case, and Attivo is
                // greater than zero. The nome parameter must not be null.
                risultato.AddRange(context.Portata.Include("TipoPortata").Where(o => o.Nome.ToLower().Contains(nome.ToLower()) && o.Attivo > 0)
                    .OrderBy(o => o.TipoPortata.Descrizione.ToLower())
                    .ThenBy(o => o.Nome.ToLower()));
            }

            return risultato;
        }

        public static List<Portata> GetAllAttive()
        {
            List<Portata> risultato;
            using (ModelContainer context = new ModelContainer())
            {
                risultato = new List<Portata>();
                risultato.AddRange(context.Portata.Include("TipoPortata").Where(o => o.Attivo > 0)
                    .OrderBy(o => o.TipoPortata.Descrizione.ToLower())
                    .ThenBy(o => o.Nome.ToLower()));
            }

            return risultato;
        }


        public static List<UpdatableObject> GetUpdatable()
        {
            using (ModelContainer context = new ModelContainer())
            {
                List<UpdatableObject> lst = new List<UpdatableObject>();
                List<Portata> Portate = new List<Portata>();

                // Reads every row regardless of Attivo. Each Id must be Guid text, otherwise
                // Guid.Parse throws FormatException and no list is returned.
                Portate.AddRange(context.Portata);

                foreach (Portata portata in Portate)
                {
                    lst.Add(new UpdatableObject(Guid.Parse(portata.Id), DateUtility.GetDate(portata.DataUltimaModifica)));
                }

                return lst;
            }
        }

    }
}
