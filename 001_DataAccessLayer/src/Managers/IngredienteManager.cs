/*
 * Stores and reads Ingrediente rows. Each public method opens its own ModelContainer and disposes
 * it before returning, so no tracked entity is shared between calls. Writes find the stored row by
 * Id, then copy values onto it through the private Update or remove it, and call SaveChanges once
 * per call. An Id with no row is silently skipped. Reads return materialized lists sorted by
 * lowercased Descrizione, and GetUpdatable turns every row into an Id and date pair.
 */
using DataAccessLayer.Objects;
using System.Collections.Generic;
using System.Linq;

namespace DataAccessLayer.Managers
{
    public static class IngredienteManager
    {
        public static void Add(Ingrediente ingrediente)
        {
            using (ModelContainer context = new ModelContainer())
            {
                context.Ingrediente.Add(ingrediente);
                context.SaveChanges();
            }
        }

        public static void Add(IEnumerable<Ingrediente> ingredienti)
        {
            using (ModelContainer context = new ModelContainer())
            {
                context.Ingrediente.AddRange(ingredienti);
                context.SaveChanges();
            }
        }


        /// <summary>
        /// Loads the stored row by Id instead of attaching the passed object, so only the fields
        /// copied by the private Update change. If no row has that Id, nothing is saved.
        /// SingleOrDefault throws if more than one row matches.
        /// </summary>
        public static void Update(Ingrediente ingrediente)
        {
            using (ModelContainer context = new ModelContainer())
            {
                Ingrediente target = context.Ingrediente.Where(o => o.Id == ingrediente.Id).SingleOrDefault();
                if (target != null)
                {
                    Update(target, ingrediente);
                    context.SaveChanges();
                }
            }
        }

        public static void Update(IEnumerable<Ingrediente> ingredienti)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // Each item needs its own lookup, and Ids with no row are skipped. A repeated Id
                // updates the same tracked entity again, so its last occurrence wins. The single
                // SaveChanges after the loop writes all the changes together.
                foreach (Ingrediente ingrediente in ingredienti)
                {
                    Ingrediente target = context.Ingrediente.Where(o => o.Id == ingrediente.Id).SingleOrDefault();
                    if (target != null)
                    {
                        Update(target, ingrediente);
                    }
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Copies a fixed set of fields onto the tracked entity. Id and any field not listed keep
        /// their stored values, so a field must be added here before it can be updated.
        /// </summary>
        private static void Update(Ingrediente oldIngrediente, Ingrediente newIngrediente)
        {
            oldIngrediente.Attivo = newIngrediente.Attivo;
            oldIngrediente.VisibileACliente = newIngrediente.VisibileACliente;
            oldIngrediente.Costo = newIngrediente.Costo;
            oldIngrediente.DataUltimaModifica = newIngrediente.DataUltimaModifica;
            oldIngrediente.Descrizione = newIngrediente.Descrizione;
            oldIngrediente.Foto = newIngrediente.Foto;
        }


        public static void Remove(string Id)
        {
            using (ModelContainer context = new ModelContainer())
            {
                Ingrediente target = context.Ingrediente.Where(o => o.Id == Id).SingleOrDefault();
                if (target != null)
                {
                    context.Ingrediente.Remove(target);
                    context.SaveChanges();
                }
            }
        }

        public static void Remove(IEnumerable<string> Ids)
        {
            using (ModelContainer context = new ModelContainer())
            {

                // Inside the loop, rows are only marked for deletion; nothing is deleted until
                // SaveChanges runs.
                foreach (string Id in Ids)
                {
                    Ingrediente target = context.Ingrediente.Where(o => o.Id == Id).SingleOrDefault();
                    if (target != null)
                    {
                        context.Ingrediente.Remove(target);
                    }
                }
                context.SaveChanges();
            }
        }

        public static List<Ingrediente> GetAll(string Descrizione)
        {
            using (ModelContainer context = new ModelContainer())
            {
                // Descrizione must not be null, since Equals is called on it; an empty string
                // returns every row.
                if (Descrizione.Equals(string.Empty))
                {
                    List<Ingrediente> lst = new List<Ingrediente>();
                    lst.AddRange(context.Ingrediente
                        .OrderBy(o => o.Descrizione.ToLower()));
                    return lst;
                }
                else
                {
                    List<Ingrediente> lst = new List<Ingrediente>();
                    // The match is a case-insensitive substring test. For example, "Sal" lowers to
                    // "sal" and matches "Salame" as "salame". Sorting on the lowercased text puts
                    // "basilico" before "Cipolla".
                    lst.AddRange(context.Ingrediente.Where(o => o.Descrizione.ToLower().Contains(Descrizione.ToLower()))
                        .OrderBy(o => o.Descrizione.ToLower()));
                    return lst;
                }
            }
        }

        public static Ingrediente Get(string Id)
        {
            using (ModelContainer context = new ModelContainer())
            {
                return context.Ingrediente.Where(o => o.Id == Id).SingleOrDefault();
            }
        }

        public static List<Ingrediente> GetAllAttive()
        {
            List<Ingrediente> risultato;
            using (ModelContainer context = new ModelContainer())
            {
                risultato = new List<Ingrediente>();
                // Keeps only rows with Attivo greater than zero. AddRange runs the query while the
                // context is still open, which is why the list is filled inside the using block.
                risultato.AddRange(context.Ingrediente.Where(o => o.Attivo > 0).OrderBy(o => o.Descrizione.ToLower()));
            }

            return risultato;
        }
        public static List<UpdatableObject> GetUpdatable()
        {
            using (ModelContainer context = new ModelContainer())
            {
                List<UpdatableObject> lst = new List<UpdatableObject>();
                List<Ingrediente> ingredienti = new List<Ingrediente>();

                // Reads all rows with no filter on Attivo. Each Id must be Guid text, otherwise
                // Guid.Parse throws FormatException and no list is returned.
                ingredienti.AddRange(context.Ingrediente);

                foreach (Ingrediente ingrediente in ingredienti)
                {
                    lst.Add(new UpdatableObject(System.Guid.Parse(ingrediente.Id), Utilities.DateUtility.GetDate(ingrediente.DataUltimaModifica)));
                }

                return lst;
            }
        }

    }
}
