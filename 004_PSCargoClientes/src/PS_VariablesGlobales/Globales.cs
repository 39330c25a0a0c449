namespace PS_VariablesGlobales
{
    /// <summary>
    ///<para>Clase para declarar variables persistentes durante una sesión</para>
    /// <para>Modificado Septiembre 2017</para>
    /// <para>Modificado Enero 2019</para>
    /// </summary>
    static class Globales
    {
        /// <summary>
        /// Inicializar las variables que tienen memoria en la sesion
        /// </summary>
        public static void InicializarVariables()
        {
            // Puts the same values back as the declarations do, so a new session starts with no
            // connection string and driver code 0 until login fills them in.
            bIngresar = false;
            bytManejadorBD = 0;
            sCadenaDeConexionBD = "";
        }

        //*************************
        //Variables globales
        public static bool bIngresar = false;
        /// <summary>
        /// Driver code handed with the connection string to every connection and date and time
        /// formatting call.
        /// </summary>
        public static byte bytManejadorBD = 0;
        public static string sCadenaDeConexionBD = "";

    }
}
