using System;
using System.Text;
using System.Data;

using PacificSoftDLL;
using PS_Conexiones;

namespace PS_Formatos
{
    internal class Formatos
    {
        /// <summary>
        /// Builds a date literal for the engine code: 2 wraps it in #, 4 uses dashes, 3 and all
        /// others use yyyyMMdd in quotes.
        /// </summary>
        public static string GenerarFecha(DateTime dtFecha, byte bytManejador)
        {
            string strFecha = "";

            switch (bytManejador)
            {
                //---------Manejador Access--------
                case (2):
                    // Example: 5 March 2024 gives #2024/03/05#.
                    strFecha = "#" + dtFecha.Year.ToString("0#") + "/" + dtFecha.Month.ToString("0#") + "/" + dtFecha.Day.ToString("0#") + "#";
                    break;

                //---------Manejador Eagle SQL--------------
                case (3):
                    strFecha = "'" + dtFecha.Year.ToString("0#") + dtFecha.Month.ToString("0#") + dtFecha.Day.ToString("0#") + "'";
                    break;

                //---------Manejador SQL Server--------------
                case (4):
                    strFecha = "'" + dtFecha.Year.ToString("0#") + "-" + dtFecha.Month.ToString("0#") + "-" + dtFecha.Day.ToString("0#") + "'";
                    break;

                default:
                    strFecha = "'" + dtFecha.Year.ToString("0#") + dtFecha.Month.ToString("0#") + dtFecha.Day.ToString("0#") + "'";
                    break;
            }
            return strFecha;
        }
        /// <summary>
        /// Builds an HH:mm:ss literal in 24-hour time, wrapped in # for engine 2 and in quotes
        /// otherwise.
        /// </summary>
        public static string GenerarHora(DateTime dtHora, byte bytManejador)
        {
            string strHora = "";

            if (bytManejador == 2)
            {
                strHora = "#" + dtHora.Hour.ToString("0#") + ":" + dtHora.Minute.ToString("0#") + ":" + dtHora.Second.ToString("0#") + "#";
            }
            else
            {
                strHora = "'" + dtHora.Hour.ToString("0#") + ":" + dtHora.Minute.ToString("0#") + ":" + dtHora.Second.ToString("0#") + "'";
            }

            return strHora;
        }
        /// <summary>
        /// Returns the first byte of the ASCII encoding; characters outside ASCII become '?' (63).
        /// An empty string throws.
        /// </summary>
        public static int Asc(string s)
        {
            return System.Text.Encoding.ASCII.GetBytes(s)[0];
        }
        public static char Chr(int c)
        {
            return System.Convert.ToChar(c);
        }
        public static string InvertirCadena(string sCadenaOriginal)
        {
            Array oCadena = sCadenaOriginal.ToCharArray();
            Array.Reverse(oCadena);
            char[] aCadena = (char[])oCadena;
            return new String(aCadena);
        }
        public static string ReemplazarCadena(string sCadenaOriginal, string sCadenaBuscada, string sCadenaNueva)
        {
            string sCadenatemporal = sCadenaOriginal;
            sCadenatemporal = sCadenatemporal.Replace(sCadenaBuscada, sCadenaNueva);
            return sCadenatemporal;
        }
    }
}
