/*
 * Holds the delivery-service setting and turns it to and from one ';'-joined string: the parsing
 * constructor reads twelve fields by position and ToString writes them back in the same order, so
 * a value parsed and written again comes out equal when its flags are spelled True/False and its
 * counts carry no sign or leading zeros.
 */
using System.Globalization;

namespace Presentation.Objects
{
    /// <summary>
    /// The ServizioConsegne setting: on/off; booking start "HH:mm"; booking end "HH:mm"; Monday …
    /// Sunday on/off (seven fields); orders per ticket; months per ticket, joined by ';', e.g.
    /// "True;19:00;22:00;False;True;True;True;True;True;True;10;6" (the form the server's stand-in
    /// seeds).
    /// </summary>
    public class ServizioConsegneSetting
    {
        public bool Attivo { get; set; }
        /// <summary>
        /// These defaults stay only with the empty constructor; parsing copies fields 1 and 2 as
        /// text, unchecked, so "7pm" would be kept as it is.
        /// </summary>
        public string OraInizioPrenotazioni { get; set; } = "00:00";
        public string OraFinePrenotazioni { get; set; } = "00:00";
        public bool Lunedi { get; set; }
        public bool Martedi { get; set; }
        public bool Mercoledi { get; set; }
        public bool Giovedi { get; set; }
        public bool Venerdi { get; set; }
        public bool Sabato { get; set; }
        public bool Domenica { get; set; }
        public int NumOrdinazioniTicket { get; set; }
        public int NumMesiTicket { get; set; }

        public ServizioConsegneSetting() { }

        /// <summary>
        /// Needs at least twelve fields, or an IndexOutOfRangeException is thrown; a flag other
        /// than true/false in any case, or a non-integer count, throws FormatException, and fields
        /// after the twelfth are ignored.
        /// </summary>
        public ServizioConsegneSetting(string valore)
        {
            string[] campi = valore.Split(';');
            Attivo = bool.Parse(campi[0]);
            OraInizioPrenotazioni = campi[1];
            OraFinePrenotazioni = campi[2];
            Lunedi = bool.Parse(campi[3]);
            Martedi = bool.Parse(campi[4]);
            Mercoledi = bool.Parse(campi[5]);
            Giovedi = bool.Parse(campi[6]);
            Venerdi = bool.Parse(campi[7]);
            Sabato = bool.Parse(campi[8]);
            Domenica = bool.Parse(campi[9]);
            NumOrdinazioniTicket = int.Parse(campi[10], CultureInfo.InvariantCulture);
            NumMesiTicket = int.Parse(campi[11], CultureInfo.InvariantCulture);
        }

        public override string ToString() =>
            string.Join(";", Attivo, OraInizioPrenotazioni, OraFinePrenotazioni, Lunedi, Martedi, Mercoledi, Giovedi, Venerdi, Sabato, Domenica,
                        NumOrdinazioniTicket.ToString(CultureInfo.InvariantCulture), NumMesiTicket.ToString(CultureInfo.InvariantCulture));
    }
}
