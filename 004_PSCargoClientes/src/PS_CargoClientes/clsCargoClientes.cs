namespace PS_CargoClientes
{
    /// <summary>
    /// Datos de la sesión con los que se graban los cargos a clientes; los pone el inicio del
    /// programa.
    /// </summary>
    static class clsCargoClientes
    {
        public static string sUsuReg = "";
        public static int iCajaCXC = 0;
        public static string sCodSucu = "";
    }
}
