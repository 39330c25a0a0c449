/*
 * Command-line entry point for the point-of-sale tools. Main first copies App.config settings into
 * static fields of the libraries and forms. It then dispatches on the first argument to a handler
 * that reads the remaining positional arguments, calls a library, prints the result to the console
 * and returns the process exit code. Some commands open a Windows Forms window with
 * Application.Run instead, and return 0 when it closes. The helpers Imprime, ImprimeResultado,
 * ImprimeTabla and DevuelveValor produce the shared output and lookups, and a missing positional
 * argument becomes the usage listing with exit code 1.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EllaZo;
using PS_CargoClientes;
using PS_Comunicacion.PS;
using PS_Conexiones;
using PS_Costos;
using PS_FacturaElectronica;
using PS_FacturarServicios.Ventanas;
using PS_Foliaciones;
using PS_VariablesGlobales;
using PSImprime6;
using PSDefinicionImpuestos;
using TordaVo;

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

        /// <summary>
        /// Datos de la impresora de tickets y la cadena de MySQL de CreaTicket (App.config).
        /// </summary>
        private static string sImpresora = "";
        /// <summary>
        /// COM port name for portable printing: NuevoTicket copies it to CreaTicket.PortName. Like
        /// sImpresora, it is only filled by LeerConfiguracion.
        /// </summary>
        private static string sPuertoImpresora = "";
        /// <summary>
        /// Connection string passed to CreaTicket by LogoTicket and BloqueoImpresora. DevuelveValor
        /// uses the main Globales connection instead, so a status read back after a lock change
        /// comes from that database.
        /// </summary>
        private static string sCadenaMySQL = "";

        /// <summary>
        /// Vender sin revisar la existencia en la pantalla de apartados (VentaSinExistencia = 1).
        /// </summary>
        private static bool bVentaSinExistencia = false;

        #region " Comandos "

        /// <summary>
        /// Usage text printed by MuestraComandos, one entry per case in Main's switch. The switch
        /// does not read this array, so adding or renaming a command means editing both places by
        /// hand.
        /// </summary>
        private static readonly string[] arrComandos =
        {
            "folio-general <concepto> [avanza]               Folio general del concepto (tblTipoConcepto).",
            "folio-concepto <concepto> [avanza]              Folio del concepto (tblConceptos).",
            "folio-ruta <Venta|Pedido|Pago|Devolucion|Intercambio> <ruta> [avanza]  Folio de la ruta (tblRutas).",
            "costeo-salida <almacen> <folio salida> <articulo>  Costo PEPS de una salida.",
            "costo-promedio <articulo> <fecha aaaa-mm-dd>    Costo promedio del artículo.",
            "aplicar-salidas <articulo> <almacen> [caduca]   Aplica las salidas pendientes.",
            "costos-unidades <articulo> <unidad> <costo>     Costo de las otras unidades del artículo.",
            "cargo-cliente <cliente> <concepto> <importe> <iva %> <fecha aaaa-mm-dd>  Graba un cargo al cliente.",
            "arbol-grupos <sentencia grupos> <sentencia subgrupos>  Árbol de grupos y subgrupos.",
            "ticket-venta <tipo 0|1> <código de barras> <artículo> <cantidad> <precio> [<artículo> <cantidad> <precio>...]  Ticket de venta.",
            "ticket-recarga <tipo 0|1> <empresa> <folio> <importe> <mensaje> <id empresa>  Ticket de recarga de tiempo aire.",
            "ticket-devolucion <tipo 0|1> <empresa> <importe>  Ticket de recarga no realizada.",
            "logo-ticket <tipo 0|1> <tabla> <campo logo> <campo filtro> <código> [impresora local]  Logo guardado en la base.",
            "toma-impresora <impresora>                      Toma el bloqueo de la impresora (tblareasimpresion).",
            "libera-impresora <impresora>                    Libera el bloqueo de la impresora.",
            "qr-imagen <archivo de imagen> [impresora]       Imprime la imagen por el spooler.",
            "servicio <operacion> [argumentos]               Llama una operación del servicio remoto (PSServiciosClient).",
            "definicion-impuestos                            Consulta de definición de impuestos y su reporte.",
            "modificadores                                   Pantalla de modificadores de recetas.",
            "graba-modif-comanda <mesa> <comanda> <cuenta> <folio> <articulo> <mesa adj> <renglon> <ingrediente> <modificable> <cantidad> <unidad>  Graba un ingrediente modificado de la comanda.",
            "borra-modif-comanda <mesa> <comanda> <cuenta> <folio> <modificable>  Borra los ingredientes modificados de la comanda.",
            "modificadores-para-agregar <paquete> <articulo> <Opcional|Intercambiable|Seleccionable>  Modificadores de la receta.",
            "intercambiables-para-agregar <paquete> <articulo>  Intercambiables del ingrediente.",
            "seleccionables-para-agregar <lista>             Ingredientes de la lista seleccionable.",
            "apartados                                       Pantalla de apartados (frmApartados).",
            "factura-servicio                                Pantalla de factura de servicios.",
        };

        #endregion


        /// <summary>
        /// Windows Forms windows opened by the form commands need a single-threaded apartment, so
        /// Main must keep this attribute.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // With no arguments the command is empty, which falls to the default case: usage is
            // printed and the exit code is 0 rather than 1.
            string sComando = args.Length > 0 ? args[0] : "";

            // Runs outside the try. An exception here, such as Path.Combine receiving null for a
            // missing folder key, ends the process before any command is dispatched.
            LeerConfiguracion();

            try
            {
                // Each handler indexes args directly. Too few arguments for a command raises
                // IndexOutOfRangeException, which the catch below turns into usage and exit code
                // 1. Extra trailing arguments are simply ignored.
                switch (sComando)
                {
                    case "folio-general":
                        return FolioGeneral(args);
                    case "folio-concepto":
                        return FolioConcepto(args);
                    case "folio-ruta":
                        return FolioRuta(args);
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
                    case "ticket-venta":
                        return TicketVenta(args);
                    case "ticket-recarga":
                        return TicketRecarga(args);
                    case "ticket-devolucion":
                        return TicketDevolucion(args);
                    case "logo-ticket":
                        return LogoTicket(args);
                    case "toma-impresora":
                        return BloqueoImpresora(args, true);
                    case "libera-impresora":
                        return BloqueoImpresora(args, false);
                    case "qr-imagen":
                        return QRImagen(args);
                    case "servicio":
                        return LlamaServicio(args);
                    case "definicion-impuestos":
                        return DefinicionImpuestos();
                    case "modificadores":
                        // The modifiers window needs no arguments and does not report a result, so
                        // the exit code is always 0 once it closes.
                        Application.Run(new FrmModificadores());
                        return 0;
                    case "graba-modif-comanda":
                        // Passes the eleven positional arguments args[1]..args[11] in the order of
                        // the usage line. Fewer than twelve arguments throws before the data layer
                        // is called.
                        return ImprimeResultado(clsDAL.GrabaModifComanda(args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9], args[10], args[11]));
                    case "borra-modif-comanda":
                        return ImprimeResultado(clsDAL.BorraDatosModifComanda(args[1], args[2], args[3], args[4], args[5]));
                    case "modificadores-para-agregar":
                        // The data layer's table is printed with a header row of column names. For
                        // example, "modificadores-para-agregar P1 A7 Opcional" passes P1, A7 and
                        // Opcional unchanged.
                        return ImprimeTabla(clsDAL.GetTblModificadoresParaAgregar(args[1], args[2], args[3]));
                    case "intercambiables-para-agregar":
                        return ImprimeTabla(clsDAL.GetTblModificadoresParaAgregarIntercambiables(args[1], args[2]));
                    case "seleccionables-para-agregar":
                        return ImprimeTabla(clsDAL.GetTblModificadoresParaAgregarSeleccionables(args[1]));
                    case "apartados":
                        return Apartados();
                    case "factura-servicio":
                        return FacturaServicio();
                    default:
                        MuestraComandos();
                        // An unknown non-empty command prints usage and returns 1, while an empty
                        // command returns 0.
                        return sComando.Length == 0 ? 0 : 1;
                }
            }
            catch (IndexOutOfRangeException)
            {
                // Only index errors are caught here. Format errors from number, date or enum
                // parsing, and failures inside the libraries, are not caught by Main.
                MuestraComandos();
                return 1;
            }
        }


        /// <summary>
        /// Deja la configuración del App.config en las variables globales de las partes.
        /// </summary>
        private static void LeerConfiguracion()
        {
            // Convert.ToByte and Convert.ToInt32 return 0 for a missing key (null), so an absent
            // ManejadorBD or Caja becomes 0 instead of failing.
            Globales.sCadenaDeConexionBD = ConfigurationManager.AppSettings["CadenaDeConexion"];
            Globales.bytManejadorBD = Convert.ToByte(ConfigurationManager.AppSettings["ManejadorBD"]);
            clsCargoClientes.sUsuReg = ConfigurationManager.AppSettings["Usuario"];
            clsCargoClientes.iCajaCXC = Convert.ToInt32(ConfigurationManager.AppSettings["Caja"]);
            clsCargoClientes.sCodSucu = ConfigurationManager.AppSettings["Sucursal"];
            // The modifiers data layer keeps its own connection string, so it must be given the
            // same one as Globales before any modificadores command runs.
            clsDAL.EstableceCadenaConexion(Globales.sCadenaDeConexionBD);
            frmFacturaServicio.sCodigoUsuario = ConfigurationManager.AppSettings["Usuario"];
            frmFacturaServicio.sCodigoEmpresa = ConfigurationManager.AppSettings["Empresa"];
            frmFacturaServicio.sSerieFactura = ConfigurationManager.AppSettings["SerieFactura"];
            frmFacturaServicio.iEsCredito = Convert.ToInt32(ConfigurationManager.AppSettings["FacturaCredito"]);
            frmFacturaServicio.bFactPorEmp = ConfigurationManager.AppSettings["FacturaPorEmpresa"] == "1";
            sRutaAplicacion = ConfigurationManager.AppSettings["RutaAplicacion"];
            // An empty or missing RutaAplicacion falls back to the executable's folder. That
            // folder path ends with a separator, which is why the value is trimmed further down.
            if (string.IsNullOrEmpty(sRutaAplicacion))
            {
                sRutaAplicacion = AppDomain.CurrentDomain.BaseDirectory;
            }
            sImpresora = ConfigurationManager.AppSettings["Impresora"];
            sPuertoImpresora = ConfigurationManager.AppSettings["PuertoImpresora"];
            sCadenaMySQL = ConfigurationManager.AppSettings["CadenaMySQL"];
            // Path.Combine returns the second part unchanged when it is rooted. For example,
            // "D:\Tickets" ignores the application folder, while "Tickets" becomes a subfolder of
            // it. A missing key gives null and Path.Combine throws.
            RawPrinterHelper.sCarpetaImpresion = Path.Combine(sRutaAplicacion, ConfigurationManager.AppSettings["CarpetaImpresion"]);
            // Both printer paths must point at the same folder, so the Star factory copies the
            // value just computed rather than combining again.
            StarMicronics.StarIO.Factory.sCarpetaImpresion = RawPrinterHelper.sCarpetaImpresion;
            Apartado.sCadenaConexion = Globales.sCadenaDeConexionBD;
            Apartado.bytManejadorBD = Globales.bytManejadorBD;
            Apartado.sCodUsuario = clsCargoClientes.sUsuReg;
            // Trailing separators are removed for Apartado, for example "C:\PV\" becomes "C:\PV".
            Apartado.sRutaApp = sRutaAplicacion.TrimEnd('\\', '/');
            Apartado.sAlmacenMercancia = ConfigurationManager.AppSettings["Almacen"];
            // Only the exact text "1" enables the option. "true", "01" or a missing key leave it
            // off. The same rule applies to FacturaPorEmpresa above.
            bVentaSinExistencia = ConfigurationManager.AppSettings["VentaSinExistencia"] == "1";
            FacturaElectronica8.sRutaXML = Path.Combine(sRutaAplicacion, ConfigurationManager.AppSettings["RutaXMLTimbrados"]);
            FacturaElectronica8.sRutaCorreo = Path.Combine(sRutaAplicacion, ConfigurationManager.AppSettings["RutaCorreo"]);
        }


        /// <summary>
        /// Also used as the error path for index failures. It always writes to the console and
        /// never reads the configuration.
        /// </summary>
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
            // The folio advances only when the third argument is exactly "avanza", and any other
            // word is treated as a query without advancing. An empty folio prints the library's
            // error message and exits with 1.
            string sFolio = Foliaciones.DevuelveFolioGeneral(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, Foliaciones.TipoDeFoliacion.Modulo_PuntoDeVenta, args[1], args.Length > 2 && args[2] == "avanza", ref sMensajeError);
            return Imprime(sFolio, sMensajeError);
        }


        private static int FolioConcepto(string[] args)
        {
            string sMensajeError = "";
            string sFolio = Foliaciones.DevuelveFolioConcepto(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, Foliaciones.TipoDeFoliacion.Modulo_PuntoDeVenta, args[1], args.Length > 2 && args[2] == "avanza", ref sMensajeError);
            return Imprime(sFolio, sMensajeError);
        }


        private static int FolioRuta(string[] args)
        {
            // Enum.Parse is case-sensitive and accepts only the enum's names (or a number), so
            // "venta" fails unless it matches the casing in the usage line. A parse failure is not
            // caught by Main.
            Foliaciones.TipoDeFolioRutas tipoFolioRuta = (Foliaciones.TipoDeFolioRutas)Enum.Parse(typeof(Foliaciones.TipoDeFolioRutas), args[1]);
            string sFolio = Foliaciones.FolioRuta(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, tipoFolioRuta, args[2], args.Length > 3 && args[3] == "avanza");
            // This call returns no error message, so a fixed text naming the route is printed when
            // the folio comes back empty.
            return Imprime(sFolio, "La ruta " + args[2] + " no tiene folio.");
        }


        private static int CosteoSalida(string[] args)
        {
            decimal cCostoPEPS = 0;
            // The cost comes back through the ref parameter. If the library leaves it untouched, 0
            // is printed.
            Costos.CosteoSalidaPromedio(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, args[1], args[2], args[3], ref cCostoPEPS);
            // Invariant culture keeps a dot as the decimal separator whatever the machine's
            // regional settings, for example 12.5 rather than 12,5.
            Console.WriteLine(cCostoPEPS.ToString(CultureInfo.InvariantCulture));
            return 0;
        }


        private static int CostoPromedio(string[] args)
        {
            // The date must be exactly yyyy-MM-dd, such as 2024-03-09. "2024-3-9" throws
            // FormatException. Nothing is printed from the calculation itself, only the
            // confirmation text.
            Costos.CalcularCostoPromedio(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, args[1], DateTime.ParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture));
            Console.WriteLine("Costo promedio calculado.");
            return 0;
        }


        private static int AplicarSalidas(string[] args)
        {
            // Only the exact word "caduca" as the fourth argument sets the flag.
            Costos.AplicarSalidas(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD, args[1], args[2], args.Length > 3 && args[3] == "caduca");
            Console.WriteLine("Salidas aplicadas.");
            return 0;
        }


        private static int CostosUnidades(string[] args)
        {
            // The cost is parsed with invariant culture, so "10.50" is ten and a half and "10,50"
            // fails.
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
            // GrabarCargo takes the date as a DateTimePicker, so an off-screen control is created
            // only to carry the parsed date.
            DateTimePicker dtpFecha = new DateTimePicker();
            dtpFecha.Value = DateTime.ParseExact(args[5], "yyyy-MM-dd", CultureInfo.InvariantCulture);

            // Argument order: the client is args[1] and the concept args[2]. The amount with tax
            // is computed by SumaIva from the amount and the tax percentage before grabbing the
            // charge.
            operacion.GrabarCargo(1, cImporte, args[1], args[2], dtpFecha, operacion.SumaIva(cImporte, cIva), cIva);

            // After recording, the client's document with the highest FOL_GRL is read back. A
            // concurrent charge for the same client could make this show another folio. Each
            // lookup opens its own connection through DevuelveValor.
            Console.WriteLine("Folio: " + DevuelveValor("SELECT FOL_DOC FROM tblEncCargosAbonos WHERE COD_CLI=? ORDER BY FOL_GRL DESC", args[1]));
            Console.WriteLine("Saldo del cliente: " + DevuelveValor("SELECT SAL_CLI FROM tblCatClientes WHERE COD_CLI=?", args[1]));
            return 0;
        }


        private static int ArbolGrupos(string[] args)
        {
            // The tree is never shown. It only serves as the container that ArbolActualizacion
            // fills from the two query texts.
            TreeView arbol = new TreeView();

            new clsOperacion().ArbolActualizacion(arbol, args[1], args[2]);
            // Only two levels are printed: groups at the root and their direct subgroups indented
            // by four spaces. Any deeper nodes are not listed.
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


        #region " 002 Comunicación con el servicio remoto "

        /// <summary>
        /// Llama por su nombre una operación del servicio con los argumentos convertidos a los tipos
        /// de sus parámetros (las enumeraciones por nombre) e imprime la respuesta.
        /// </summary>
        private static int LlamaServicio(string[] args)
        {
            // GetMethod looks up a public method by exact, case-sensitive name. If several public
            // overloads share the name it throws AmbiguousMatchException, which Main does not
            // catch.
            MethodInfo operacion = typeof(PSServiciosClient).GetMethod(args[1]);
            if (operacion == null)
            {
                Console.WriteLine("Operación desconocida: " + args[1]);
                return 1;
            }
            ParameterInfo[] arrParametros = operacion.GetParameters();
            object[] arrArgumentos = new object[arrParametros.Length];
            // Arguments are consumed from args[2] onward, one per parameter. For example, an (int,
            // string) operation called with "Op 5 abc" gets 5 and "abc". Too few arguments raise
            // IndexOutOfRangeException, caught by Main.
            for (int i = 0; i < arrParametros.Length; i++)
            {
                Type tipo = arrParametros[i].ParameterType;
                // Enums are parsed by name. Other types go through Convert.ChangeType with
                // invariant culture, so a decimal must be written with a dot, and types that are
                // not IConvertible, such as byte arrays, cannot be supplied.
                arrArgumentos[i] = tipo.IsEnum ? Enum.Parse(tipo, args[i + 2]) : Convert.ChangeType(args[i + 2], tipo, CultureInfo.InvariantCulture);
            }

            PSServiciosClient cliente = new PSServiciosClient();
            // Exceptions thrown by the operation arrive wrapped in TargetInvocationException.
            object respuesta = operacion.Invoke(cliente, arrArgumentos);
            cliente.Close();

            // For example, the bytes 72, 105, 0 print as "3 bytes: Hi.".
            if (respuesta is byte[] arrBytes)
            {
                // Los bytes que no son texto ASCII se ven como punto.
                Console.WriteLine(arrBytes.Length + " bytes: " + new string(Array.ConvertAll(arrBytes, bytCaracter => bytCaracter >= 32 && bytCaracter < 127 ? (char)bytCaracter : '.')));
            }
            else if (respuesta is DataTable dtbRespuesta)
            {
                // The table name is printed on its own line before the header row, so a caller can
                // tell which table came back.
                Console.WriteLine(dtbRespuesta.TableName);
                ImprimeTabla(dtbRespuesta);
            }
            else
            {
                // Any other result is printed with its ToString. A void operation returns null,
                // and Console.WriteLine prints an empty line for null.
                Console.WriteLine(respuesta);
            }
            return 0;
        }

        #endregion


        #region " 001 Impresión de Tickets "

        /// <summary>
        /// Ticket de la impresora del App.config: tipo 0 a la impresora (Impresora), tipo 1 al
        /// puerto Star (PuertoImpresora).
        /// </summary>
        private static CreaTicket NuevoTicket(string sTipo)
        {
            // Every call builds a new ticket object with the current configured printer, so no
            // print state is shared between commands.
            CreaTicket ticket = new CreaTicket();
            // Convert.ToInt32 accepts any integer text. Only 0 and 1 are described in the usage,
            // and non-numeric text throws FormatException.
            ticket.PortablePrinter = Convert.ToInt32(sTipo);
            ticket.impresora = sImpresora;
            ticket.PortName = sPuertoImpresora;
            return ticket;
        }


        private static int TicketVenta(string[] args)
        {
            CreaTicket ticket = NuevoTicket(args[1]);
            double dTotal = 0;
            int iArticulos = 0;

            // Logo guardado en la memoria de la impresora (FS p 1 0).
            ticket.Logo("1C+70+01+00");
            ticket.LineasAsterisco();
            ticket.TextoCentro("Sucursal " + clsCargoClientes.sCodSucu);
            ticket.TextoExtremos("Caja " + clsCargoClientes.iCajaCXC, DateTime.Now.ToString("dd/MM/yyyy"));
            ticket.TextoIzquierda("Atendio: " + clsCargoClientes.sUsuReg);
            ticket.LineasIgual();
            ticket.EncabezadoVenta();
            ticket.LineasGuion();
            // Articles are read in triples of name, quantity and price starting at args[3]. An
            // incomplete trailing triple is skipped. For example, "A 2 10.5 B 1 3" gives lines of
            // 21 and 3, a total of 24 and 3 articles.
            for (int i = 3; i + 2 < args.Length; i += 3)
            {
                // Quantity must be an integer, while price is parsed with invariant culture, so
                // "10.5" works and "10,5" throws.
                int iCantidad = Convert.ToInt32(args[i + 1]);
                double dPrecio = double.Parse(args[i + 2], CultureInfo.InvariantCulture);
                ticket.AgregaArticulo(args[i], iCantidad, dPrecio, iCantidad * dPrecio);
                dTotal += iCantidad * dPrecio;
                iArticulos += iCantidad;
            }
            ticket.LineasTotales();
            ticket.AgregaTotales("Total", dTotal);
            ticket.TextoDerecha(iArticulos + " articulos");
            // The barcode printed at the bottom is args[2], taken after all article lines.
            ticket.CodigoBarras(args[2]);
            ticket.CortaTicket();
            ticket.AbreCajon();
            return 0;
        }


        private static int TicketRecarga(string[] args)
        {
            // Arguments: company, folio, amount and message as text, then the company id, which
            // must be an integer.
            NuevoTicket(args[1]).ticketRecarga(args[2], args[3], args[4], args[5], Convert.ToInt32(args[6]));
            return 0;
        }


        private static int TicketDevolucion(string[] args)
        {
            NuevoTicket(args[1]).ticketDevolucion(args[2], args[3]);
            return 0;
        }


        private static int LogoTicket(string[] args)
        {
            CreaTicket ticket = NuevoTicket(args[1]);
            // Arguments follow the usage order: table args[2], logo field args[3], filter field
            // args[4], code args[5]. The library receives them in the order code, logo field,
            // table, filter field. The local variant is used only when a seventh argument names a
            // printer.
            if (args.Length > 6)
            {
                ticket.LogoTicketLocal(args[5], args[3], args[2], args[4], false, sCadenaMySQL, args[6]);
            }
            else
            {
                ticket.LogoTicket(args[5], args[3], args[2], args[4], false, sCadenaMySQL);
            }
            return 0;
        }


        private static int BloqueoImpresora(string[] args, bool bToma)
        {
            // Built directly rather than through NuevoTicket, because the printer name comes from
            // the command line instead of App.config.
            CreaTicket ticket = new CreaTicket();
            ticket.impresora = args[1];
            if (bToma)
            {
                ticket.ValidaImpresora(sCadenaMySQL);
            }
            else
            {
                ticket.LiberarImpresora(sCadenaMySQL);
            }
            // The lock state is read back from the main database after the change, and an empty
            // value is printed when no row matches the printer.
            Console.WriteLine("STS_AIM: " + DevuelveValor("SELECT STS_AIM FROM tblareasimpresion WHERE RUT_IMP=?", args[1]));
            return 0;
        }


        private static int QRImagen(string[] args)
        {
            CreaTicket ticket = new CreaTicket();
            // Without a second argument, the printer from App.config is used.
            ticket.impresora = args.Length > 2 ? args[2] : sImpresora;
            // Image.FromFile throws if the file is missing or is not a supported image, and Main
            // does not catch that.
            ticket.imagenLo = Image.FromFile(args[1]);
            ticket.Imprimir_QRCodeImagen();
            return 0;
        }

        #endregion


        #region " 008 Definición de Impuestos "

        /// <summary>
        /// Abre la consulta de definición de impuestos; su reporte graba páginas en la carpeta
        /// TEMP de la carpeta del programa.
        /// </summary>
        private static int DefinicionImpuestos()
        {
            // CreateDirectory does nothing if TEMP already exists, so it is safe to call on every
            // start before the window writes report pages.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "TEMP"));
            Application.Run(new FrmConsultas());
            return 0;
        }

        #endregion


        #region " 009 Modificadores "

        /// <summary>
        /// Imprime True o False; False sale con 1.
        /// </summary>
        private static int ImprimeResultado(bool bResultado)
        {
            // Prints the Boolean as "True" or "False".
            Console.WriteLine(bResultado);
            return bResultado ? 0 : 1;
        }


        /// <summary>
        /// Imprime los nombres de las columnas y un renglón por registro, separados por "|".
        /// </summary>
        private static int ImprimeTabla(DataTable dtbDatos)
        {
            // The header uses column names in column order, and each row joins ItemArray in the
            // same order. For example, columns Id and Nombre with one row print "Id|Nombre" then
            // "5|Queso". A DBNull value joins as an empty field, and an empty table prints only
            // the header.
            string[] arrCampos = new string[dtbDatos.Columns.Count];
            for (int iColumna = 0; iColumna < arrCampos.Length; iColumna++)
            {
                arrCampos[iColumna] = dtbDatos.Columns[iColumna].ColumnName;
            }
            Console.WriteLine(string.Join("|", arrCampos));
            foreach (DataRow drwRenglon in dtbDatos.Rows)
            {
                Console.WriteLine(string.Join("|", drwRenglon.ItemArray));
            }
            // Always 0, even when the table has no rows.
            return 0;
        }

        #endregion


        #region " 003 Apartados "

        private static int Apartados()
        {
            // The flag is set through the initializer, so it is in place before the window loads.
            Application.Run(new frmApartados { VentaSinExistencia = bVentaSinExistencia });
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
            // A new connection is taken for each lookup and closed after the scalar is read.
            // Values are bound in order to the "?" placeholders.
            DbConnection cnxBD = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            object resultado = Conexiones.DevuelveComando(cnxBD, sSentencia, arrValores).ExecuteScalar();
            cnxBD.Close();
            // ExecuteScalar gives null when there are no rows. DBNull.ToString is empty, so a null
            // column also prints as an empty string.
            return resultado == null ? "" : resultado.ToString();
        }


        /// <summary>
        /// Imprime el resultado, o el mensaje de error cuando no hubo resultado.
        /// </summary>
        private static int Imprime(string sResultado, string sMensajeError)
        {
            // An empty result is the failure signal: the message is printed instead and the exit
            // code is 1.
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
