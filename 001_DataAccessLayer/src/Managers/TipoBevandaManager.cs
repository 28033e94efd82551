/*
 * Stores, edits, deletes and lists TipoBevanda records through a ModelContainer context. Each
 * public method opens its own context, so calls share no state. Single and batch overloads follow
 * one path: look each record up by its string Id, act on it, then call SaveChanges once. Updates
 * copy only two fields onto the tracked row. GetUpdatable turns every row into an Id/date pair for
 * synchronization.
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
    public static class TipoBevandaManager
    {
        #region| Creation |
        /// <summary>
        /// Inserts the given object as it is and commits at once, so any key or constraint failure
        /// surfaces from this SaveChanges.
        /// </summary>
        public static void Add(TipoBevanda tipoBevanda)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                ctx.TipoBevanda.Add(tipoBevanda);

                ctx.SaveChanges();
            }
        }

        public static void Add(IEnumerable<TipoBevanda> tipiBevanda)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                // All items are queued first and written by one SaveChanges call rather than one
                // call per item.
                ctx.TipoBevanda.AddRange(tipiBevanda);

                ctx.SaveChanges();
            }
        }
        #endregion

        #region| Update |
        public static void Update(TipoBevanda tipoBevanda)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                // Retrieve object from database
                TipoBevanda oldTipoBevanda = ctx.TipoBevanda.Where(o => o.Id == tipoBevanda.Id).SingleOrDefault();

                // An Id with no matching row is ignored silently, while SingleOrDefault throws if
                // more than one row shares the Id.
                if (oldTipoBevanda != null)
                {
                    // Update object
                    Update(oldTipoBevanda, tipoBevanda);

                    // SaveChanges runs only after the tracked row has received the copied values,
                    // so those values are what gets written.
                    ctx.SaveChanges();
                }
            }
        }

        public static void Update(IEnumerable<TipoBevanda> tipiBevanda)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                foreach (TipoBevanda tipoBevanda in tipiBevanda)
                {
                    // Retrieve object from database
                    TipoBevanda oldTipoBevanda = ctx.TipoBevanda.Where(o => o.Id == tipoBevanda.Id).SingleOrDefault();

                    // Unknown Ids are skipped, so a batch with some missing items still saves the
                    // rest in the single SaveChanges below.
                    if (oldTipoBevanda != null)
                    {
                        // Update object
                        Update(oldTipoBevanda, tipoBevanda);
                    }
                }

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Copies only DataUltimaModifica and Descrizione onto the tracked row, and the Id is never
        /// changed. Any other property on the new object is ignored. Both public Update overloads
        /// depend on this helper.
        /// </summary>
        private static void Update(TipoBevanda oldTipoBevanda, TipoBevanda newTipoBevanda)
        {
            oldTipoBevanda.DataUltimaModifica = newTipoBevanda.DataUltimaModifica;
            oldTipoBevanda.Descrizione = newTipoBevanda.Descrizione;
        }
        #endregion

        #region| Deletion |
        public static void Remove(string Id)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                TipoBevanda tipoBevanda = ctx.TipoBevanda.Where(o => o.Id == Id).SingleOrDefault();

                // Removing an unknown Id does nothing and skips SaveChanges.
                if (tipoBevanda != null)
                {
                    ctx.TipoBevanda.Remove(tipoBevanda);

                    ctx.SaveChanges();
                }
            }
        }

        public static void Remove(IEnumerable<string> Ids)
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                // Each Id costs one lookup query. Rows are only marked for deletion here and are
                // removed together at the SaveChanges below.
                foreach (string Id in Ids)
                {
                    TipoBevanda tipoBevanda = ctx.TipoBevanda.Where(o => o.Id == Id).SingleOrDefault();

                    if (tipoBevanda != null)
                    {
                        ctx.TipoBevanda.Remove(tipoBevanda);
                    }
                }

                ctx.SaveChanges();
            }
        }
        #endregion

        #region| Retrieval |
        public static List<TipoBevanda> GetAll()
        {
            List <TipoBevanda> tipiBevanda;

            using (ModelContainer ctx = new ModelContainer())
            {
                tipiBevanda = new List<TipoBevanda>();

                // AddRange runs the query here, inside the using block, while the context is still
                // open. Ordering on the lowered Descrizione ignores letter case, so "acqua" sorts
                // before "Birra".
                tipiBevanda.AddRange(ctx.TipoBevanda.OrderBy(o => o.Descrizione.ToLower()));
            }

            return tipiBevanda;
        }
        #endregion

        #region | Synchronization |
        public static List<UpdatableObject> GetUpdatable()
        {
            using (ModelContainer ctx = new ModelContainer())
            {
                List<UpdatableObject> toUpdate = new List<UpdatableObject>();

                List<TipoBevanda> Tutti = new List<TipoBevanda>();

                // All rows are loaded into memory before the loop, so the conversion below works
                // on plain objects rather than on an open query.
                Tutti.AddRange(ctx.TipoBevanda);

                foreach (TipoBevanda tipoBevanda in Tutti)
                {
                    // Guid.Parse throws a FormatException if a stored Id is not in GUID form, and
                    // that aborts the whole result.
                    toUpdate.Add(new UpdatableObject(Guid.Parse(tipoBevanda.Id), DateUtility.GetDate(tipoBevanda.DataUltimaModifica)));
                }

                return toUpdate;
            }
        }
        #endregion
    }
}
