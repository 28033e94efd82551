/*
 * Entity grouping Comanda and Coperto lists under one user, with an optional Tavolo or Asporto, a
 * nullable Sconto and a DataSaldato that stays null until set.
 */
using DataAccessLayerProxy.Objects.Base;
using Newtonsoft.Json;

namespace DataAccessLayerProxy.Objects
{
    public class Conto : Entity
    {
        /// <summary>
        /// Both lists start empty, so a new instance can be filled without null checks.
        /// </summary>
        public Conto()
        {
            Comande = new();
            Coperti = new();
        }

        public Guid IdUtente { get; set; }

        public Guid? IdTavolo { get; set; }

        public decimal? Sconto { get; set; }

        public DateTime? DataSaldato { get; set; }

        public virtual Tavolo Tavolo { get; set; }

        public virtual Asporto Asporto { get; set; }

        public virtual List<Comanda> Comande { get; set; }

        public virtual List<Coperto> Coperti { get; set; }

        /// <summary>
        /// Derived display text, excluded from JSON. It is empty when an Asporto is attached or no
        /// Tavolo is loaded; otherwise it is Tavolo.NumeroTavolo as text. If both are set, Asporto
        /// wins.
        /// </summary>
        [JsonIgnore]
        public string Numero
        {
            get
            {
                if (Asporto != null || Tavolo == null)
                    return string.Empty;

                return Tavolo.NumeroTavolo.ToString();
            }
        }
    }
}
