using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.Common;

namespace PS_Conexiones
{
    static class Conexiones
    {
        #region " Variables Globales "

        /// <summary>
        /// Shared by every caller in the process; the last Conexion call overwrites it.
        /// </summary>
        public static string sCadenaDeConexionGlobal = "";
        /// <summary>
        /// Holds only the most recent failure and is never cleared on success, so a stale message
        /// can outlive the error.
        /// </summary>
        public static string sMensajeDeError= "";
        
        #endregion


        #region " Funciones Parametrizadas por Motor de Bases de Datos "


        /// <summary>
        /// Función para establecer la conexión a la base de datos seleccionada.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <returns>Retorna el Objeto DbConnection.</returns>
        public static DbConnection Conexion(string sCadenaDeConexion)
        {
            DbConnection cnxBD;
            byte bytManejadorBDEmpresas = 0;

            bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);
            cnxBD = Conexion(sCadenaDeConexion, bytManejadorBDEmpresas);
            return cnxBD;
        }


        /// <summary>
        /// Función para establecer la conexión a la base de datos seleccionada.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bytManejadorBDEmpresas">Manejador seleccionado de la base de datos.</param>
        /// <returns>Retorna el Objeto DbConnection.</returns>
        public static DbConnection Conexion(string sCadenaDeConexion, byte bytManejadorBDEmpresas)
        {
            DbConnection cnxBD = null;
            DbProviderFactory factoryBD = null;

            // Zero means "detect from the string", so callers may pass 0 instead of a known engine
            // code.
            if (bytManejadorBDEmpresas == 0)
            {
                bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(sCadenaDeConexion);
            }
            
            // For code 3 the incoming string is split on ';' and rebuilt by position, so its
            // segment order must stay fixed; a password holding ';' shifts every later segment.
            if (bytManejadorBDEmpresas == 3) // SQL Server.
            {
                string sNuevaCadenaDeConexion = "";
                string sUsuarioBD ="";
                string sPasswordBD = "";
                string sNombreServidorBD = "";
                string[] arrSubCadenaDeConexion;
                string[] arrSubStringPassword;
                string sValorPassword = "";

                // Extraemos de la Cadena de Conexion los datos normales y creamos otra con el formato correcto.
                arrSubCadenaDeConexion = sCadenaDeConexion.Split(';');
                if (arrSubCadenaDeConexion.Length >= 6)
                {
                    // Assumes segment 5 carries a 13-character key prefix before its value; a
                    // shorter segment throws ArgumentOutOfRangeException here, outside the try
                    // below.
                    sUsuarioBD = arrSubCadenaDeConexion[5].Substring(13,arrSubCadenaDeConexion[5].Length-13);
                    sPasswordBD = arrSubCadenaDeConexion[4].Substring(1);
                    sNombreServidorBD = arrSubCadenaDeConexion[3].Substring(1);

                    //'Si la clave de acceso tiene punto y coma necesitamos llevar el substring de password
                    arrSubStringPassword = arrSubCadenaDeConexion[1].Split('=');  
                    // Takes everything after the first '=' of segment 1, so a password that
                    // contains '=' is kept whole.
                    sValorPassword = arrSubCadenaDeConexion[1].Substring(arrSubStringPassword[0].Length+1);

                    sNuevaCadenaDeConexion = "Server=" + sUsuarioBD + ";" + sPasswordBD + ";Persist Security Info=False;" + sNombreServidorBD + ";Password=" + sValorPassword + ";";

                }
                else
                {
                    // With fewer than six segments the string is already in the SqlClient form and
                    // is used as it comes.
                    sNuevaCadenaDeConexion = sCadenaDeConexion;
                }
                sCadenaDeConexion = sNuevaCadenaDeConexion;
            }

            // Failures while opening are not thrown: the caller gets null and the text lands in
            // sMensajeDeError, so every caller must check for null before use.
            try
            {
                factoryBD = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));
                cnxBD = factoryBD.CreateConnection();
                cnxBD.ConnectionString = sCadenaDeConexion;
                cnxBD.Open();
            }
            catch (Exception ex)
            {
                if (cnxBD != null)
                {
                    cnxBD = null;
                }
                sMensajeDeError = ex.ToString();
            }

            // Stored even when opening failed, and for code 3 with six or more segments this is the
            // rebuilt string, not the one passed in.
            sCadenaDeConexionGlobal = sCadenaDeConexion;
            return cnxBD;
        }


        /// <summary>
        /// Función para determinar qué motor base de datos se está utilizando en la Cadena de Conexion.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <returns>Retorna el Motor de la Base de datos de la Empresa.</returns>
        public static byte DevuelveManejadorBaseDeDatos(string sCadenaDeConexion)
        {
            byte bytManejadorBaseDeDatos = 0;
            
            // Verifica que Base de Datos se está manejando en la cadena de Conexión.
            if (sCadenaDeConexion.StartsWith("Provider=Microsoft.Jet.OLEDB"))
            {
                bytManejadorBaseDeDatos = 2;  // MIcrosoft Access.
            }
            else if (sCadenaDeConexion.StartsWith("DSN="))
            {
                bytManejadorBaseDeDatos = 4; // My Sql o PostgreSql.
            }
            else
            {
                bytManejadorBaseDeDatos = 3;
            }

            return bytManejadorBaseDeDatos;
        }


        /// <summary>
        /// Función para determinar qué motor base de datos se está utilizando.
        /// </summary>
        /// <param name="bytManejadorBaseDeDatos">Numérico para definir el Motor a utilizar.</param>
        /// <returns>Retorna la cadena del manejador de conexiones.</returns>
        public static string ManejadorSeleccionado(byte bytManejadorBaseDeDatos)
        {
            string sCadenaBD = "";
            
            // Codes outside 2–4 give an empty invariant name, which makes
            // DbProviderFactories.GetFactory throw.
            switch (bytManejadorBaseDeDatos)
            {
                case 2:
                    sCadenaBD = "System.Data.OleDb";
                    break;
                case 3:
                    sCadenaBD = "System.Data.SqlClient";
                    break;
                case 4:
                    sCadenaBD = "System.Data.Odbc";
                    break;
                default:
                    break;
            }

            return sCadenaBD;
        }


        /// <summary>
        /// Funcion para obtener un DbDataReader a partir de la sentencia SQL entregada
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a la Base de Datos Activa.</param>
        /// <param name="sSentencia">Sentencia SQL.</param>
        /// <returns>Retorna el objeto DbDataReader.</returns>
        public static DbDataReader DevuelveDataReader(DbConnection cnxBaseDatos, string sSentencia)
        {
            DbDataReader rdrDatos;
            DbProviderFactory factoryBD = null;
            byte bytManejadorBDEmpresas = 0;

            // The engine is re-detected from ConnectionString; for code 3 this is a SqlClient
            // string, rebuilt or as given, which still falls into the default branch.
            bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);
            factoryBD = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));
            DbCommand cmdTablaDatos = factoryBD.CreateCommand();
            cmdTablaDatos.CommandText = sSentencia;
            cmdTablaDatos.Connection = cnxBaseDatos;
            rdrDatos = cmdTablaDatos.ExecuteReader();
            // Disposing the command does not close the reader; the caller owns the reader and must
            // close it before the connection runs another command.
            cmdTablaDatos.Dispose();

            return rdrDatos;
        }
        
        
        /// <summary>
        /// Funcion para obtener DataTable a partir de la sentencia SQL.
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a la Base de Datos Activa.</param>
        /// <param name="sSentencia">Sentencia SQL.</param>
        /// <returns></returns>
        public static DataTable DevuelveDataTable(DbConnection cnxBaseDatos, string sSentencia)
        {
            DataTable dtbDatos;
            DbDataAdapter adapterBD;
            DbProviderFactory factoryBD = null;
            byte bytManejadorBDEmpresas = 0;

            bytManejadorBDEmpresas = DevuelveManejadorBaseDeDatos(cnxBaseDatos.ConnectionString);
            factoryBD = DbProviderFactories.GetFactory(ManejadorSeleccionado(bytManejadorBDEmpresas));
            DbCommand cmdTablaDatos = factoryBD.CreateCommand();
            cmdTablaDatos.CommandText = sSentencia;
            cmdTablaDatos.Connection = cnxBaseDatos;
            adapterBD = factoryBD.CreateDataAdapter();
            adapterBD.SelectCommand = cmdTablaDatos;
            dtbDatos = new DataTable();
            adapterBD.Fill(dtbDatos);
            cmdTablaDatos.Dispose();

            return dtbDatos;
        }
        
        
        /// <summary>
        /// Función para preparar un comando con la sentencia SQL y sus valores como parámetros (?).
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a la Base de Datos Activa.</param>
        /// <param name="sSentencia">Sentencia SQL con un ? por valor.</param>
        /// <param name="arrValores">Valores de los parámetros, en orden.</param>
        /// <returns>Retorna el objeto DbCommand.</returns>
        public static DbCommand DevuelveComando(DbConnection cnxBaseDatos, string sSentencia, params object[] arrValores)
        {
            DbCommand cmdSentencia = cnxBaseDatos.CreateCommand();
            cmdSentencia.CommandText = sSentencia;
            foreach (object valor in arrValores)
            {
                DbParameter prmValor = cmdSentencia.CreateParameter();
                prmValor.Value = valor;
                cmdSentencia.Parameters.Add(prmValor);
            }

            return cmdSentencia;
        }


        /// <summary>
        /// Función para devolver el valor único de SELECT.
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a la Base de Datos Activa.</param>
        /// <param name="sSentencia">Sentencia SQL.</param>
        /// <returns></returns>
        public static string DevuelveValorConSentencia(DbConnection cnxBaseDatos, string sSentencia)
        {
            // No try here: a failing query throws to the caller, leaving the reader and command
            // undisposed.
            DbCommand cmdBuscaDatos = cnxBaseDatos.CreateCommand();
            cmdBuscaDatos.CommandText = sSentencia;
            DbDataReader rdrDatos = cmdBuscaDatos.ExecuteReader();
            string sValor;
            string sRetorna = "";
            
            sValor = "";
            if (rdrDatos.HasRows)
            {
                // Reads every row and keeps the value of the last one; callers expecting one row
                // get the last of several. A DBNull value gives "".
                while (rdrDatos.Read())
                {
                    sValor = rdrDatos.GetValue(0).ToString();
                }
                sRetorna = sValor;
            }
            rdrDatos.Close();
            rdrDatos.Dispose();
            cmdBuscaDatos.Dispose();

            return sRetorna;
        }


        /// <summary>
        /// Función para ejecutar DDL - INSERT, UPDATE, DELETE.
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a la Base de Datos Activa.</param>
        /// <param name="sSentencia">Sentencia SQL.</param>
        /// <returns>Retorna TRUE en caso de ejecutada o falso si no pudo.</returns>
        public static bool EjecutaSentencia(DbConnection cnxBaseDatos, string sSentencia)
        {
            int iRegistrosAfectados = 0;
            bool bEjecuto = EjecutaSentencia(cnxBaseDatos, sSentencia, ref iRegistrosAfectados);           
            
            return bEjecuto;
        }


        /// <summary>
        /// Función para ejecutar DDL - INSERT, UPDATE, DELETE.
        /// </summary>
        /// <param name="cnxBaseDatos">Conexión a la Base de Datos Activa.</param>
        /// <param name="sSentencia">Sentencia SQL.</param>
        /// <param name="iRegistrosAfectados">Pasa por referencia la variable donde se almacenan los resultados a retornar.</param>
        /// <returns>Retorna TRUE en caso de ejecutada o falso si no pudo.</returns>
        public static bool EjecutaSentencia(DbConnection cnxBaseDatos, string sSentencia, ref int iRegistrosAfectados)
        {
            DbCommand cmdActualiza;
            DbDataReader rdrDatos;
            bool bEjecuto = false;
            
            // An empty statement is skipped and reported as false with iRegistrosAfectados left
            // unchanged.
            if(sSentencia != "")
            {
                cmdActualiza = cnxBaseDatos.CreateCommand();
                cmdActualiza.CommandText = sSentencia;
                try
                {
                    // Run through ExecuteReader so RecordsAffected is available; it is read before
                    // Close, and is -1 for a plain SELECT.
                    rdrDatos = cmdActualiza.ExecuteReader();
                    iRegistrosAfectados = rdrDatos.RecordsAffected;
                    bEjecuto = true;
                    rdrDatos.Close();
                    rdrDatos.Dispose();
                }
                catch (Exception ex)
                {
                    iRegistrosAfectados = 0;
                    bEjecuto = false;
                    sMensajeDeError = ex.ToString();
                }
                cmdActualiza.Dispose();
            }

            return bEjecuto;
        }


        #endregion


    }
}
