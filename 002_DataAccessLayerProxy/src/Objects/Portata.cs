/*
 * Entity with name, cost, visibility and stock fields that converts to and from
 * DataAccessLayer.Objects.Portata. The converting constructor parses string ids and turns integer
 * flags into booleans, and GetLocal writes them back as strings and 1 or 0. Both directions
 * convert TipoPortata only when it is present. ConsegnaPortata reads Nome and Costo from here for
 * its text and price.
 */
using DataAccessLayer.Objects;
using DataAccessLayer.Utilities;
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class Portata : Entity
    {
        public Guid IdUtente { get; set; }

        public string Nome { get; set; }

        public string Descrizione { get; set; }

        public string Foto { get; set; }

        public decimal Costo { get; set; } = 0;

        public bool Attivo { get; set; }

        public bool VisibileACliente { get; set; }

        public bool GestisciInMagazzino { get; set; }

        public int GiacenzaMagazzino { get; set; }

        public int SogliaAlertMagazzino { get; set; }

        public Guid IdTipoPortata { get; set; }

        public virtual TipoPortata TipoPortata { get; set; }

        /// <summary>
        /// A new instance starts active; the converting constructor does not chain here.
        /// </summary>
        public Portata()
        {
            Attivo = true;
        }

        /// <summary>
        /// With null input nothing is copied, so Attivo stays false and Costo 0. A non-null source
        /// needs valid Guid text in Id, IdTipoPortata and IdUtente, or Guid.Parse throws.
        /// </summary>
        public Portata(DataAccessLayer.Objects.Portata portata)
        {
            if (portata != null)
            {
                Id = Guid.Parse(portata.Id);
                DataUltimaModifica = DateUtility.GetDate(portata.DataUltimaModifica);
                // Flags load as true for any value above zero and false for zero or below.
                Attivo = portata.Attivo > 0;
                VisibileACliente = portata.VisibileACliente > 0;
                Costo = Convert.ToDecimal(portata.Costo);
                Descrizione = portata.Descrizione;
                Foto = portata.Foto;
                GestisciInMagazzino = portata.GestisciInMagazzino > 0;
                // Stock quantity and alert threshold go through Convert.ToInt32, which throws
                // OverflowException for numeric values outside the int range.
                GiacenzaMagazzino = Convert.ToInt32(portata.GiacenzaMagazzino);
                IdTipoPortata = Guid.Parse(portata.IdTipoPortata);
                IdUtente = Guid.Parse(portata.IdUtente);
                Nome = portata.Nome;
                SogliaAlertMagazzino = Convert.ToInt32(portata.SogliaAlertMagazzino);

                if (portata.TipoPortata != null)
                    TipoPortata = new(portata.TipoPortata);
            }
        }

        /// <summary>
        /// Builds a fresh DataAccessLayer record, turning booleans into 1 or 0, Guids into strings
        /// and Costo into double.
        /// </summary>
        public DataAccessLayer.Objects.Portata GetLocal()
        {
            var portata = new DataAccessLayer.Objects.Portata()
            {
                Id = Id.ToString(),
                DataUltimaModifica = DateUtility.GetString(DataUltimaModifica),
                Attivo = Attivo ? 1 : 0,
                VisibileACliente = VisibileACliente ? 1 : 0,
                Costo = Convert.ToDouble(Costo),
                Descrizione = Descrizione,
                Foto = Foto,
                GestisciInMagazzino = GestisciInMagazzino ? 1 : 0,
                GiacenzaMagazzino = GiacenzaMagazzino,
                IdTipoPortata = IdTipoPortata.ToString(),
                IdUtente = IdUtente.ToString(),
                Nome = Nome,
                SogliaAlertMagazzino = SogliaAlertMagazzino
            };

            // Only a loaded TipoPortata is converted; otherwise just IdTipoPortata is written.
            if (TipoPortata != null)
                portata.TipoPortata = TipoPortata.GetLocal();

            return portata;
        }
    }
}
