/*
 * Entity with name, cost, visibility and stock fields that converts to and from
 * DataAccessLayer.Objects.Bevanda. The converting constructor parses string ids and turns integer
 * flags into booleans, and GetLocal writes them back as strings and 1 or 0. Both directions
 * convert TipoBevanda only when it is present.
 */
using DataAccessLayer.Utilities;
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class Bevanda : Entity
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

        public Guid IdTipoBevanda { get; set; }

        public virtual TipoBevanda TipoBevanda { get; set; }

        /// <summary>
        /// A new instance starts active; the converting constructor does not chain here, so there
        /// Attivo comes only from the source.
        /// </summary>
        public Bevanda()
        {
            Attivo = true;
        }

        /// <summary>
        /// Copies a DataAccessLayer record into this object; with null input nothing is set,
        /// leaving Attivo false and Costo 0 instead of the defaults of the parameterless
        /// constructor.
        /// </summary>
        public Bevanda(DataAccessLayer.Objects.Bevanda bevanda)
        {
            if (bevanda != null)
            {
                // Guid.Parse throws on a null or malformed string, so Id, IdTipoBevanda and
                // IdUtente in the source must hold valid Guid text or construction fails.
                Id = Guid.Parse(bevanda.Id);
                // DateUtility.GetDate turns the stored date text into a DateTime; GetLocal uses
                // the matching GetString on the way back.
                DataUltimaModifica = DateUtility.GetDate(bevanda.DataUltimaModifica);
                // Integer flags count as true when greater than zero: 1 or 2 give true, while 0 or
                // a negative value gives false.
                Attivo = bevanda.Attivo > 0;
                VisibileACliente = bevanda.VisibileACliente > 0;
                Costo = Convert.ToDecimal(bevanda.Costo);
                Descrizione = bevanda.Descrizione;
                Foto = bevanda.Foto;
                GestisciInMagazzino = bevanda.GestisciInMagazzino > 0;
                GiacenzaMagazzino = Convert.ToInt32(bevanda.GiacenzaMagazzino);
                IdTipoBevanda = Guid.Parse(bevanda.IdTipoBevanda);
                IdUtente = Guid.Parse(bevanda.IdUtente);
                Nome = bevanda.Nome;
                SogliaAlertMagazzino = Convert.ToInt32(bevanda.SogliaAlertMagazzino);

                if (bevanda.TipoBevanda != null)
                    TipoBevanda = new(bevanda.TipoBevanda);
            }
        }

        /// <summary>
        /// Builds a new DataAccessLayer record from this object and writes flags as 1 or 0, so a
        /// stored flag of 2 comes back as 1 after a load and save.
        /// </summary>
        public DataAccessLayer.Objects.Bevanda GetLocal()
        {
            var bevanda = new DataAccessLayer.Objects.Bevanda()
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
                IdTipoBevanda = IdTipoBevanda.ToString(),
                IdUtente = IdUtente.ToString(),
                Nome = Nome,
                SogliaAlertMagazzino = SogliaAlertMagazzino
            };

            // The type is converted only when loaded, so a record without TipoBevanda carries just
            // IdTipoBevanda.
            if (TipoBevanda != null)
                bevanda.TipoBevanda = TipoBevanda.GetLocal();

            return bevanda;
        }
    }
}
