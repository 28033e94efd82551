using System.Globalization;

namespace Presentation.Objects
{
    /// <summary>
    /// The CopertoServizio setting: cover on/off; cover cost; service on/off; service percent,
    /// joined by ';' with numbers in the invariant culture, e.g. "True;1.50;False;10" (the form the
    /// server's stand-in seeds).
    /// </summary>
    public class CopertoServizioSetting
    {
        public bool CopertoAttivo { get; set; }
        public decimal CostoCoperto { get; set; }
        public bool ServizioAttivo { get; set; }
        public int PercentualeServizio { get; set; }

        public CopertoServizioSetting() { }

        public CopertoServizioSetting(string valore)
        {
            string[] campi = valore.Split(';');
            CopertoAttivo = bool.Parse(campi[0]);
            CostoCoperto = decimal.Parse(campi[1], CultureInfo.InvariantCulture);
            ServizioAttivo = bool.Parse(campi[2]);
            PercentualeServizio = int.Parse(campi[3], CultureInfo.InvariantCulture);
        }

        public override string ToString() =>
            string.Join(";", CopertoAttivo, CostoCoperto.ToString(CultureInfo.InvariantCulture), ServizioAttivo, PercentualeServizio.ToString(CultureInfo.InvariantCulture));
    }
}
