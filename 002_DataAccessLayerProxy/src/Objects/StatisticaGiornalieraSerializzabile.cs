/*
 * List-based mirror of StatisticaGiornaliera. The converting constructor copies the scalar totals
 * and turns each consumption dictionary into a list of OggettoConsumabile. GetStatistica rebuilds
 * the dictionaries, so the two types convert back and forth while this one holds no dictionaries.
 */
namespace DataAccessLayerProxy.Objects
{
    public class StatisticaGiornalieraSerializzabile
    {
        public decimal Sconti { get; set; }

        public decimal IncassiTavoli { get; set; }

        public decimal IncassiAsporto { get; set; }

        public decimal IncassiBanco { get; set; }

        public int NumeroConti { get; set; }

        public int NumeroCoperti { get; set; }

        public int NumeroComande { get; set; }

        /// <summary>
        /// Each dictionary entry becomes one OggettoConsumabile, with its Key in Id and its Value
        /// in Quantita.
        /// </summary>
        public List<OggettoConsumabile> PortateConsumate { get; set; }

        public List<OggettoConsumabile> BevandeConsumate { get; set; }

        /// <summary>
        /// The empty constructor leaves both lists null, so they must be set before GetStatistica
        /// enumerates them.
        /// </summary>
        public StatisticaGiornalieraSerializzabile() { }

        /// <summary>
        /// The source must be non-null with both dictionaries set, since they are read and
        /// enumerated directly.
        /// </summary>
        public StatisticaGiornalieraSerializzabile(StatisticaGiornaliera statisticaGiornaliera)
        {
            Sconti = statisticaGiornaliera.Sconti;
            IncassiTavoli = statisticaGiornaliera.IncassiTavoli;
            IncassiAsporto = statisticaGiornaliera.IncassiAsporto;
            IncassiBanco = statisticaGiornaliera.IncassiBanco;
            NumeroConti = statisticaGiornaliera.NumeroConti;
            NumeroComande = statisticaGiornaliera.NumeroComande;
            NumeroCoperti = statisticaGiornaliera.NumeroCoperti;
            PortateConsumate = new();
            BevandeConsumate = new();

            // Entries follow the dictionary's enumeration order, and a dictionary with 3 entries
            // gives a list of 3.
            foreach (var kvPortataConsumata in statisticaGiornaliera.PortateConsumate)
                PortateConsumate.Add(new(kvPortataConsumata.Key, kvPortataConsumata.Value));

            foreach (var kvBevandaConsumata in statisticaGiornaliera.BevandeConsumate)
                BevandeConsumate.Add(new(kvBevandaConsumata.Key, kvBevandaConsumata.Value));
        }

        /// <summary>
        /// Builds a new StatisticaGiornaliera with fresh dictionaries and copies the scalars
        /// unchanged.
        /// </summary>
        public StatisticaGiornaliera GetStatistica()
        {
            var statistica = new StatisticaGiornaliera()
            {
                Sconti = Sconti,
                IncassiTavoli = IncassiTavoli,
                IncassiAsporto = IncassiAsporto,
                IncassiBanco = IncassiBanco,
                NumeroConti = NumeroConti,
                NumeroComande = NumeroComande,
                NumeroCoperti = NumeroCoperti,
                PortateConsumate = new(),
                BevandeConsumate = new()
            };

            // Dictionary.Add throws ArgumentException if two list items share an Id, so the lists
            // must not hold duplicates; a list built from a dictionary never does.
            foreach (var oggettoConsumabile in PortateConsumate)
                statistica.PortateConsumate.Add(oggettoConsumabile.Id, oggettoConsumabile.Quantita);

            foreach (var oggettoConsumabile in BevandeConsumate)
                statistica.BevandeConsumate.Add(oggettoConsumabile.Id, oggettoConsumabile.Quantita);

            return statistica;
        }
    }
}
