/*
 * Holds static settings and results that forms share, such as the database connection string and
 * the CFDI use chosen in frmCfdiUsos. Each value lasts until it is reassigned or reset.
 */
namespace PS_VariablesGlobales
{
    static class Globales
    {
        public static bool bIngresar = false;
        public static byte bytManejadorBD = 0;
        public static string sCadenaDeConexionBD = "";
        public static string sCodigoSeleccionado = "";
        public static byte bytTablaBusqueda = 0;
        public static string sUsosCfdi = "";
        public static string sConfirmaCfdi = "";

        public static string TipoProceso = "";
        public static string TipoComite = "";
        public static string Ambito = "";
        public static string ClaveEntidad = "";
        public static string ClaveContabilidad = "";
        public static string TipoComiteN = "";

        /// <summary>
        /// Resets the first group of fields and TipoComiteN only; TipoProceso, TipoComite, Ambito,
        /// ClaveEntidad and ClaveContabilidad keep their values.
        /// </summary>
        public static void InicializarVariables()
        {
            bIngresar = false;
            bytManejadorBD = 0;
            sCadenaDeConexionBD = "";
            sCodigoSeleccionado = "";
            bytTablaBusqueda = 0;
            sUsosCfdi = "";
            sConfirmaCfdi = "";
            TipoComiteN = "";
        }
    }
}
