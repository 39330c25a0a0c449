using System.Data.Common;
using PS_Conexiones;
using Xunit;

// Las pruebas comparten una sola base de datos: se corren una tras otra.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pruebas
{
    /// <summary>
    /// Acceso a la base de pruebas por el mismo DSN que usa el programa (ODBCINI elige el servidor).
    /// </summary>
    static class BaseDatos
    {
        public const string sCadena = "DSN=PuntoVenta";

        public static void Ejecuta(params string[] arrSentencias)
        {
            DbConnection cnx = Conexiones.Conexion(sCadena, 4);
            foreach (string sSentencia in arrSentencias)
            {
                Assert.True(Conexiones.EjecutaSentencia(cnx, sSentencia), Conexiones.sMensajeDeError);
            }
            cnx.Close();
        }

        public static string Valor(string sSentencia)
        {
            DbConnection cnx = Conexiones.Conexion(sCadena, 4);
            string sValor = Conexiones.DevuelveValorConSentencia(cnx, sSentencia);
            cnx.Close();
            return sValor;
        }
    }
}
