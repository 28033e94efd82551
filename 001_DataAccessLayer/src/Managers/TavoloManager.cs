/*
 * Stores and reads Tavolo rows, with one short-lived ModelContainer per public method that is
 * disposed before the method returns. Writes find the stored row by Id and either copy four fields
 * onto it or remove it. Ids with no row are skipped, and each call saves once. Reads return
 * materialized lists ordered by NumeroTavolo, and GetUpdatable maps every row to an Id and date
 * pair.
 */
using DataAccessLayer.Objects;
using System.Collections.Generic;
using System.Linq;

namespace DataAccessLayer.Managers
{
    public static class TavoloManager
    {
        public static void Add(Tavolo tavolo)
        {
            using (ModelContainer context = new ModelContainer())
            {
                context.Tavolo.Add(tavolo);
                context.SaveChanges();
            }
        }

        public static void Add(IEnumerable<Tavolo> tavoli)
        {
            using (ModelContainer context = new ModelContainer())
            {
                context.Tavolo.AddRange(tavoli);
                context.SaveChanges();
            }
        }

        public static void Update(Tavolo tavolo)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // Loads the stored row instead of attaching the passed object, so only the fields
                // copied by the private Update are written. If no row matches, nothing is saved.
                Tavolo target = context.Tavolo.Where(o => o.Id == tavolo.Id).SingleOrDefault();
                if (target != null)
                {
                    Update(target, tavolo);
                    context.SaveChanges();
                }
            }
        }

        public static void Update(IEnumerable<Tavolo> tavoli)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // A repeated Id updates the same tracked row, so its last occurrence wins. The
                // single SaveChanges after the loop writes all the changes at once.
                foreach (Tavolo tavolo in tavoli)
                {
                    Tavolo target = context.Tavolo.Where(o => o.Id == tavolo.Id).SingleOrDefault();
                    if (target != null)
                    {
                        Update(target, tavolo);
                    }
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Only Attivo, NumeroTavolo, DataUltimaModifica and Nome are copied; Id and any other
        /// field keep their stored values.
        /// </summary>
        private static void Update(Tavolo oldTavolo, Tavolo newTavolo)
        {
            oldTavolo.Attivo = newTavolo.Attivo;
            oldTavolo.NumeroTavolo = newTavolo.NumeroTavolo;
            oldTavolo.DataUltimaModifica = newTavolo.DataUltimaModifica;
            oldTavolo.Nome = newTavolo.Nome;
        }


        public static void Remove(string Id)
        {
            using (ModelContainer context = new ModelContainer())
            {
                Tavolo target = context.Tavolo.Where(o => o.Id == Id).SingleOrDefault();
                if (target != null)
                {
                    context.Tavolo.Remove(target);
                    context.SaveChanges();
                }
            }
        }

        public static void Remove(IEnumerable<string> ids)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // Inside the loop, rows are only marked for deletion; SaveChanges deletes them
                // together, and unknown Ids are ignored.
                foreach (string Id in ids)
                {
                    Tavolo target = context.Tavolo.Where(o => o.Id == Id).SingleOrDefault();
                    if (target != null)
                    {
                        context.Tavolo.Remove(target);
                    }
                }
                context.SaveChanges();
            }
        }

        public static List<Tavolo> GetAll()
        {
            List<Tavolo> risultato;
            using (ModelContainer context = new ModelContainer())
            {
                risultato = new List<Tavolo>();
                // AddRange runs the query while the context is open. Returning the query itself
                // would leave it to run after the context was disposed.
                risultato.AddRange(context.Tavolo.OrderBy(o => o.NumeroTavolo));
            }

            return risultato;
        }

        public static List<Tavolo> GetAllAttivi()
        {
            List<Tavolo> risultato;
            using (ModelContainer context = new ModelContainer())
            {
                risultato = new List<Tavolo>();
                // Rows whose Attivo is zero or less are left out.
                risultato.AddRange(context.Tavolo.Where(o => o.Attivo > 0).OrderBy(o => o.NumeroTavolo));
            }

            return risultato;
        }

        public static List<UpdatableObject> GetUpdatable()
        {
            using (ModelContainer context = new ModelContainer())
            {
                List<UpdatableObject> lst = new List<UpdatableObject>();
                List<Tavolo> Tavoli = new List<Tavolo>();

                // Includes every row regardless of Attivo. Each Id must be Guid text, otherwise
                // Guid.Parse throws FormatException and no list is returned.
                Tavoli.AddRange(context.Tavolo);

                foreach (Tavolo tavolo in Tavoli)
                {
                    lst.Add(new UpdatableObject(System.Guid.Parse(tavolo.Id), Utilities.DateUtility.GetDate(tavolo.DataUltimaModifica)));
                }

                return lst;
            }
        }
    }
}
