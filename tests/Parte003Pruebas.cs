/*
 * Drives the layaway screen frmApartados against a seeded database. The constructor sets the
 * Apartado statics, writes Delfin.ini, seeds taxes, prices, clients, stock and users, and shows
 * the form. Most tests add rows through the code box's Enter handler, then press row buttons or
 * call private handlers by reflection, and check grid cells and totals. Windows the form opens are
 * answered by a WinForms timer, which pops the next queued action or closes the window when the
 * queue is empty. lstVentanas records each title in order, so tests can assert which dialogs
 * appeared.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EllaZo;
using PS_Conexiones;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Pantalla de apartados: se abre la ventana y se manejan sus controles; las ventanas que abre
    /// (contraseña, importe, unidades, mensajes) las contesta un timer con las acciones en fila.
    /// </summary>
    public class Parte003Pruebas : IDisposable
    {
        /// <summary>
        /// Built by the field initializer, before the constructor sets the Apartado statics and
        /// seeds the tables; the constructor calls Show only after that setup.
        /// </summary>
        private readonly frmApartados frm = new frmApartados();
        /// <summary>
        /// Answers for the windows the next action will open, consumed one per window in the order
        /// the windows appear.
        /// </summary>
        private readonly Queue<Action<Form>> colRespuestas = new Queue<Action<Form>>();
        /// <summary>
        /// Title of every window the timer handled, in order, including those closed by default.
        /// </summary>
        private readonly List<string> lstVentanas = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it still fires while a handler is blocked
        /// inside a modal dialog's message loop; that is what lets it answer dialogs opened by
        /// PerformClick.
        /// </summary>
        private readonly Timer tmrRespuestas = new Timer { Interval = 100 };

        public Parte003Pruebas()
        {
            Apartado.sCadenaConexion = BaseDatos.sCadena;
            Apartado.bytManejadorBD = 4;
            Apartado.sCodUsuario = "CAJERO";
            Apartado.sAlmacenMercancia = "ALM1";
            // Delfin writes into this folder, so the path is set and the directory created before
            // the Delfin(0) call below.
            Apartado.sRutaApp = Path.Combine(Path.GetTempPath(), "Parte003Pruebas");
            Directory.CreateDirectory(Apartado.sRutaApp);
            // With 0, the price button goes straight to its price window, as the price test shows;
            // Delfin(1) brings in a user and password step first.
            Delfin(0);
            // Seed values behind the expected numbers: tax 1 is 16 %, tax 2 is 8 % and gravable.
            // A1 costs 50 a piece. In list 1 it is 100 a piece or 1100 for a 12-piece box; in list
            // 2 it is 90. C1 uses list 1 and C2 list 2, and A1 has 10 in stock in ALM1.
            BaseDatos.Ejecuta("DELETE FROM tblImpuestos", "INSERT INTO tblImpuestos (COD_IMP, POR_IMP, INTEGRA_IMP, GRAVABLE) VALUES (0, 0, 0, 0), (1, 16, 0, 0), (2, 8, 0, 1)",
                "DELETE FROM tblMonedas", "INSERT INTO tblMonedas VALUES (1, 1)",
                "DELETE FROM tblCatArticulos", "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP, IMP2_ART) VALUES ('A1', 'Cuaderno', 1, 0), ('A2', 'Refresco', 2, 1)",
                "DELETE FROM tblUndCosPreArt", "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, COS_PRO) VALUES ('A1', 'PZA', 1, 50), ('A1', 'CAJ', 12, 600), ('A2', 'PZA', 1, 10)",
                "DELETE FROM tblPrecios", "INSERT INTO tblPrecios VALUES (1, 'A1', 'PZA', 100), (1, 'A1', 'CAJ', 1100), (1, 'A2', 'PZA', 20), (2, 'A1', 'PZA', 90)",
                "DELETE FROM tblCatClientes", "INSERT INTO tblCatClientes (COD_CLI, NOM_CLI, COD_LISTA) VALUES ('C1', 'Juan', 1), ('C2', 'Ana', 2)",
                "DELETE FROM tblExiPorAlmacen", "INSERT INTO tblExiPorAlmacen VALUES ('A1', 'ALM1', 10), ('A2', 'ALM1', 50)",
                "DELETE FROM tblUsuarios", "INSERT INTO tblUsuarios VALUES ('CAJERO', 'caja', 0, 0), ('SUPER', '1234', 1, 1)");
            tmrRespuestas.Tick += Contesta;
            tmrRespuestas.Start();
            frm.Show();
            // Each test starts with client C1, so list 1 prices apply unless the test types
            // another code.
            Texto("txtClaveC").Text = "C1";
        }

        public void Dispose()
        {
            // Stopping the timer before the form is disposed keeps it from answering windows
            // during teardown.
            tmrRespuestas.Dispose();
            frm.Dispose();
        }

        private static void Delfin(int iCambioDePrecio)
        {
            // Only CAMBIO_DE_PRECIO varies between calls; DESCUENTO stays 0 and VALIDA_PCIO stays
            // 1.
            File.WriteAllText(Path.Combine(Apartado.sRutaApp, "Delfin.ini"), "[AUTORIZACION]\nCAMBIO_DE_PRECIO=" + iCambioDePrecio + "\nDESCUENTO=0\nVALIDA_PCIO=1\n");
        }

        /// <summary>
        /// Contesta la ventana de arriba (que no sea la de apartados) con la siguiente respuesta,
        /// fuera del Tick para que el timer siga contestando los mensajes que abra la respuesta; sin
        /// respuestas en fila la cierra, para que una prueba que falla no se quede esperando.
        /// </summary>
        private void Contesta(object sender, EventArgs e)
        {
            // Application.OpenForms is in opening order, so LastOrDefault picks the innermost
            // visible window when one dialog opened another.
            Form ventana = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != frm && f.Visible);
            if (ventana != null)
            {
                Action<Form> respuesta = colRespuestas.Count > 0 ? colRespuestas.Dequeue() : Cierra;
                // The title is recorded before the answer runs, so lstVentanas keeps the order in
                // which windows appeared even when an answer opens another window.
                lstVentanas.Add(ventana.Text);
                ventana.BeginInvoke((Action)(() => respuesta(ventana)));
            }
        }

        /// <summary>
        /// Builds an answer that fills txtCampo0, txtCampo1 and so on with the values in order and
        /// then clicks btnAceptar; Captura("SUPER", "1234") sets txtCampo0 to SUPER and txtCampo1
        /// to 1234.
        /// </summary>
        private static Action<Form> Captura(params string[] arrValores)
        {
            return ventana =>
            {
                for (int i = 0; i < arrValores.Length; i++)
                {
                    ventana.Controls["txtCampo" + i].Text = arrValores[i];
                }
                ((Button)ventana.Controls["btnAceptar"]).PerformClick();
            };
        }

        private static readonly Action<Form> Cierra = ventana => ventana.Close();

        /// <summary>
        /// Looks the control up by Name among the form's direct Controls; a name not found there
        /// gives null, and so does the cast.
        /// </summary>
        private TextBox Texto(string sNombre)
        {
            return (TextBox)frm.Controls[sNombre];
        }

        private DataGridViewRow Renglon(int iRenglon)
        {
            return ((DataGridView)frm.Controls["dgvArticulos"]).Rows[iRenglon];
        }

        private string Totales()
        {
            return Texto("txtSubT").Text + " " + Texto("txtImp").Text + " " + Texto("txtTotal").Text;
        }

        private void Invoca(string sMetodo, params object[] arrArgumentos)
        {
            // Calls a private instance method by name; if the name no longer matches, GetMethod
            // returns null and the test fails with a NullReferenceException.
            typeof(frmApartados).GetMethod(sMetodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, arrArgumentos);
        }

        private void Agrega(string sCodigo, string sCantidad)
        {
            // The quantity is typed before the code because the Enter on the code box is what adds
            // the row, using the quantity already in txtCantidad.
            Texto("txtCantidad").Text = sCantidad;
            Texto("txtCodigo").Text = sCodigo;
            Invoca("txtCodigo_KeyDown", Texto("txtCodigo"), new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// Selects the row through its first cell so the button acts on it. The answers are queued
        /// before the click because PerformClick does not return until the dialogs it opens are
        /// closed.
        /// </summary>
        private void Pulsa(string sBoton, int iRenglon, params Action<Form>[] arrRespuestas)
        {
            ((DataGridView)frm.Controls["dgvArticulos"]).CurrentCell = Renglon(iRenglon).Cells[0];
            foreach (Action<Form> respuesta in arrRespuestas)
            {
                colRespuestas.Enqueue(respuesta);
            }
            ((Button)frm.Controls[sBoton]).PerformClick();
        }

        [Fact]
        public void AgregarArticuloLoTasaConLaListaDelClienteYSusImpuestos()
        {
            Texto("txtClaveC").Text = "C2";
            // An unknown code adds no row, which is why A1 is asserted in row 0.
            Agrega("NOEXISTE", "1");
            Agrega("A1", "2");
            Agrega("A2", "1");

            // C2 prices from list 2: A1 is 90 net, 104.40 with 16 %, and 208.80 for two. A2 has no
            // list 2 price and shows list 1's 20. Its 8 % tax gives 1.60, and being gravable the
            // 16 % is taken on 21.60, giving 3.456, so the row shows 25.056. Subtotal is 180 + 20
            // = 200, tax is 28.80 + 5.056 = 33.86, total 233.86.
            Assert.Equal("Cuaderno|2|104.4000|PZA|208.80", string.Join("|", Renglon(0).Cells.Cast<DataGridViewCell>().Take(5).Select(c => c.Value)));
            Assert.Equal("Refresco|25.0560|20.0000|8.0000|16.0000|1.6000|3.4560|True", string.Join("|", new[] { "C1", "c3", "PCIO_VEN", "IMP1_ART", "IMP2_ART", "IMP1_REG", "IMP2_REG", "Gravable" }.Select(c => Renglon(1).Cells[c].Value)));
            Assert.Equal("200.00 33.86 233.86", Totales());
            Assert.Equal("", Texto("txtCodigo").Text);
        }

        [Fact]
        public void ElImpuestoEnImporteSeQuitaPorCadaUnidadDelRenglon()
        {
            // 235 + 1.50 de impuesto en importe + 16 % de 235 = 274.10 la pieza; dos piezas:
            // subtotal 2 × 236.50 = 473.00, impuesto 2 × 37.60 = 75.20, total 548.20.
            BaseDatos.Ejecuta("INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, COD_IMP) VALUES ('A3', 'Cigarros', 1)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, IMPTO_IMP) VALUES ('A3', 'PZA', 1.5)", "INSERT INTO tblPrecios VALUES (1, 'A3', 'PZA', 235)");
            Agrega("A3", "2");
            Assert.Equal("473.00 75.20 548.20", Totales());
        }

        [Fact]
        public void CambiarPrecioPideDescuentoPermitidoYConClaveLoPideAlSupervisor()
        {
            Agrega("A1", "2");
            Agrega("A2", "1");

            // With CAMBIO_DE_PRECIO=0, the price window takes 104.40 and then a Descuentos window
            // comes up. Closing it leaves the list 1 price, 100 plus 16 % = 116.
            Pulsa("btnCambiarPrecio", 0, Captura("104.40"), Cierra);
            Assert.Equal(new[] { "Cambio de precio", "Descuentos" }, lstVentanas);
            Assert.Equal("116.0000", Renglon(0).Cells["c3"].Value);

            Delfin(1);
            // With the flag at 1, credentials come first. SUPER with 999 does not match the seeded
            // 1234, so the window that follows is closed. SUPER with 1234 passes, and then 104.40
            // is entered. Since 104.40 / 1.16 = 90 net, the row tax is 2 × 14.40 = 28.80 and the
            // totals equal the list 2 case.
            Pulsa("btnCambiarPrecio", 0, Captura("SUPER", "999"), Cierra, Captura("SUPER", "1234"), Captura("104.40"));
            Assert.Equal("104.4000|208.80|90.0000|28.8000", string.Join("|", new[] { "c3", "c5", "PCIO_VEN", "IMP1_REG" }.Select(c => Renglon(0).Cells[c].Value)));
            Assert.Equal("200.00 33.86 233.86", Totales());
        }

        [Fact]
        public void DescuentoRevisaElCostoYNoSeHaceDosVecesEnUnRenglon()
        {
            BaseDatos.Ejecuta("UPDATE tblUsuarios SET PER_DES=1 WHERE COD_USU='CAJERO'");
            Agrega("A1", "2");
            Agrega("A2", "1");

            // 60 % off 100 would leave 40, under A1's piece cost of 50. The second window of that
            // attempt is closed and the price stays 116.
            Pulsa("btnDescuento", 0, Captura("60"), Cierra);
            Assert.Equal("116.0000", Renglon(0).Cells["c3"].Value);

            // 25 % leaves 75 net, 87 with tax and 174 for two, and marks the row header D. Totals
            // become 150 + 20 = 170, tax 24 + 5.056 = 29.06, total 199.06.
            Pulsa("btnDescuento", 0, Captura("25"));
            Assert.Equal("87.0000|174.00|75.0000|D", string.Join("|", new[] { "c3", "c5", "PCIO_VEN" }.Select(c => Renglon(0).Cells[c].Value)) + "|" + Renglon(0).HeaderCell.Value);
            Assert.Equal("170.00 29.06 199.06", Totales());

            Agrega("NOEXISTE", "1");
            Assert.Equal("D", Renglon(0).HeaderCell.Value);
            // A second discount on a row marked D opens no discount window: only two Descuento
            // titles end up in the log, and the price stays 87.
            Pulsa("btnDescuento", 0, Cierra);
            Assert.Equal(new[] { "Descuento", "Punto de Venta", "Descuento", "Punto de Venta" }, lstVentanas);
            Assert.Equal("87.0000", Renglon(0).Cells["c3"].Value);
        }

        [Fact]
        public void CambiarUnidadRevisaLaExistenciaYTasaDeNuevoLosRenglones()
        {
            Agrega("A1", "2");
            Agrega("A2", "1");
            // Answers the units window by selecting the row whose first cell is CAJ and accepting.
            Action<Form> EligeCaja = ventana =>
            {
                DataGridView dgvUnidades = (DataGridView)ventana.Controls["dgvUnidades"];
                dgvUnidades.CurrentCell = dgvUnidades.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "CAJ").Cells[0];
                ((Button)ventana.Controls["btnAceptar"]).PerformClick();
            };
            colRespuestas.Enqueue(EligeCaja);
            colRespuestas.Enqueue(Cierra);
            // The handler is called for column 3 of row 0 with a null sender. Two boxes need 24
            // pieces and A1 has 10, so an Apartado window follows; it is closed and the unit stays
            // PZA.
            Invoca("dgvArticulos_CellDoubleClick", null, new DataGridViewCellEventArgs(3, 0));
            Assert.Equal(new[] { "Unidades", "Apartado" }, lstVentanas);
            Assert.Equal("PZA", Renglon(0).Cells["c4"].Value);

            BaseDatos.Ejecuta("UPDATE tblExiPorAlmacen SET EXI_ALM=24 WHERE COD1_ART='A1'");
            colRespuestas.Enqueue(EligeCaja);
            // With stock at 24 the box is taken: 1100 + 16 % = 1276 a box, 2552 for two. Subtotal
            // is 2200 + 20 = 2220, tax 352 + 5.056 = 357.06, total 2577.06; amounts over 999 carry
            // a thousands separator.
            Invoca("dgvArticulos_CellDoubleClick", null, new DataGridViewCellEventArgs(3, 0));
            Assert.Equal("CAJ|1,276.0000|2,552.0000|12.0000", string.Join("|", new[] { "c4", "c3", "c5", "EQV_UND" }.Select(c => Renglon(0).Cells[c].Value)));
            Assert.Equal("2,220.00 357.06 2,577.06", Totales());
        }

        [Theory]
        [InlineData("DELETE FROM tblExiPorAlmacen WHERE COD1_ART='A1'")]
        [InlineData("DELETE FROM tblUndCosPreArt WHERE COD1_ART='A1' AND COD_UND='PZA'")]
        public void CambiarUnidadSinExistenciaOConOtroRenglonSinEquivalenciaSeRechazaYCierraLaConexion(string sSentencia)
        {
            Agrega("A1", "2");
            Agrega("A1", "1");
            BaseDatos.Ejecuta(sSentencia);
            // Counts the server connections of user ps before the attempt; an equal count
            // afterwards shows the rejected change closed the connection it used.
            string sConexiones = BaseDatos.Valor("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER='ps'");
            // Only the first window is answered, by accepting it; later ones are closed by
            // default, and the last one recorded must be Apartado.
            colRespuestas.Enqueue(ventana => ((Button)ventana.Controls["btnAceptar"]).PerformClick());
            Invoca("dgvArticulos_CellDoubleClick", null, new DataGridViewCellEventArgs(3, 0));
            Assert.Equal("PZA|Apartado", Renglon(0).Cells["c4"].Value + "|" + lstVentanas.Last());
            Assert.Equal(sConexiones, BaseDatos.Valor("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER='ps'"));
        }

        [Theory]
        [InlineData("CambiarPrecio1", "dgvArticulos")]
        [InlineData("CambiarPrecio1Cancelar", "dgvAbonoCancelar")]
        public void ElPrecioNuevoSinDialogoQuedaEnElRenglonYEnLosTotales(string sMetodo, string sGrid)
        {
            DataGridView dgv = (DataGridView)frm.Controls[sGrid];
            // Puts A1 with quantity 2 in the given grid. The new price 104.40 includes tax: 90
            // net, 180 for two, tax 28.80, total 208.80, as read through Formas.Campo under the
            // names Subtotal, Impuesto and TOTAL.
            Invoca("ArticuloCancelacion", "A1", "2", dgv);
            Invoca(sMetodo, 104.40m, 0);
            Assert.Equal("104.4000|208.80", dgv.Rows[0].Cells[2].Value + "|" + dgv.Rows[0].Cells[4].Value);
            Assert.Equal("180.00|28.80|208.80", string.Join("|", new[] { "Subtotal", "Impuesto", "TOTAL" }.Select(c => Formas.Campo<decimal>(frm, c).ToString("0.00"))));
        }

        [Theory]
        [InlineData("Descuento1", "dgvArticulos")]
        [InlineData("Descuento1Cancelar", "dgvAbonoCancelar")]
        public void UnDescuentoQueLaPoliticaRechazaNoTocaElRenglon(string sMetodo, string sGrid)
        {
            // The [AUTORIZACION] section is left empty, and A1's piece unit row is deleted after
            // the row was added. A 10 % discount must then leave 116.0000 and 232.00 as they were.
            File.WriteAllText(Path.Combine(Apartado.sRutaApp, "Delfin.ini"), "[AUTORIZACION]\n");
            DataGridView dgv = (DataGridView)frm.Controls[sGrid];
            Invoca("ArticuloCancelacion", "A1", "2", dgv);
            BaseDatos.Ejecuta("DELETE FROM tblUndCosPreArt WHERE COD1_ART='A1' AND COD_UND='PZA'");
            Invoca(sMetodo, 10m, 0);
            Assert.Equal("116.0000|232.00", dgv.Rows[0].Cells[2].Value + "|" + dgv.Rows[0].Cells[4].Value);
        }

        [Theory]
        [InlineData("btnCambiarPrecio", "Autorización")]
        [InlineData("btnDescuento", "Descuento")]
        public void SinLaClaveEnDelfinElCambioDePrecioPideAutorizacionYElDescuentoNo(string sBoton, string sVentana)
        {
            // With an empty [AUTORIZACION] section, the first window after the button must be
            // Autorización for a price change and Descuento for a discount. Cierra closes it, and
            // any later windows are closed by default.
            File.WriteAllText(Path.Combine(Apartado.sRutaApp, "Delfin.ini"), "[AUTORIZACION]\n");
            Agrega("A1", "2");
            Pulsa(sBoton, 0, Cierra);
            Assert.Equal(sVentana, lstVentanas.First());
        }

        [Fact]
        public void UnArticuloSinEmpresaSeAgregaComoDeLaEmpresa1()
        {
            BaseDatos.Ejecuta("UPDATE tblCatArticulos SET COD_EMPRESA=NULL WHERE COD1_ART='A2'");
            Agrega("A1", "1");
            Agrega("A2", "1");
            Assert.Equal("Refresco", Renglon(1).Cells["C1"].Value);
        }

        [Fact]
        public void LaBusquedaSinRenglonesNoEligeNadaConEnterNiConDobleClicEnLosEncabezados()
        {
            BaseDatos.Ejecuta("DELETE FROM tblParametrosGenerales", "INSERT INTO tblParametrosGenerales (TA_ACT) VALUES (0)");
            // The test opens the connection it hands to the search form and closes it itself after
            // disposing the form.
            DbConnection cnx = Conexiones.Conexion(BaseDatos.sCadena, 4);
            FrmBusqueda frmBusca = new FrmBusqueda("SELECT COD1_ART AS Código, DES1_ART AS Nombre FROM tblCatArticulos WHERE COD1_ART='NOEXISTE'", cnx);
            frmBusca.Show();
            // Enter on an empty grid and a double click on the header row (index -1) must both
            // leave the search window open.
            Formas.Llama(frmBusca, "dgvBusqueda_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Formas.Llama(frmBusca, "dgvBusqueda_CellDoubleClick", null, new DataGridViewCellEventArgs(0, -1));
            Assert.True(frmBusca.Visible);
            frmBusca.Dispose();
            cnx.Close();
        }
    }
}
