/*
 * Keeps TipoPortata records in the database. It adds them, overwrites two of their fields, deletes
 * them by Id, lists them sorted by description, and reports each one's Id and last-change date for
 * synchronization. A new ModelContainer is created and disposed inside every public method, so
 * each call is its own unit of work. Batch overloads loop over their input inside one context and
 * commit with a single SaveChanges at the end.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;

using DataAccessLayer;
using DataAccessLayer.Objects;
using DataAccessLayer.Utilities;

namespace DataAccessLayer.Managers
{
    public static class TipoPortataManager
    {
        #region| Creation |
        /// <summary>
        /// The object is inserted unchanged and committed immediately, so errors from the store are
        /// raised by this SaveChanges.
        /// </summary>
        public static void Add(TipoPortata tipoPortata)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                ctx.TipoPortata.Add(tipoPortata);

                ctx.SaveChanges();
            }
        }

        public static void Add(IEnumerable<TipoPortata> tipiPortata)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                // The whole collection is staged, then a single SaveChanges writes it.
                ctx.TipoPortata.AddRange(tipiPortata);

                ctx.SaveChanges();
            }
        }
        #endregion

        #region| Update |
        public static void Update(TipoPortata tipoPortata)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                // Retrieve object from database
                TipoPortata oldTipoPortata = ctx.TipoPortata.Where(o => o.Id == tipoPortata.Id).SingleOrDefault();

                // No row with this Id means nothing is changed or saved. Two rows with the same Id
                // make SingleOrDefault throw.
                if (oldTipoPortata != null)
                {
                    // Update object
                    Update(oldTipoPortata, tipoPortata);

                    ctx.SaveChanges();
                }
            }
        }

        public static void Update(IEnumerable<TipoPortata> tipiPortata)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                // One lookup query per item. Changes accumulate on tracked rows until the final
                // SaveChanges.
                foreach (TipoPortata tipoPortata in tipiPortata)
                {
                    // Retrieve object from database
                    TipoPortata oldTipoPortata = ctx.TipoPortata.Where(o => o.Id == tipoPortata.Id).SingleOrDefault();

                    // Items whose Id is not found are passed over without error.
                    if (oldTipoPortata != null)
                    {
                        // Update object
                        Update(oldTipoPortata, tipoPortata);
                    }
                }

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Only DataUltimaModifica and Descrizione are transferred, and other properties of the
        /// incoming object have no effect. The caller must pass the row obtained from the open
        /// context so that the change is tracked.
        /// </summary>
        private static void Update(TipoPortata oldTipoPortata, TipoPortata newTipoPortata)
        {
            oldTipoPortata.DataUltimaModifica = newTipoPortata.DataUltimaModifica;
            oldTipoPortata.Descrizione = newTipoPortata.Descrizione;
        }
        #endregion

        #region| Deletion |
        public static void Remove(string Id)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                TipoPortata tipoPortata = ctx.TipoPortata.Where(o => o.Id == Id).SingleOrDefault();

                // An Id with no matching row leaves the database untouched and skips SaveChanges.
                if (tipoPortata != null)
                {
                    ctx.TipoPortata.Remove(tipoPortata);

                    ctx.SaveChanges();
                }
            }
        }

        public static void Remove(IEnumerable<string> Ids)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                // Rows are marked for deletion one by one and removed together when SaveChanges
                // runs after the loop.
                foreach (string Id in Ids)
                {
                    TipoPortata tipoPortata = ctx.TipoPortata.Where(o => o.Id == Id).SingleOrDefault();

                    if (tipoPortata != null)
                    {
                        ctx.TipoPortata.Remove(tipoPortata);
                    }
                }

                ctx.SaveChanges();
            }
        }
        #endregion

        #region| Retrieval |
        public static List<TipoPortata> GetAll()
        {
            List<TipoPortata> tipiPortata;

            using (ModelContainer ctx = new ModelContainer())
            {
                tipiPortata = new List<TipoPortata>();

                // The result must be filled before the context is disposed at the end of the using
                // block. Lowering Descrizione gives a case-insensitive order, so "antipasto" comes
                // before "Dolce".
                tipiPortata.AddRange(ctx.TipoPortata.OrderBy(o => o.Descrizione.ToLower()));
            }

            return tipiPortata;
        }
        #endregion

        #region | Synchronization |
        public static List<UpdatableObject> GetUpdatable()
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                List<UpdatableObject> toUpdate = new List<UpdatableObject>();

                List<TipoPortata> Tutti = new List<TipoPortata>();

                // Reads every row into a list first, so building the results needs no further
                // access to the query.
                Tutti.AddRange(ctx.TipoPortata);

                foreach (TipoPortata tipoPortata in Tutti)
                {
                    // A stored Id that is not valid GUID text makes Guid.Parse throw, and no list
                    // is returned.
                    toUpdate.Add(new UpdatableObject(Guid.Parse(tipoPortata.Id), DateUtility.GetDate(tipoPortata.DataUltimaModifica)));
                }

                return toUpdate;
            }
        }
        #endregion
    }
}
