/*
 * Form validation helpers that share one accumulator pattern. A failing check appends its message
 * plus a newline to errorMessage and sets result to false, and a passing check leaves both
 * untouched. No helper ever sets result back to true, so callers start with true and an empty
 * message, run several checks, and then show the collected text.
 */
using Presentation.Resources;
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Presentation.Utilities
{
    public static partial class Validations
    {
        [GeneratedRegex("^([0-9a-zA-Z]([-.\\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\\w]*[0-9a-zA-Z]\\.)+[a-zA-Z]{2,9})$")]
        private static partial Regex EmailRegex();

        private const string CarattereACapo = "\n";

        public static void ValidaStringaObbligatoria(string valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // IsNullOrWhiteSpace already covers null and empty, so "   " fails here too.
            if (string.IsNullOrEmpty(valore) || string.IsNullOrWhiteSpace(valore))
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void StringContieneSpazi(string valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Requires a non-null valore. Only the space character counts, so tabs pass.
            if (valore.Contains(' '))
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        /// <summary>
        /// Length is checked only when the value is not blank and includes inner spaces. With a
        /// minimum of 4, "abc" gets the length message.
        /// </summary>
        public static void ValidaUsername(string valore, int lunghezzaMinima, string messaggioObbligatoria, string messaggioLunghezzaMinima, ref string errorMessage, ref bool result)
        {
            if (string.IsNullOrEmpty(valore) || string.IsNullOrWhiteSpace(valore))
            {
                errorMessage += messaggioObbligatoria + CarattereACapo;
                result = false;
            }
            else if (valore.Length < lunghezzaMinima)
            {
                errorMessage += messaggioLunghezzaMinima + CarattereACapo;
                result = false;
            }
        }

        /// <summary>
        /// At most one message is added: the blank check wins over the format check.
        /// </summary>
        public static void ValidaEmail(string valore, string messaggioVuota, string messaggioNonValida, ref string errorMessage, ref bool result)
        {
            if (string.IsNullOrEmpty(valore) || string.IsNullOrWhiteSpace(valore))
            {
                errorMessage += messaggioVuota + CarattereACapo;
                result = false;
            }
            else if (!EmailRegex().IsMatch(valore))
            {
                errorMessage += messaggioNonValida + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaOggettoNotNull(object valore, string messaggio, ref string errorMessage, ref bool result)
        {
            if (valore == null)
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaDouble(string valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Parsing follows the current culture, so whether "1,5" or "1.5" is accepted depends
            // on it. A null value fails through TryParse.
            if(valore == string.Empty || !double.TryParse(valore, out _))
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaDoublePositivo(string valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Must be strictly above zero: "0" fails and "0.01" passes.
            if (valore == string.Empty || !double.TryParse(valore, out _) || double.Parse(valore) <= 0)
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaPercentuale(string valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Accepts the range greater than 0 up to 100: "100" passes, while "0" and "100.5"
            // fail.
            if (valore == string.Empty || !double.TryParse(valore, out _) || double.Parse(valore) <= 0 || double.Parse(valore) > 100)
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaInteroNullOrPositivo(object valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Null passes. Anything else is checked through its ToString text: "5" passes, while
            // "0", "-3" and "abc" fail.
            if (valore != null && (!int.TryParse(valore.ToString(), out _) || int.Parse(valore.ToString()) <= 0))
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaInteroNullGreatEqualZero(object valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Null passes, and zero is allowed.
            if (valore != null && (!int.TryParse(valore.ToString(), out _) || int.Parse(valore.ToString()) < 0))
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaInteroNotNullGreatEqualZero(object valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Same as the previous check, except that null fails.
            if (valore == null || !int.TryParse(valore.ToString(), out _) || int.Parse(valore.ToString()) < 0)
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaInteroNotNullAndPositivo(object valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Null, non-integers and values up to 0 fail.
            if (valore == null || !int.TryParse(valore.ToString(), out _) || int.Parse(valore.ToString()) <= 0)
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaURL(string valore, string messaggio, ref string errorMessage, ref bool result)
        {
            // Only absolute URIs pass, so a relative path such as "/pagina" fails.
            if (!Uri.IsWellFormedUriString(valore, UriKind.Absolute))
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        public static void ValidaDataNascita(DateTime? data, string messaggio, ref string errorMessage, ref bool result)
        {
            // Compares the full time of day, so a time later today already counts as future and
            // fails.
            if (data == null || data > DateTime.Now)
            {
                errorMessage += messaggio + CarattereACapo;
                result = false;
            }
        }

        /// <summary>
        /// Checks run in order and only the first failure is reported, so a short password that
        /// does not match its repetition gets the mismatch message rather than the length message.
        /// </summary>
        public static void ValidaPassword(string password, string ripetiPassword, int lunghezzaMinima, string messaggioPasswordObbligatoria, string messaggioPasswordNonCorrispondenti, string messaggioPasswordNonValida, string messaggioPasswordContieneSpazi, ref string errorMessage, ref bool result)
        {
            if (string.IsNullOrEmpty(password) || string.IsNullOrWhiteSpace(password))
            {
                errorMessage += messaggioPasswordObbligatoria + CarattereACapo;
                result = false;
            }
            else if (password != ripetiPassword)
            {
                errorMessage += messaggioPasswordNonCorrispondenti + CarattereACapo;
                result = false;
            }
            else if (password.Length < lunghezzaMinima)
            {
                errorMessage += messaggioPasswordNonValida + CarattereACapo;
                result = false;
            }
            else if (password.Contains(' '))
            {
                errorMessage += messaggioPasswordContieneSpazi + CarattereACapo;
                result = false;
            }
        }

        /// <summary>
        /// Each missing date adds its own message, so two missing dates give two lines. The
        /// interval is checked only when both are present, and equal dates pass.
        /// </summary>
        public static void ValidaDateObbligatorieEIntervalloValido(DateTime? dataFrom, DateTime? dataTo, string dataFromObbligatoria, string dataToObbligatoria, string intervalloNonValido, ref string errorMessage, ref bool result)
        {
            if (dataFrom == null)
            {
                errorMessage += dataFromObbligatoria + CarattereACapo;
                result = false;
            }
            if (dataTo == null)
            {
                errorMessage += dataToObbligatoria + CarattereACapo;
                result = false;
            }
            if (dataFrom != null && dataTo != null)
            {
                if (dataFrom > dataTo)
                {
                    errorMessage += intervalloNonValido + CarattereACapo;
                    result = false;
                }
            }
        }

        public static void ValidaIndirizzoIP(string ipAddress, string messsage, ref string errorMessage, ref bool result)
        {
            // IPAddress.TryParse accepts both IPv4 and IPv6 text.
            if (!IPAddress.TryParse(ipAddress, out IPAddress address))
            {
                errorMessage += messsage + CarattereACapo;
                result = false;
            }
        }
    }
}
