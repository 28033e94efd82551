/*
 * Entity for one Portata line within a Comanda, with lists of added and removed Ingrediente, a
 * note, a paid flag and an Uscita number. The Portata record loads lazily through PortataManager
 * by IdPortata. The description, price and state flags are recomputed from the lists and the
 * loaded Portata on every read.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects.Base;
using DataAccessLayerProxy.Resources;
using System.Text;

namespace DataAccessLayerProxy.Objects
{
    public class ConsegnaPortata : Entity
    {
        /// <summary>
        /// Cache behind the Portata property; null means not yet loaded.
        /// </summary>
        Portata _portata;

        /// <summary>
        /// Both ingredient lists start empty; Descrizione, GetCosto and IsSemplice enumerate them
        /// or read Count without null checks.
        /// </summary>
        public ConsegnaPortata()
        {
            Ingredienti = new();
            IngredientiRimossi = new();
        }

        public Guid IdUtente { get; set; }

        public virtual List<Ingrediente> Ingredienti { get; set; }

        public virtual List<Ingrediente> IngredientiRimossi { get; set; }

        public Guid IdComanda { get; set; }

        public virtual Comanda Comanda { get; set; }

        public Guid IdPortata { get; set; }

        public virtual Portata Portata
        {
            get
            {
                // First read fetches by IdPortata and wraps the result. A null from Get still
                // yields a Portata with default fields, so the getter does not return null.
                if (_portata == null)
                    _portata = new(PortataManager.Get(IdPortata.ToString()));
                return _portata;
            }
            set => _portata = value;
        }

        public DateTime? DataConsegna { get; set; }

        public string Note { get; set; }

        public bool Pagata { get; set; }

        public int Uscita { get; set; }

        /// <summary>
        /// Builds the text line by line: the name first, then each added ingredient prefixed "+",
        /// each extra line indented by four spaces.
        /// </summary>
        public string Descrizione
        {
            get
            {
                if (Portata != null)
                {
                    var descrizione = new StringBuilder();
                    descrizione.Append(Portata.Nome);

                    foreach (var ingrediente in Ingredienti)
                        descrizione.Append("\n    +" + ingrediente.Descrizione);

                    // The Strings.Senza heading and the "-" lines appear only when at least one
                    // ingredient was removed; with one added and none removed, the text is Nome
                    // followed by a single "+" line.
                    if (IngredientiRimossi.Count != 0)
                    {
                        descrizione.Append("\n    " + Strings.Senza);

                        foreach (var ingrediente in IngredientiRimossi)
                            descrizione.Append("\n    -" + ingrediente.Descrizione);
                    }

                    return descrizione.ToString();
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Appends the note in parentheses on an indented line when it is not null or empty; a note
        /// of spaces only is still appended.
        /// </summary>
        public string DescrizioneConNote
            =>
            Descrizione +
            (string.IsNullOrEmpty(Note) ? "" : "\n    (" + Note + ")");

        /// <summary>
        /// Price is the Portata cost plus every added ingredient, minus the removed ones only when
        /// ScalaCostoIngredienti is true. Cost 8, added 1.5 and 0.5, removed 1 gives 9 with scaling
        /// and 10 without; zero without a Portata.
        /// </summary>
        public decimal GetCosto(bool ScalaCostoIngredienti)
            =>
            Portata != null
            ?
            Portata.Costo + Ingredienti.Select(o => o.Costo).Sum() - (ScalaCostoIngredienti ? IngredientiRimossi.Select(o => o.Costo).Sum() : decimal.Zero) :
            decimal.Zero;

        /// <summary>
        /// Delivered when DataConsegna has a value; assignments are ignored.
        /// </summary>
        public bool Consegnata { get => DataConsegna.HasValue; set { } }

        public bool NonConsegnata { get => !Consegnata; }

        public bool NonPagata => !Pagata;

        /// <summary>
        /// Simple means no note with visible text and no added or removed ingredients, so a note of
        /// spaces only still counts as simple.
        /// </summary>
        public bool IsSemplice() => string.IsNullOrWhiteSpace(Note) && Ingredienti.Count == 0 && IngredientiRimossi.Count == 0;
    }
}
