/*
 * Entity with description, photo, cost and two flags that converts to and from
 * DataAccessLayer.Objects.Ingrediente. The converting constructor parses string ids and integer
 * flags, and GetLocal writes them back as strings and 1 or 0.
 */
using DataAccessLayer.Utilities;
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class Ingrediente : Entity
    {
        public Guid IdUtente { get; set; }

        public string Descrizione { get; set; }

        public string Foto { get; set; }

        public decimal Costo { get; set; } = 0;

        public bool Attivo { get; set; }

        public bool VisibileACliente { get; set; }

        /// <summary>
        /// A new instance starts active; the converting constructor does not pass through here.
        /// </summary>
        public Ingrediente()
        {
            Attivo = true;
        }

        /// <summary>
        /// With null input nothing is copied, leaving Attivo false and Costo 0; otherwise
        /// Guid.Parse throws if Id or IdUtente is not valid Guid text.
        /// </summary>
        public Ingrediente(DataAccessLayer.Objects.Ingrediente ingrediente)
        {
            if (ingrediente != null)
            {
                Id = Guid.Parse(ingrediente.Id);
                DataUltimaModifica = DateUtility.GetDate(ingrediente.DataUltimaModifica);
                // Any positive integer counts as true, so 1 and 5 both load as true and are saved
                // back as 1.
                Attivo = ingrediente.Attivo > 0;
                VisibileACliente = ingrediente.VisibileACliente > 0;
                Costo = Convert.ToDecimal(ingrediente.Costo);
                Descrizione = ingrediente.Descrizione;
                Foto = ingrediente.Foto;
                IdUtente = Guid.Parse(ingrediente.IdUtente);
            }
        }

        /// <summary>
        /// Returns a new record on each call; Costo moves from decimal to double and the date goes
        /// through DateUtility.GetString.
        /// </summary>
        public DataAccessLayer.Objects.Ingrediente GetLocal()
        {
            return new DataAccessLayer.Objects.Ingrediente()
            {
                Id = Id.ToString(),
                DataUltimaModifica = DateUtility.GetString(DataUltimaModifica),
                Attivo = Attivo ? 1 : 0,
                VisibileACliente = VisibileACliente ? 1 : 0,
                Costo = Convert.ToDouble(Costo),
                Descrizione = Descrizione,
                Foto = Foto,
                IdUtente = IdUtente.ToString()
            };
        }
    }
}
