using System;
using MySql.Data.MySqlClient;

namespace PSImprime6
{
    /// <summary>
    /// Acceso de CreaTicket a la base MySQL: la cadena de conexión que recibe cada llamada queda en
    /// cxnBD y cada consulta abre y cierra su propia conexión.
    /// </summary>
    public class clsBaseDatos
    {
        /// <summary>
        /// Cadena de conexión de MySQL (server, port, database, uid, pwd).
        /// </summary>
        public static string cxnBD = "";

        /// <summary>
        /// Tipo de la base de cxnBD; esta clase se conecta por MySql.Data, así que es "MySQL".
        /// </summary>
        public static string TipoBaseDatos = "MySQL";

        #region " Consultas "

        /// <summary>
        /// Devuelve la primera columna del primer renglón como texto, o vacío si no hay renglones.
        /// </summary>
        public string stringValor(string sSentencia)
        {
            using (MySqlConnection cnxBD = new MySqlConnection(cxnBD))
            {
                cnxBD.Open();
                object valor = new MySqlCommand(sSentencia, cnxBD).ExecuteScalar();
                return Convert.ToString(valor);
            }
        }

        /// <summary>
        /// Ejecuta una sentencia que no devuelve renglones (UPDATE, INSERT, DELETE) y devuelve cuántos tocó.
        /// </summary>
        public int ejecuta(string sSentencia)
        {
            using (MySqlConnection cnxBD = new MySqlConnection(cxnBD))
            {
                cnxBD.Open();
                return new MySqlCommand(sSentencia, cnxBD).ExecuteNonQuery();
            }
        }

        #endregion
    }
}
