using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace PS_Formatos
{
    class Formatos
    {
        #region " Funciones del Formato de Datos "

        /// <summary>
        /// Función para se formatee la fecha.
        /// </summary>
        /// <param name="dtFecha">Fecha deseada.</param>
        /// <param name="bytManejador">Motor de Base de Datos que maneja.</param>
        /// <returns>Retorna la Fecha formateada.</returns>
        public static string GenerarFecha(DateTime dtFecha, byte bytManejador)
        {
            string sFechaFormateada = "";
            switch (bytManejador)
                {
                    case 2:
                        // The "0#" mask pads to at least two digits, so single-digit months and
                        // days get a leading zero and the year is unchanged.
                        sFechaFormateada = "#" + dtFecha.Year.ToString("0#") + "/" + dtFecha.Month.ToString("0#") + "/" + dtFecha.Day.ToString("0#") + "#";
                        break;
                    case 3:
                        sFechaFormateada = "'" + dtFecha.Year.ToString("0#") + dtFecha.Month.ToString("0#") + dtFecha.Day.ToString("0#") + "'";
                        break;
                    case 4:
                        sFechaFormateada = "'" + dtFecha.Year.ToString("0#") + "-" + dtFecha.Month.ToString("0#") + "-" + dtFecha.Day.ToString("0#") + "'";
                        break;
                    default:
                        sFechaFormateada = "'" + dtFecha.Year.ToString("0#") + dtFecha.Month.ToString("0#") + dtFecha.Day.ToString("0#") + "'";
                        break;
                }
            return sFechaFormateada;
        }


        /// <summary>
        /// Función para se formatee la hora.
        /// </summary>
        /// <param name="dtHora">Hora deseada.</param>
        /// <param name="bytManejador">Motor de Base de Datos que maneja.</param>
        /// <returns>Retorna la Hora formateada.</returns>
        public static string GenerarHora(DateTime dtHora, byte bytManejador)
        {
            string sHoraFormateada = "";

            if (bytManejador == 2)
            {
                sHoraFormateada = "#" + dtHora.Hour.ToString("0#") + ":" + dtHora.Minute.ToString("0#") + ":" + dtHora.Second.ToString("0#") + "#";
            }
            else
            {
                sHoraFormateada = "'" + dtHora.Hour.ToString("0#") + ":" + dtHora.Minute.ToString("0#") + ":" + dtHora.Second.ToString("0#") + "'";
            }

            return sHoraFormateada;
        }


        /// <summary>
        /// Función para convertir un String a ASCII.
        /// </summary>
        /// <param name="s">Dato a convertir.</param>
        /// <returns>Retorna el String en numerico.</returns>
        public static int Asc(string s)
        {
            // Throws IndexOutOfRangeException on an empty string; characters outside ASCII come
            // back as 63 ('?').
            return Encoding.ASCII.GetBytes(s)[0];
        }


        /// <summary>
        /// Función para convertir un ASCII a String.
        /// </summary>
        /// <param name="c">Dato a convertir.</param>
        /// <returns>Retorna el numerico en string.</returns>
        public static char Chr(int c)
        {
            // Throws OverflowException for values outside 0–65535.
            return Convert.ToChar(c);
        }


        /// <summary>
        /// Funcion para Invertir la cadena enviada.
        /// </summary>
        /// <param name="sCadenaOriginal">Cadena a revisar.</param>
        /// <returns>Retorna el resultado de la inversión.</returns>
        public static string InvertirCadena(string sCadenaOriginal)
        {
            // Reverses UTF-16 code units, so surrogate pairs and combining marks end up in the
            // wrong order.
            Array arrInverte = sCadenaOriginal.ToCharArray();
            Array.Reverse(arrInverte);
            return new string((char[])arrInverte);
        }


        /// <summary>
        /// Función para reemplazar o sustituir terminos dentro de una string.
        /// </summary>
        /// <param name="sCadenaOriginal">Cadena Original.</param>
        /// <param name="sCadenaBuscada">Cadena a Buscar y Reemplazar</param>
        /// <param name="sCadenaNueva">Cadena a insertar o cambiar.</param>
        /// <returns>Retorna el resultado de la operación.</returns>
        public static string ReemplazarCadena(string sCadenaOriginal, string sCadenaBuscada, string sCadenaNueva)
        {
            string sCadenaResultado = sCadenaOriginal;

            // Throws if sCadenaBuscada is null or empty.
            sCadenaResultado = sCadenaResultado.Replace(sCadenaBuscada, sCadenaNueva);

            return sCadenaResultado;

        }
        #endregion

    }
}
