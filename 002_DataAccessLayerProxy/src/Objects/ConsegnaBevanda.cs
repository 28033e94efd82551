/*
 * Entity for one Bevanda line within a Comanda, with delivery date, note and paid flag. The
 * Bevanda property loads its record lazily through BevandaManager by IdBevanda. The state flags
 * and the description text are computed from these fields on each read.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class ConsegnaBevanda : Entity
    {
        /// <summary>
        /// Cache behind the Bevanda property; null means not yet loaded.
        /// </summary>
        Bevanda _bevanda;

        public Guid IdUtente { get; set; }

        public Guid IdComanda { get; set; }

        public virtual Comanda Comanda { get; set; }

        public Guid IdBevanda { get; set; }

        public virtual Bevanda Bevanda
        {
            get
            {
                // On first read the record is fetched by IdBevanda and wrapped. The wrapping
                // constructor accepts null, so if Get yields nothing the getter still returns an
                // object, with its fields left at defaults.
                if (_bevanda == null)
                    _bevanda = new(BevandaManager.Get(IdBevanda.ToString()));
                return _bevanda;
            }
            set => _bevanda = value;
        }

        public DateTime? DataConsegna { get; set; }

        public string Note { get; set; }

        public bool Pagata { get; set; }

        /// <summary>
        /// Bevanda name, plus the note in parentheses on an indented new line when present: Nome
        /// "Acqua" with Note "fredda" gives "Acqua\n    (fredda)".
        /// </summary>
        public string DescrizioneConNote =>
            Bevanda != null
            ?
            Bevanda.Nome +
            (string.IsNullOrEmpty(Note) ? "" : "\n    (" + Note + ")") :
            string.Empty;

        /// <summary>
        /// Delivered means DataConsegna has a value; the setter discards whatever is assigned, so
        /// set DataConsegna instead.
        /// </summary>
        public bool Consegnata { get => DataConsegna.HasValue; set { } }

        public bool NonConsegnata { get => !Consegnata; }

        public bool NonPagata => !Pagata;
    }
}
