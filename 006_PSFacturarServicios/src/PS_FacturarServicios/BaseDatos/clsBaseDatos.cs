/*
 * Each database call gets its own connection, built from the global connection string and provider
 * byte. The connection is closed in a finally block, so it is closed even when the query throws,
 * and the exception still reaches the caller. dtBusca, sBusca and Ejecuta pass the statement
 * straight to the Conexiones helpers. sCuadroBusca records the chosen search table in
 * Globales.bytTablaBusqueda, shows FrmBusqueda modally on a fresh connection and returns the code
 * the form leaves in Globales.sCodigoSeleccionado.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PS_Conexiones;
using PS_FacturarServicios;
using PS_VariablesGlobales;

namespace PS_FacturarServicios.BaseDatos
{
    class clsBaseDatos
    {

        public enum TablaBusqueda
        {
            articulos = 1,
            clientes = 2
        }

        public DataTable dtBusca(string sentencia)
        {
            DataTable tablaRetorno;
            System.Data.Common.DbConnection conexion = null;

            conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);

            try
            {
                tablaRetorno = Conexiones.DevuelveDataTable(conexion, sentencia);
            }
            finally
            {
                conexion.Close();
            }
            return tablaRetorno;
        }

        public string sBusca(string sentencia)
        {
            string sRetorno;
            System.Data.Common.DbConnection conexion = null;

            conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);

            try
            {
                sRetorno = Conexiones.DevuelveValorConSentencia(conexion, sentencia);
            }
            finally
            {
                conexion.Close();
            }
            return sRetorno;

        }


        public string sCuadroBusca(string sentencia, TablaBusqueda tablaBusca)
        {
            

            string sRetorno = "";
            System.Data.Common.DbConnection conexion;
            FrmBusqueda busca;

            // Only the two enum members set the global; any other value leaves whatever an earlier
            // call stored, and the check below then acts on that stored value.
            switch (tablaBusca)
            {
                case TablaBusqueda.articulos:

                    Globales.bytTablaBusqueda = 1;

                    break;
                case TablaBusqueda.clientes:

                    Globales.bytTablaBusqueda = 2;

                    break;
            }


            if (Globales.bytTablaBusqueda > 0)
            {
                conexion = null;
                conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
                try
                {
                    // FrmBusqueda's constructor reads bytTablaBusqueda and clears
                    // sCodigoSeleccionado, so the global must be set before this line; the form
                    // uses the connection but leaves closing it to the finally block here.
                    using (busca = new FrmBusqueda(sentencia, conexion))
                    {
                        busca.ShowDialog();
                    }

                    // Read after the dialog closes: it holds the first-column value of the row the
                    // user picked, or an empty string if the dialog was dismissed.
                    sRetorno = PS_VariablesGlobales.Globales.sCodigoSeleccionado;
                }
                finally
                {
                    conexion.Close();
                }
            }

            return sRetorno;
        }

        /// <summary>
        /// Returns false when the statement failed (EjecutaSentencia keeps the error).
        /// </summary>
        public bool Ejecuta(string sentencia)
        {

            System.Data.Common.DbConnection conexion = null;

            conexion = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            try
            {
                return Conexiones.EjecutaSentencia(conexion, sentencia);
            }
            finally
            {
                conexion.Close();
            }
        }

    }
}
