/*
 * These tests drive CreaTicket and check the exact bytes it sends to each printer. Both output
 * paths, RawPrinterHelper and the StarIO factory, are pointed at one temporary folder, where each
 * port or printer name becomes a file. The constructor empties that folder and sets the es-MX
 * culture, so amounts such as $12.50 do not depend on the machine; Dispose restores the earlier
 * culture. The tests that need the database use BaseDatos through the DSN, and CreaTicket gets a
 * MySQL string built from the same server's port.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PSImprime6;
using Xunit;

namespace Pruebas
{
    public class Parte001Pruebas : IDisposable
    {
        private static readonly string sCarpeta = Path.Combine(Path.GetTempPath(), "Parte001Impresiones");
        private readonly CultureInfo culturaAnterior = CultureInfo.CurrentCulture;

        public Parte001Pruebas()
        {
            // Output is appended to the port file, so a file left by an earlier test would end up
            // in front of this test's bytes.
            if (Directory.Exists(sCarpeta))
            {
                Directory.Delete(sCarpeta, true);
            }
            RawPrinterHelper.sCarpetaImpresion = sCarpeta;
            StarMicronics.StarIO.Factory.sCarpetaImpresion = sCarpeta;
            CultureInfo.CurrentCulture = new CultureInfo("es-MX");
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culturaAnterior;
        }

        /// <summary>
        /// Cadena de MySQL al servidor del DSN (el puerto del archivo de ODBCINI).
        /// </summary>
        private static string CadenaMySQL()
        {
            // This takes the first line of the ODBCINI file that starts with PORT and keeps the
            // text after '='. For example, "PORT = 3307" gives "3307". First throws if no such
            // line exists.
            string sPuerto = File.ReadAllLines(Environment.GetEnvironmentVariable("ODBCINI"))
                .First(sLinea => sLinea.StartsWith("PORT")).Split('=')[1].Trim();
            return "server=127.0.0.1;port=" + sPuerto + ";database=puntoventa;uid=ps;pwd=ps";
        }

        private static CreaTicket Ticket(int iTipo)
        {
            // The file that gets written depends on the type. Type 0 writes to the file named by
            // impresora (TM-T88IV) and type 1 to the one named by PortName (TSP100), as the
            // expected file names in the tests show.
            return new CreaTicket { PortablePrinter = iTipo, impresora = "TM-T88IV", PortName = "TSP100" };
        }

        private static string Impreso(string sArchivo)
        {
            // Code page 28591 maps each byte to the char with the same value, so command bytes
            // above 0x7F compare one to one with the \x escapes in the expected strings.
            return Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(Path.Combine(sCarpeta, sArchivo)));
        }

        /// <summary>
        /// Both cases make the same calls. Type 0 lays the text out in 40 columns ("Articulo"
        /// padded to 16) and type 1 in 32. After the text lines come the bytes written by
        /// CodigoBarras, CortaTicket and AbreCajon, in that order.
        /// </summary>
        [Theory]
        [InlineData(0, "TM-T88IV", "Articulo        Can    P.Unit    Importe\n" +
            "Refresco          2    $12.50     $25.00\n" +
            "                             -----------\n" +
            "Total                             $25.00\n" +
            "                Gracias\n" +
            "Caja 1                        13/12/2026\n" +
            "                             2 articulos\n" +
            "\x1dh#\x1dH\x02\x1dkH\x12" + "ABC123\0\x1b" + "d\x05\x1bm\x1bp\0\x0f\x96")]
        [InlineData(1, "TSP100", "Articulo    Can  P.Unit  Importe\n" +
            "Refresco  2    $12.50     $25.00\n" +
            "                         -------\n" +
            "Total                     $25.00\n" +
            "            Gracias\n" +
            "Caja 1                13/12/2026\n" +
            "                     2 articulos\n" +
            "\x1b" + "b6211ABC123\x1e\n\n\n\x1b" + "d\0\x04\x1c\0")]
        public void TicketDeVentaEscribeLasLineasYLosComandosDeCadaImpresora(int iTipo, string sArchivo, string sEsperado)
        {
            CreaTicket ticket = Ticket(iTipo);

            ticket.EncabezadoVenta();
            ticket.AgregaArticulo("Refresco", 2, 12.5, 25);
            ticket.LineasTotales();
            ticket.AgregaTotales("Total", 25);
            ticket.TextoCentro("Gracias");
            ticket.TextoExtremos("Caja 1", "13/12/2026");
            ticket.TextoDerecha("2 articulos");
            ticket.CodigoBarras("ABC123");
            ticket.CortaTicket();
            ticket.AbreCajon();

            Assert.Equal(sEsperado, Impreso(sArchivo));
        }

        [Fact]
        public void ArticuloFueraDeRangoAvisaEImprimeElError()
        {
            // A quantity of 1000 makes AgregaArticulo open a window that would block the test. The
            // Forms timer ticks on this thread's message loop while that window runs it, and it
            // closes every open form.
            System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 200 };
            reloj.Tick += (sender, e) => { foreach (Form ventana in Application.OpenForms.Cast<Form>().ToArray()) ventana.Close(); };
            reloj.Start();

            Ticket(0).AgregaArticulo("Refresco", 1000, 12.5, 12500);
            reloj.Stop();

            Assert.Equal("Error, valor fuera de rango\n", Impreso("TM-T88IV"));
        }

        /// <summary>
        /// Company 1 with 20 gives 20 days. Company 5 with 600 gives 60 days plus its notice.
        /// Company 1 with 25 prints no validity line, only the trailing command.
        /// </summary>
        [Theory]
        [InlineData(1, "20", "Vigencia del tiempo abonado: 20 Dias\n\x1b", 0)]
        [InlineData(5, "600", "Vigencia del tiempo abonado: 60 Dias\nPARA ACLARACIONES MARCA SIN COSTO *MAS O\n" +
            " AL 01800-200-9333 DF 1018-3333 PARA CON\nSULTA SALDO MARCA: *SALDO\n\x1b", 0)]
        [InlineData(1, "20", "Vigencia del tiempo abonado: 20 Dias\n\x1b", 6)]
        [InlineData(1, "25", "\x1b", 1)]
        public void TicketRecargaPoneLaVigenciaYElAvisoDeLaCompania(int iEmpresa, string sImporte, string sFinal, int iEmpresaAnterior)
        {
            CreaTicket ticket = Ticket(0);
            if (iEmpresaAnterior > 0)
            {
                // Una ficha anterior en la misma instancia no deja su aviso ni su vigencia en esta.
                ticket.ticketRecarga("Otra", "F0000", "20", "Aprobada", iEmpresaAnterior);
                File.Delete(Path.Combine(sCarpeta, "TM-T88IV"));
            }
            ticket.ticketRecarga("Telefonia", "F0001", sImporte, "Aprobada", iEmpresa);

            Assert.Equal("              Tiempo Aire\nEmpresa: Telefonia\nFolio: F0001\nImporte: " + sImporte +
                "\nFecha: " + DateTime.Now.ToString("dd/MM/yyyy") + "\nMensaje: Aprobada\n" + sFinal + "d\x05\x1bm", Impreso("TM-T88IV"));
        }

        [Fact]
        public void TicketDevolucionAvisaQueNoSeRealizoLaRecarga()
        {
            Ticket(1).ticketDevolucion("Telefonia", "50");

            Assert.Equal("          Tiempo Aire\nEmpresa: Telefonia\nImporte: 50\nFecha: " + DateTime.Now.ToString("dd/MM/yyyy") +
                "\nMensaje: No se realizo la recarga\n\n\n\n\x1b" + "d\0", Impreso("TSP100"));
        }

        [Fact]
        public void LogoTicketImprimeLaImagenDelRenglonComoImagenDeBits()
        {
            Bitmap imagen = new Bitmap(48, 24);
            using (Graphics gfx = Graphics.FromImage(imagen))
            {
                gfx.Clear(Color.White);
                gfx.FillRectangle(Brushes.Black, 0, 0, 24, 24);
            }
            MemoryStream flujo = new MemoryStream();
            imagen.Save(flujo, ImageFormat.Png);
            // The logo is stored as a base64 PNG under code SUC1, and LogoTicket reads it back
            // through the direct MySQL string.
            BaseDatos.Ejecuta("DELETE FROM tblLogosTicket",
                "INSERT INTO tblLogosTicket (COD_LOG, IMG_LOG) VALUES ('SUC1', '" + Convert.ToBase64String(flujo.ToArray()) + "')");

            Ticket(0).LogoTicket("SUC1", "IMG_LOG", "tblLogosTicket", "COD_LOG", false, CadenaMySQL());

            // 48x24 escalada a 240x120: cinco franjas de 24 puntos, la mitad izquierda negra.
            string sFranja = "\x1b*\x21\xf0\0" + new string('\xff', 360) + new string('\0', 360) + "\n";
            // Each stripe has 240 columns of 3 bytes (24 dots), which is 720 bytes. The first 120
            // columns (360 bytes) are set and the rest are clear. Five stripes cover the 120
            // scaled rows.
            Assert.Equal("\x1b@\x1b" + "3\x18" + string.Concat(Enumerable.Repeat(sFranja, 5)) + "\x1b" + "3\x1e\n \n", Impreso("TM-T88IV"));
        }

        [Fact]
        public void ValidaImpresoraEsperaElBloqueoYLiberarImpresoraLoQuita()
        {
            // STS_AIM 1 marks the printer as taken. ValidaImpresora runs on its own thread because
            // it waits for as long as that mark is there.
            BaseDatos.Ejecuta("DELETE FROM tblareasimpresion", "INSERT INTO tblareasimpresion (RUT_IMP, STS_AIM) VALUES ('TM-T88IV', 1)");
            CreaTicket ticket = Ticket(0);

            Thread hilo = new Thread(() => ticket.ValidaImpresora(CadenaMySQL()));
            hilo.Start();
            // The wait is still going after half a second, so the call did not return while the
            // printer was marked.
            Assert.False(hilo.Join(500));
            ticket.LiberarImpresora(CadenaMySQL());
            Assert.True(hilo.Join(10000));
            // After the release, ValidaImpresora marks the printer again for itself, so the value
            // is back to 1. Only the second LiberarImpresora leaves it at 0.
            Assert.Equal("1", BaseDatos.Valor("SELECT STS_AIM FROM tblareasimpresion WHERE RUT_IMP='TM-T88IV'"));

            ticket.LiberarImpresora(CadenaMySQL());
            Assert.Equal("0", BaseDatos.Valor("SELECT STS_AIM FROM tblareasimpresion WHERE RUT_IMP='TM-T88IV'"));
        }
    }
}
