using System;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using PS_CargoClientes;
using PS_FacturaElectronica;
using PS_Conexiones;
using PS_Costos;
using PS_FacturarServicios.Ventanas;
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
        /// <summary>
        /// Carpeta de la aplicación (RutaAplicacion del App.config; vacía: la carpeta del programa).
        /// </summary>
        internal static string sRutaAplicacion = "";

        #region " Comandos "

        private static readonly string[] arrComandos =
        {
            "folio-general <concepto> [avanza]               Folio general del concepto (tblTipoConcepto).",
            "folio-concepto <concepto> [avanza]              Folio del concepto (tblConceptos).",
            "costeo-salida <almacen> <folio salida> <articulo>  Costo PEPS de una salida.",
            "costo-promedio <articulo> <fecha aaaa-mm-dd>    Costo promedio del artículo.",
            "aplicar-salidas <articulo> <almacen> [caduca]   Aplica las salidas pendientes.",
            "costos-unidades <articulo> <unidad> <costo>     Costo de las otras unidades del artículo.",
            "cargo-cliente <cliente> <concepto> <importe> <iva %> <fecha aaaa-mm-dd>  Graba un cargo al cliente.",
            "arbol-grupos <sentencia grupos> <sentencia subgrupos>  Árbol de grupos y subgrupos.",
            "factura-servicio                                Pantalla de factura de servicios.",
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
                    case "cargo-cliente":
                        return CargoCliente(args);
                    case "arbol-grupos":
                        return ArbolGrupos(args);
                    case "factura-servicio":
                        return FacturaServicio();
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
            clsCargoClientes.sUsuReg = ConfigurationManager.AppSettings["Usuario"];
            clsCargoClientes.iCajaCXC = Convert.ToInt32(ConfigurationManager.AppSettings["Caja"]);
            clsCargoClientes.sCodSucu = ConfigurationManager.AppSettings["Sucursal"];
            frmFacturaServicio.sCodigoUsuario = ConfigurationManager.AppSettings["Usuario"];
            frmFacturaServicio.sCodigoEmpresa = ConfigurationManager.AppSettings["Empresa"];
            frmFacturaServicio.sSerieFactura = ConfigurationManager.AppSettings["SerieFactura"];
            frmFacturaServicio.iEsCredito = Convert.ToInt32(ConfigurationManager.AppSettings["FacturaCredito"]);
            frmFacturaServicio.bFactPorEmp = ConfigurationManager.AppSettings["FacturaPorEmpresa"] == "1";
            sRutaAplicacion = ConfigurationManager.AppSettings["RutaAplicacion"];
            if (string.IsNullOrEmpty(sRutaAplicacion))
            {
                sRutaAplicacion = AppDomain.CurrentDomain.BaseDirectory;
            }
            FacturaElectronica8.sRutaXML = Path.Combine(sRutaAplicacion, ConfigurationManager.AppSettings["RutaXMLTimbrados"]);
            FacturaElectronica8.sRutaCorreo = Path.Combine(sRutaAplicacion, ConfigurationManager.AppSettings["RutaCorreo"]);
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


        #region " 004 Cargo a Clientes "

        private static int CargoCliente(string[] args)
        {
            clsOperacion operacion = new clsOperacion();
            decimal cImporte = decimal.Parse(args[3], CultureInfo.InvariantCulture);
            decimal cIva = decimal.Parse(args[4], CultureInfo.InvariantCulture);
            DateTimePicker dtpFecha = new DateTimePicker();
            dtpFecha.Value = DateTime.ParseExact(args[5], "yyyy-MM-dd", CultureInfo.InvariantCulture);

            operacion.GrabarCargo(1, cImporte, args[1], args[2], dtpFecha, operacion.SumaIva(cImporte, cIva), cIva);

            Console.WriteLine("Folio: " + DevuelveValor("SELECT FOL_DOC FROM tblEncCargosAbonos WHERE COD_CLI=? ORDER BY FOL_GRL DESC", args[1]));
            Console.WriteLine("Saldo del cliente: " + DevuelveValor("SELECT SAL_CLI FROM tblCatClientes WHERE COD_CLI=?", args[1]));
            return 0;
        }


        private static int ArbolGrupos(string[] args)
        {
            TreeView arbol = new TreeView();

            new clsOperacion().ArbolActualizacion(arbol, args[1], args[2]);
            foreach (TreeNode nodoGrupo in arbol.Nodes)
            {
                Console.WriteLine(nodoGrupo.Name + " " + nodoGrupo.Text);
                foreach (TreeNode nodoSubgrupo in nodoGrupo.Nodes)
                {
                    Console.WriteLine("    " + nodoSubgrupo.Name + " " + nodoSubgrupo.Text);
                }
            }
            return 0;
        }

        #endregion


        #region " 006 Facturar Servicios "

        private static int FacturaServicio()
        {
            Application.Run(new frmFacturaServicio());
            return 0;
        }

        #endregion


        /// <summary>
        /// Devuelve la primera columna del primer renglón de la consulta, con sus valores como
        /// parámetros (?), o vacío si no hay renglones.
        /// </summary>
        private static string DevuelveValor(string sSentencia, params object[] arrValores)
        {
            DbConnection cnxBD = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            DbCommand cmdConsulta = cnxBD.CreateCommand();
            cmdConsulta.CommandText = sSentencia;
            foreach (object valor in arrValores)
            {
                DbParameter parametro = cmdConsulta.CreateParameter();
                parametro.Value = valor;
                cmdConsulta.Parameters.Add(parametro);
            }
            object resultado = cmdConsulta.ExecuteScalar();
            cnxBD.Close();
            return resultado == null ? "" : resultado.ToString();
        }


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
