using System;
using System.Configuration;
using System.Globalization;
using PS_Costos;
using PS_Foliaciones;
using PS_VariablesGlobales;

namespace PuntoVenta
{
    /// <summary>
    /// Inicio del programa: toma la configuración del App.config, la deja donde la leen las partes
    /// y ejecuta el comando escrito como primer argumento.
    /// </summary>
    static class Program
    {
        #region " Comandos "

        private static readonly string[] arrComandos =
        {
            "folio-general <concepto> [avanza]               Folio general del concepto (tblTipoConcepto).",
            "folio-concepto <concepto> [avanza]              Folio del concepto (tblConceptos).",
            "costeo-salida <almacen> <folio salida> <articulo>  Costo PEPS de una salida.",
            "costo-promedio <articulo> <fecha aaaa-mm-dd>    Costo promedio del artículo.",
            "aplicar-salidas <articulo> <almacen> [caduca]   Aplica las salidas pendientes.",
            "costos-unidades <articulo> <unidad> <costo>     Costo de las otras unidades del artículo.",
        };

        #endregion


        [STAThread]
        static int Main(string[] args)
        {
            string sComando = args.Length > 0 ? args[0] : "";

            LeerConfiguracion();

            try
            {
                switch (sComando)
                {
                    case "folio-general":
                        return FolioGeneral(args);
                    case "folio-concepto":
                        return FolioConcepto(args);
                    case "costeo-salida":
                        return CosteoSalida(args);
                    case "costo-promedio":
                        return CostoPromedio(args);
                    case "aplicar-salidas":
                        return AplicarSalidas(args);
                    case "costos-unidades":
                        return CostosUnidades(args);
                    default:
                        MuestraComandos();
                        return sComando.Length == 0 ? 0 : 1;
                }
            }
            catch (IndexOutOfRangeException)
            {
                MuestraComandos();
                return 1;
            }
        }


        /// <summary>
        /// Deja la configuración del App.config en las variables globales de las partes.
        /// </summary>
        private static void LeerConfiguracion()
        {
            Globales.sCadenaDeConexionBD = ConfigurationManager.AppSettings["CadenaDeConexion"];
            Globales.bytManejadorBD = Convert.ToByte(ConfigurationManager.AppSettings["ManejadorBD"]);
        }


        private static void MuestraComandos()
        {
            Console.WriteLine("Uso: PuntoVenta.exe <comando> [argumentos]");
            Console.WriteLine("Comandos:");
            foreach (string sLinea in arrComandos)
            {
                Console.WriteLine("  " + sLinea);
            }
        }


        #region " 007 Foliaciones y Costos "

        private static int FolioGeneral(string[] args)
        {
            string sMensajeError = "";
            string sFolio = Foliaciones.DevuelveFolioGeneral(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, Foliaciones.TipoDeFoliacion.Modulo_PuntoDeVenta, args[1], args.Length > 2 && args[2] == "avanza", ref sMensajeError);
            return Imprime(sFolio, sMensajeError);
        }


        private static int FolioConcepto(string[] args)
        {
            string sMensajeError = "";
            string sFolio = Foliaciones.DevuelveFolioConcepto(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, Foliaciones.TipoDeFoliacion.Modulo_PuntoDeVenta, args[1], args.Length > 2 && args[2] == "avanza", ref sMensajeError);
            return Imprime(sFolio, sMensajeError);
        }


        private static int CosteoSalida(string[] args)
        {
            decimal cCostoPEPS = 0;
            Costos.CosteoSalidaPromedio(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, args[1], args[2], args[3], ref cCostoPEPS);
            Console.WriteLine(cCostoPEPS.ToString(CultureInfo.InvariantCulture));
            return 0;
        }


        private static int CostoPromedio(string[] args)
        {
            Costos.CalcularCostoPromedio(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, args[1], DateTime.ParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture));
            Console.WriteLine("Costo promedio calculado.");
            return 0;
        }


        private static int AplicarSalidas(string[] args)
        {
            Costos.AplicarSalidas(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, args[1], args[2], args.Length > 3 && args[3] == "caduca");
            Console.WriteLine("Salidas aplicadas.");
            return 0;
        }


        private static int CostosUnidades(string[] args)
        {
            Costos.ActualizarCostosOtrasUnidades(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, args[1], args[2], decimal.Parse(args[3], CultureInfo.InvariantCulture));
            Console.WriteLine("Costos de las otras unidades actualizados.");
            return 0;
        }

        #endregion


        /// <summary>
        /// Imprime el resultado, o el mensaje de error cuando no hubo resultado.
        /// </summary>
        private static int Imprime(string sResultado, string sMensajeError)
        {
            if (sResultado.Length == 0)
            {
                Console.WriteLine(sMensajeError);
                return 1;
            }
            Console.WriteLine(sResultado);
            return 0;
        }
    }
}
