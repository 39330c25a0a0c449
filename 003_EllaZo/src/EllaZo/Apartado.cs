namespace EllaZo
{
    /// <summary>
    /// Datos globales de la pantalla de apartados; los pone el inicio del programa.
    /// </summary>
    static class Apartado
    {
        /// <summary>
        /// Cadena de Conexión de la base de datos (campo: se pasa por referencia).
        /// </summary>
        public static string sCadenaConexion = "";

        /// <summary>
        /// Manejador de la base de datos (2 Access, 3 SQL Server, 4 ODBC).
        /// </summary>
        public static byte bytManejadorBD = 0;

        /// <summary>
        /// Usuario de la sesión.
        /// </summary>
        public static string sCodUsuario = "";

        /// <summary>
        /// Carpeta de la aplicación, donde está Delfin.ini, sin separador al final.
        /// </summary>
        public static string sRutaApp = "";

        /// <summary>
        /// Almacén de la mercancía (COD_ALM de tblExiPorAlmacen).
        /// </summary>
        public static string sAlmacenMercancia = "";
    }
}
