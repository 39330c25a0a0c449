/*
 * Integration tests for folio numbering, cost layers and connection handling. Each test runs
 * against the shared database through the BaseDatos helper: it deletes and reseeds the tables it
 * reads, calls one static routine, then reads the stored values back as text. Decimals therefore
 * compare as strings with four places, such as "8.0000". The value 4 passed as the database
 * manager in every call is the number that Conexiones.DevuelveManejadorBaseDeDatos returns for a
 * DSN string. Because each test seeds its own tables, the tests do not rely on running in any
 * order.
 */
using System;
using System.Globalization;
using System.Threading;
using PS_Conexiones;
using PS_Costos;
using PS_Foliaciones;
using Xunit;

namespace Pruebas
{
    public class Parte007Pruebas
    {
        /// <summary>
        /// Module type used by all four folio calls in this class.
        /// </summary>
        private const Foliaciones.TipoDeFoliacion PuntoDeVenta = Foliaciones.TipoDeFoliacion.Modulo_PuntoDeVenta;

        public Parte007Pruebas()
        {
            // xUnit builds a new instance for each test, so this reset runs before every test. The
            // branch code SUC1 becomes the prefix of each general and concept folio, as in SUC1 +
            // CCLI + 000041.
            BaseDatos.Ejecuta("DELETE FROM tblParametrosGenerales", "INSERT INTO tblParametrosGenerales (COD_SUCU) VALUES ('SUC1')");
        }

        [Fact]
        public void FolioGeneralConsultaSinMoverYAvanzaElContador()
        {
            // One concept type whose counter is 000041, with no extra series and not exhausted.
            BaseDatos.Ejecuta("DELETE FROM tblTipoConcepto", "INSERT INTO tblTipoConcepto (COD_TIP, FOL_TIP, FOL_EXTRA, AGOTADO) VALUES ('CCLI', '000041', '', 0)");
            string sError = "";

            // With false the call only reads. It returns branch, code and the current counter, and
            // the next assertion shows the stored counter is unchanged.
            Assert.Equal("SUC1CCLI000041", Foliaciones.DevuelveFolioGeneral(BaseDatos.sCadena, 4, PuntoDeVenta, "CCLI", false, ref sError));
            Assert.Equal("000041", BaseDatos.Valor("SELECT FOL_TIP FROM tblTipoConcepto WHERE COD_TIP='CCLI'"));
            // With true the call returns the next number and writes it back. The six-digit zero
            // padding is kept: 000041 becomes 000042.
            Assert.Equal("SUC1CCLI000042", Foliaciones.DevuelveFolioGeneral(BaseDatos.sCadena, 4, PuntoDeVenta, "CCLI", true, ref sError));
            Assert.Equal("000042", BaseDatos.Valor("SELECT FOL_TIP FROM tblTipoConcepto WHERE COD_TIP='CCLI'"));
        }

        [Fact]
        public void FolioConceptoConsultaSinMoverYAvanzaElContador()
        {
            BaseDatos.Ejecuta("DELETE FROM tblConceptos", "INSERT INTO tblConceptos (COD_CON, FOL_CON, FOL_EXTRA, AGOTADO) VALUES ('CARG', 'A0099', '', 0)");
            string sError = "";

            // Alphanumeric counters keep their letter and width. A0099 read as is, then advanced
            // to A0100.
            Assert.Equal("SUC1CARGA0099", Foliaciones.DevuelveFolioConcepto(BaseDatos.sCadena, 4, PuntoDeVenta, "CARG", false, ref sError));
            Assert.Equal("A0099", BaseDatos.Valor("SELECT FOL_CON FROM tblConceptos WHERE COD_CON='CARG'"));
            Assert.Equal("SUC1CARGA0100", Foliaciones.DevuelveFolioConcepto(BaseDatos.sCadena, 4, PuntoDeVenta, "CARG", true, ref sError));
            Assert.Equal("A0100", BaseDatos.Valor("SELECT FOL_CON FROM tblConceptos WHERE COD_CON='CARG'"));
        }

        [Fact]
        public void FolioConceptoAgotadoPasaAlFolioExtraYSinExtraDaMensaje()
        {
            // CARG sits at A99 and has an extra series B001. FACT sits at 999 and has no extra
            // series.
            BaseDatos.Ejecuta("DELETE FROM tblConceptos",
                "INSERT INTO tblConceptos (COD_CON, FOL_CON, FOL_EXTRA, AGOTADO) VALUES ('CARG', 'A99', 'B001', 0), ('FACT', '999', '', 0)");
            string sError = "";

            // Advancing A99 would need a third digit, so the concept switches to its extra series,
            // which is returned as stored (B001) and not incremented.
            Assert.Equal("SUC1CARGB001", Foliaciones.DevuelveFolioConcepto(BaseDatos.sCadena, 4, PuntoDeVenta, "CARG", true, ref sError));
            // With no extra series the result is empty and the reason goes to sError, which the
            // test only checks by its opening words.
            Assert.Equal("", Foliaciones.DevuelveFolioConcepto(BaseDatos.sCadena, 4, PuntoDeVenta, "FACT", true, ref sError));
            Assert.StartsWith("Agotada serie de facturas", sError);
        }

        [Fact]
        public void FolioNotaDeVentaSinContadorDeEmpresaDaMensaje()
        {
            BaseDatos.Ejecuta("DELETE FROM tblEmpresa", "INSERT INTO tblEmpresa (COD_EMPRESA, FOLIO_NV) VALUES (1, '')");
            string sError = "";

            // Overload with two more arguments. The test expects company 1's empty FOLIO_NV to
            // make the NVEN concept return "" with an "Inválido folio" message.
            Assert.Equal("", Foliaciones.DevuelveFolioConcepto(BaseDatos.sCadena, 4, PuntoDeVenta, "NVEN", true, 2, false, ref sError));
            Assert.StartsWith("Inválido folio", sError);
        }

        [Fact]
        public void FolioRutaConsultaSinMoverYAvanzaElFolioDelTipo()
        {
            // Positional insert, so the values follow the table's column order. The later SELECT
            // shows that the second, third and fourth columns are FOL_VTA, FOL_PED and FOL_PAG.
            BaseDatos.Ejecuta("DELETE FROM tblRutas", "INSERT INTO tblRutas VALUES ('R1', 'V009', 'P001', 'G001', 'D001', 'C001')");

            Assert.Equal("V009", Foliaciones.FolioRuta(BaseDatos.sCadena, 4, Foliaciones.TipoDeFolioRutas.Venta, "R1", false));
            // Advancing the order folio returns and stores P002. The concatenated read-back shows
            // the sale and payment folios did not move.
            Assert.Equal("P002", Foliaciones.FolioRuta(BaseDatos.sCadena, 4, Foliaciones.TipoDeFolioRutas.Pedido, "R1", true));
            Assert.Equal("V009 P002 G001", BaseDatos.Valor("SELECT CONCAT_WS(' ', FOL_VTA, FOL_PED, FOL_PAG) FROM tblRutas"));
            // An unknown route yields an empty string, not an exception.
            Assert.Equal("", Foliaciones.FolioRuta(BaseDatos.sCadena, 4, Foliaciones.TipoDeFolioRutas.Venta, "R9", true));
        }

        /// <summary>
        /// Two entry layers (EALM) of 10 units, at 5 and at 8, and one exit (SALM) of 12 units with
        /// reference S1. All rows are for ART1 in warehouse A1 with equivalence 1.
        /// </summary>
        private static void CapasDeCosto()
        {
            BaseDatos.Ejecuta("DELETE FROM tblCostos", "DELETE FROM tblAdicionalCapas", "DELETE FROM tblGralAlmacen",
                "INSERT INTO tblCostos (NUM_MOV, COD1_ART, TIP_MOV, COD_ALM, EXI_ART, COS_UNI, EQV_UND, REF_MOV, FEC_MOV) VALUES " +
                "(1, 'ART1', 'EALM', 'A1', 10, 5, 1, 'E1', '2026-01-01'), (2, 'ART1', 'EALM', 'A1', 10, 8, 1, 'E2', '2026-01-02'), " +
                "(3, 'ART1', 'SALM', 'A1', 12, 0, 1, 'S1', '2026-01-03')");
        }

        [Fact]
        public void CosteoSalidaPromedioConsumeLasCapasEnOrden()
        {
            CapasDeCosto();
            decimal cCosto = 0;

            // The exit consumes the oldest layer first: 10 × 5 = 50, plus 2 × 8 = 16, giving 66.
            Costos.CosteoSalidaPromedio(BaseDatos.sCadena, 4, "A1", "S1", "ART1", ref cCosto);

            Assert.Equal(66m, cCosto);
            // The emptied layer 1 and the applied exit row 3 are both deleted. Layer 2 keeps 10 −
            // 2 = 8, and tblAdicionalCapas records the 2 units taken from entry 2.
            Assert.Equal("", BaseDatos.Valor("SELECT NUM_MOV FROM tblCostos WHERE NUM_MOV IN (1, 3)"));
            Assert.Equal("8.0000", BaseDatos.Valor("SELECT EXI_ART FROM tblCostos WHERE NUM_MOV=2"));
            Assert.Equal("2.0000", BaseDatos.Valor("SELECT CAN_SAL FROM tblAdicionalCapas WHERE NUM_ENT=2"));
        }

        [Fact]
        public void CosteoSalidaDeVariosRenglonesConComaDecimalYEquivalenciaCero()
        {
            // Saved so the finally block can put the thread culture back for later tests.
            CultureInfo culturaAnterior = Thread.CurrentThread.CurrentCulture;
            // The entry has equivalence 0, and two exit rows of 2.5 and 3 share reference S1.
            BaseDatos.Ejecuta("DELETE FROM tblCostos", "DELETE FROM tblAdicionalCapas", "DELETE FROM tblGralAlmacen",
                "INSERT INTO tblCostos (NUM_MOV, COD1_ART, TIP_MOV, COD_ALM, EXI_ART, COS_UNI, EQV_UND, REF_MOV, FEC_MOV) VALUES " +
                "(1, 'ART1', 'EALM', 'A1', 10, 5, 0, 'E1', '2026-01-01'), (3, 'ART1', 'SALM', 'A1', 2.5, 0, 1, 'S1', '2026-01-03'), " +
                "(4, 'ART1', 'SALM', 'A1', 3, 0, 1, 'S1', '2026-01-03')");
            decimal cCosto = 0;

            // de-DE uses a comma as decimal separator, so this checks that the fractional quantity
            // 2.5 is still read correctly.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Costos.CosteoSalidaPromedio(BaseDatos.sCadena, 4, "A1", "S1", "ART1", ref cCosto);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culturaAnterior;
            }

            // Both exit rows are costed against entry 1 at 5: (2.5 + 3) × 5 = 27.5. The
            // equivalence 0 does not zero the cost.
            Assert.Equal(27.5m, cCosto);
            // Only entry 1 remains, with 10 − 5.5 = 4.5. Both exit rows were removed.
            Assert.Equal("1:4.5000", BaseDatos.Valor("SELECT GROUP_CONCAT(NUM_MOV, ':', EXI_ART) FROM tblCostos"));
            // One capa row per exit row, both against entry 1.
            Assert.Equal("1:2.5000 1:3.0000", BaseDatos.Valor("SELECT GROUP_CONCAT(NUM_ENT, ':', CAN_SAL ORDER BY CAN_SAL SEPARATOR ' ') FROM tblAdicionalCapas"));
        }

        [Fact]
        public void AplicarSalidasDescuentaDeLasEntradasYRegistraLaCapa()
        {
            CapasDeCosto();
            // Gives S1 a header row, whose date ends up in FEC_SAL.
            BaseDatos.Ejecuta("INSERT INTO tblGralAlmacen (REF_MOV, FEC_MOV) VALUES ('S1', '2026-01-03')");

            // Applies every pending exit of ART1 in A1, with the same layer consumption as the
            // costing test. Each capa row also stores the layer's unit cost (5) as COS_REF.
            Costos.AplicarSalidas(BaseDatos.sCadena, 4, "ART1", "A1", false);

            Assert.Equal("", BaseDatos.Valor("SELECT NUM_MOV FROM tblCostos WHERE NUM_MOV IN (1, 3)"));
            Assert.Equal("8.0000", BaseDatos.Valor("SELECT EXI_ART FROM tblCostos WHERE NUM_MOV=2"));
            Assert.Equal("10.0000|5.0000|2026-01-03", BaseDatos.Valor("SELECT CONCAT(CAN_SAL, '|', COS_REF, '|', FEC_SAL) FROM tblAdicionalCapas WHERE NUM_ENT=1"));
            Assert.Equal("2.0000", BaseDatos.Valor("SELECT CAN_SAL FROM tblAdicionalCapas WHERE NUM_ENT=2"));
        }

        [Fact]
        public void CalcularCostoPromedioActualizaUnidadesYPromedio()
        {
            CapasDeCosto();
            BaseDatos.Ejecuta("DELETE FROM tblUndCosPreArt", "DELETE FROM tblPromedios",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND) VALUES ('ART1', 'PZA', 1), ('ART1', 'CAJ', 12)");

            // Average of the entry layers only: (10 × 5 + 10 × 8) / 20 = 6.5. CAJ gets 6.5 × 12 =
            // 78, and the average is stored under the given date.
            Costos.CalcularCostoPromedio(BaseDatos.sCadena, 4, "ART1", new DateTime(2026, 2, 1));

            Assert.Equal("6.5000", BaseDatos.Valor("SELECT COS_PRO FROM tblUndCosPreArt WHERE COD_UND='PZA'"));
            Assert.Equal("78.0000", BaseDatos.Valor("SELECT COS_PRO FROM tblUndCosPreArt WHERE COD_UND='CAJ'"));
            Assert.Equal("6.5000", BaseDatos.Valor("SELECT COS_PROM FROM tblPromedios WHERE COD1_ART='ART1' AND FEC_PROM='2026-02-01'"));
        }

        [Theory]
        [InlineData(6, 30, "5.0000", "60.0000")]
        [InlineData(0, 2.5, "2.5000", "30.0000")]
        public void ActualizarCostosOtrasUnidadesPorEquivalencia(int iEquivalenciaMed, double dCostoMed, string sCostoPza, string sCostoCaj)
        {
            BaseDatos.Ejecuta("DELETE FROM tblUndCosPreArt",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND) VALUES ('ART1', 'PZA', 1), ('ART1', 'CAJ', 12), ('ART1', 'MED', " + iEquivalenciaMed + ")");

            // The cost for MED is turned into a cost per base unit and multiplied by each unit's
            // EQV_UND. With equivalence 6: 30 / 6 = 5, so CAJ is 5 × 12 = 60. With equivalence 0
            // the cost 2.5 is used as is, so CAJ is 30. MED's own COS_UCO stays 0.
            Costos.ActualizarCostosOtrasUnidades(BaseDatos.sCadena, 4, "ART1", "MED", (decimal)dCostoMed);

            Assert.Equal(sCostoPza, BaseDatos.Valor("SELECT COS_UCO FROM tblUndCosPreArt WHERE COD_UND='PZA'"));
            Assert.Equal(sCostoCaj, BaseDatos.Valor("SELECT COS_UCO FROM tblUndCosPreArt WHERE COD_UND='CAJ'"));
            Assert.Equal("0.0000", BaseDatos.Valor("SELECT COS_UCO FROM tblUndCosPreArt WHERE COD_UND='MED'"));
        }

        [Fact]
        public void ConexionDetectaElMotorYUnaConexionFallidaDaNullConMensaje()
        {
            // The engine is chosen from the string's form: a Jet OLEDB provider gives 2, a DSN
            // gives 4, and Server/Database gives 3.
            Assert.Equal(2, Conexiones.DevuelveManejadorBaseDeDatos("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=x.mdb"));
            Assert.Equal(4, Conexiones.DevuelveManejadorBaseDeDatos("DSN=PuntoVenta"));
            Assert.Equal(3, Conexiones.DevuelveManejadorBaseDeDatos("Server=x;Database=y"));
            Assert.NotNull(Conexiones.Conexion(BaseDatos.sCadena));
            // Port 1 on loopback with a one-second timeout cannot connect, so Conexion returns
            // null. The next assertion shows the string is still stored as the global one.
            Assert.Null(Conexiones.Conexion("Server=127.0.0.1,1;Database=puntoventa;Connect Timeout=1", 3));
            Assert.Equal("Server=127.0.0.1,1;Database=puntoventa;Connect Timeout=1", Conexiones.sCadenaDeConexionGlobal);

            // Cleared so the check below sees only the message left by this failed DSN call.
            Conexiones.sMensajeDeError = "";
            Assert.Null(Conexiones.Conexion("DSN=NoExiste"));
            Assert.NotEqual("", Conexiones.sMensajeDeError);
        }
    }
}
