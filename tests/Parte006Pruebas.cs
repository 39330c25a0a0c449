/*
 * Tests the service invoice screen frmFacturaServicio against a seeded database. The constructor
 * sets Globales and the form's user, company and series statics, and seeds folios, taxes,
 * currencies, clients, services, units, prices and payment forms. It also points the stamping and
 * mail folders at a fresh temp folder and shows the form. Tests type into controls found by
 * Formas.Campo, call private handlers through Formas.Llama, and answer modal dialogs with
 * ConDialogos, whose lstDialogos log they assert. The F10 tests then read the saved header, rows
 * and folios from the database, and the stamped XML and mail files from disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PS_FacturaElectronica;
using PS_FacturarServicios.Clases;
using PS_FacturarServicios.Ventanas;
using PS_VariablesGlobales;
using Xunit;
using static Pruebas.Formas;

namespace Pruebas
{
    /// <summary>
    /// Factura de servicios (parte 006): la pantalla abierta como la abre el programa, con sus
    /// diálogos contestados por un Timer mientras están abiertos.
    /// </summary>
    public class Parte006Pruebas : IDisposable
    {
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly frmFacturaServicio frmFactura;
        private readonly List<string> lstDialogos = new List<string>();
        /// <summary>
        /// A new GUID per test instance gives each test empty Timbrados and Correo folders, so
        /// Directory.GetFiles(...).Single() sees only that test's mail.
        /// </summary>
        private readonly string sCarpeta = Path.Combine(Path.GetTempPath(), "Parte006", Guid.NewGuid().ToString());

        public Parte006Pruebas()
        {
            Globales.sCadenaDeConexionBD = BaseDatos.sCadena;
            Globales.bytManejadorBD = 4;
            frmFacturaServicio.sCodigoUsuario = "CAJERO";
            frmFacturaServicio.sCodigoEmpresa = "1";
            frmFacturaServicio.sSerieFactura = "FACT";
            // Values the tests rely on: branch SUC1 with series FACT and folio A0007 gives
            // SUC1FACTA0007. Tax 2 is 16 % and tax 3 is 8 %, and currency 2 converts at 20. C1 has
            // a 10 % discount and list 2, C2 has list 1. MANT is 450 in list 2, ASES is 50 in list
            // 1 in currency 2, and TORN is not a service. Only C1 gets an RFC and a mail address.
            BaseDatos.Ejecuta("DELETE FROM tblParametrosGenerales", "INSERT INTO tblParametrosGenerales (COD_SUCU, TA_ACT, FE_Version) VALUES ('SUC1', 0, 32)",
                "DELETE FROM tblTipoConcepto", "INSERT INTO tblTipoConcepto (COD_TIP, FOL_TIP, FOL_EXTRA, AGOTADO) VALUES ('FACT', '000100', '', 0)",
                "DELETE FROM tblConceptos", "INSERT INTO tblConceptos (COD_CON, FOL_CON, FOL_EXTRA, AGOTADO) VALUES ('FACT', 'A0007', '', 0)",
                "DELETE FROM tblImpuestos", "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP) VALUES (1, 'SIN IMPUESTO', 0), (2, 'IVA 16%', 16), (3, 'IEPS 8%', 8)",
                "DELETE FROM tblMonedas", "INSERT INTO tblMonedas (COD_MON, TIP_CAM) VALUES (1, 1), (2, 20)",
                "DELETE FROM tblCatClientes", "INSERT INTO tblCatClientes (COD_CLI, NOM_CLI, POR_DES, COD_LISTA) VALUES ('C1', 'Servicios del Norte', 10, 2), ('C2', 'Ana López', 0, 1)",
                "DELETE FROM tblCatArticulos", "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, ES_SERVICIO, COD_MON) VALUES ('MANT', 'Mantenimiento', 1, 1), ('ASES', 'Asesoría', 1, 2), ('TORN', 'Tornillo', 0, 1)",
                "DELETE FROM tblCodArticuloExtra", "INSERT INTO tblCodArticuloExtra (CODART_EXTRA, COD_ART) VALUES ('M-01', 'MANT')",
                "DELETE FROM tblUndCosPreArt", "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, PRE_UND) VALUES ('MANT', 'SERV', 1, 500), ('MANT', 'HORA', 0.125, 80), ('ASES', 'HORA', 1, 50)",
                "DELETE FROM tblPrecios", "INSERT INTO tblPrecios (COD_LISTA, COD1_ART, COD_UND, PRE_ART) VALUES (1, 'MANT', 'SERV', 500), (2, 'MANT', 'SERV', 450), (1, 'ASES', 'HORA', 50)",
                "DELETE FROM tblTiposReferencia", "INSERT INTO tblTiposReferencia (COD_REF, DES_REF) VALUES (1, 'Orden de compra'), (2, 'Contrato')",
                "UPDATE tblCatClientes SET RFC_CLI='SNO0101019A1', MAIL_CFD='facturas@norte.example' WHERE COD_CLI='C1'",
                "UPDATE tblCatArticulos SET CVE_CFDI='72101500'", "UPDATE tblImpuestos SET CVE_CFDI='002' WHERE COD_IMP=2",
                "DELETE FROM tblEmpresa", "INSERT INTO tblEmpresa (COD_EMPRESA, NOM_EMP, RFC1_EMP, REG_EMP, CP_EMP, MAIL_EMP) VALUES (1, 'Servicios del Bajío', 'STB990101AB1', '601', '37000', 'facturacion@stb.example')",
                "DELETE FROM tblCatUnidades", "INSERT INTO tblCatUnidades (COD_UND, CVE_CFDI) VALUES ('SERV', 'E48'), ('HORA', 'HUR')",
                "DELETE FROM tblTiposPago", "INSERT INTO tblTiposPago (COD_PAG, CAR_HOT) VALUES (1, 0), (4, 0)",
                "DELETE FROM tblFormasPago", "INSERT INTO tblFormasPago (COD_FRP, DES_FRP, COD_PAG, REF_FRP, CLAVE_SAT) VALUES (1, 'Efectivo', 1, 0, '01'), (3, 'Transferencia', 4, 1, '03')",
                "DELETE FROM tblLimitesCFDI", "DELETE FROM tblFacturasEnc", "DELETE FROM tblFacturasRen", "DELETE FROM tblFacturasServ",
                "DELETE FROM tblFEDescripciones", "DELETE FROM tblFEPendientes", "DELETE FROM tblBitacora");
            // Stamped XML and outgoing mail go under the per-test folder, where XmlTimbrado and
            // the mail check read them.
            FacturaElectronica8.sRutaXML = Path.Combine(sCarpeta, "Timbrados");
            FacturaElectronica8.sRutaCorreo = Path.Combine(sCarpeta, "Correo");
            // The form is created and shown only after seeding, since the first test checks what
            // it shows on opening: the tax list, the folio and the hidden reference columns.
            frmFactura = new frmFacturaServicio();
            frmFactura.Show();
        }

        public void Dispose()
        {
            frmFactura.Dispose();
        }

        private DataGridView Grid
        {
            get { return Campo<DataGridView>(frmFactura, "dgvArticulos"); }
        }

        private string Texto(string sControl)
        {
            return Campo<Control>(frmFactura, sControl).Text;
        }

        /// <summary>
        /// Ejecuta la acción y contesta en orden los diálogos modales que abra; anota en
        /// lstDialogos el título (y el texto de un MessageBox) de cada uno. Los que sobran se cierran.
        /// </summary>
        private void ConDialogos(Action accion, params Action<Form>[] arrRespuestas)
        {
            // Index of the next answer; it advances only when a dialog is seen for the first time.
            int iRespuesta = 0;
            // Dialogs already answered, with the time they were answered, so a dialog still open
            // on later ticks is not answered again.
            Dictionary<Form, DateTime> dicContestados = new Dictionary<Form, DateTime>();
            Timer tmrDialogos = new Timer { Interval = 100 };
            tmrDialogos.Tick += (s, e) =>
            {
                // Application.OpenForms is in opening order, so this takes the innermost visible
                // modal dialog when one opened another.
                Form frmDialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (frmDialogo == null)
                    return;
                // Uno que su respuesta no cerró se cierra a los 5 s, para que la prueba falle y no se quede esperando.
                if (dicContestados.ContainsKey(frmDialogo))
                {
                    if (DateTime.Now - dicContestados[frmDialogo] > TimeSpan.FromSeconds(5))
                        frmDialogo.Close();
                    return;
                }
                dicContestados[frmDialogo] = DateTime.Now;
                // Only a form with a private msgbox_text field gets its text appended, as in
                // Cliente: No existe el cliente. Other dialogs are logged by title alone, which
                // may be empty.
                FieldInfo fldTexto = frmDialogo.GetType().GetField("msgbox_text", Privado);
                lstDialogos.Add(frmDialogo.Text + (fldTexto == null ? "" : ": " + fldTexto.GetValue(frmDialogo)));
                // Fuera del Tick, para que un diálogo que abra otro deje correr al Timer.
                Action<Form> respuesta = iRespuesta < arrRespuestas.Length ? arrRespuestas[iRespuesta++] : f => f.Close();
                frmDialogo.BeginInvoke(new Action(() =>
                {
                    // An exception in an answer is logged by its type name and the dialog is
                    // closed, so the failure shows in lstDialogos instead of escaping the message
                    // loop.
                    try { respuesta(frmDialogo); }
                    catch (Exception ex) { lstDialogos.Add(ex.GetType().Name); frmDialogo.Close(); }
                }));
            };
            tmrDialogos.Start();
            // The timer is disposed in finally, even when accion throws, so it never answers
            // dialogs of a later action in the same test.
            try { accion(); }
            finally { tmrDialogos.Dispose(); }
        }

        private void Tecla(string sManejador, Keys tecla, object remitente = null)
        {
            // Private key handlers get the grid as sender unless another sender is passed.
            Llama(frmFactura, sManejador, remitente ?? Grid, new KeyEventArgs(tecla));
        }

        /// <summary>
        /// Pone un renglón con cantidad y código y da Enter en el código, como el capturista.
        /// </summary>
        private void CapturaRenglon(string sCantidad, string sCodigo)
        {
            // Rows.Add returns the new row's index. The current cell is moved to the code column
            // (1) so the Enter handler works on that cell.
            int iRenglon = Grid.Rows.Add(sCantidad, sCodigo);
            Grid.CurrentCell = Grid[1, iRenglon];
            Tecla("dgvArticulos_KeyDown", Keys.Return);
        }

        /// <summary>
        /// Captura la factura del cliente (dos renglones con IVA 16 %) y da F10 contestando los diálogos.
        /// </summary>
        private void GrabaFactura(string sCliente, params Action<Form>[] arrRespuestas)
        {
            Campo<TextBox>(frmFactura, "txtCliente").Text = sCliente;
            CapturaRenglon("2", "MANT");
            CapturaRenglon("3", "ASES");
            // For C1, index 1 is the tax the F10 test finds saved as code 2 with 561.60, that is
            // 16 % of 3,510.
            Campo<ComboBox>(frmFactura, "cmbImpuesto").SelectedIndex = 1;
            // F10 goes to the form's own KeyDown handler, with the form as sender.
            ConDialogos(() => Tecla("frmfacturaServicio_KeyDown", Keys.F10, frmFactura), arrRespuestas);
        }

        private static void Acepta(Form frmDialogo)
        {
            Campo<Button>(frmDialogo, "cmdAceptar").PerformClick();
        }

        private string XmlTimbrado(string sFolio)
        {
            string sArchivo = Path.Combine(FacturaElectronica8.sRutaXML, sFolio + ".xml");
            // A missing file reads as an empty string, so Contains checks fail with a message and
            // the rejection test can assert that nothing was stamped.
            return File.Exists(sArchivo) ? File.ReadAllText(sArchivo) : "";
        }

        [Fact]
        public void AlAbrirLlenaLosImpuestosMuestraElFolioYOcultaLasReferencias()
        {
            ComboBox cmbImpuesto2 = Campo<ComboBox>(frmFactura, "cmbImpuesto2");

            // cmbImpuesto2 lists the tblImpuestos descriptions in the seeded order and starts on
            // the first; the folio shown is branch + series + concept folio.
            Assert.Equal(new[] { "SIN IMPUESTO", "IVA 16%", "IEPS 8%" }, cmbImpuesto2.Items.Cast<string>());
            Assert.Equal(0, cmbImpuesto2.SelectedIndex);
            Assert.Equal("SUC1FACTA0007", Texto("lblFolio"));
            Assert.False(Grid.Columns["c7"].Visible || Grid.Columns["c8"].Visible);

            // With FE_Version at 33, a newly opened form shows reference column c7; the using
            // block disposes that form while frmFactura stays open.
            BaseDatos.Ejecuta("UPDATE tblParametrosGenerales SET FE_Version=33");
            using (frmFacturaServicio frmConReferencias = new frmFacturaServicio())
            {
                frmConReferencias.Show();
                Assert.True(Campo<DataGridView>(frmConReferencias, "dgvArticulos").Columns["c7"].Visible);
            }
        }

        [Fact]
        public void F6BuscaElClienteYUnCodigoDesconocidoSeRechaza()
        {
            // F6 opens the search as a modal dialog; the answer moves to row 1 and sends Enter to
            // its grid, which fills in C2 and its name.
            ConDialogos(() => Tecla("frmfacturaServicio_KeyDown", Keys.F6, frmFactura), frmBusqueda =>
            {
                DataGridView dgvBusqueda = Campo<DataGridView>(frmBusqueda, "dgvBusqueda");
                dgvBusqueda.CurrentCell = dgvBusqueda[0, 1];
                Llama(frmBusqueda, "dgvBusqueda_KeyDown", dgvBusqueda, new KeyEventArgs(Keys.Return));
            });
            Assert.Equal("C2 Ana López", Texto("txtCliente") + " " + Texto("lblNombre"));

            Campo<TextBox>(frmFactura, "txtCliente").Text = "NOEXISTE";
            // An unknown code brings up the Cliente message and clears both the code and the name;
            // the log also holds the BÚSQUEDA title from the F6 step.
            ConDialogos(() => Tecla("txtCliente_KeyDown", Keys.Return));

            Assert.Equal("BÚSQUEDA|Cliente: No existe el cliente", string.Join("|", lstDialogos));
            Assert.Equal("", Texto("txtCliente") + Texto("lblNombre"));
        }

        [Fact]
        public void EnterEnElCodigoLlenaElRenglonConElPrecioDeLaListaDelCliente()
        {
            Campo<TextBox>(frmFactura, "txtCliente").Text = "C1";

            // M-01 es código extra de MANT: lista 2 del cliente (450) menos 10 %.
            CapturaRenglon("2", "M-01");
            // ASES no está en la lista 2: lista 1 (50 dólares) por 20 de tipo de cambio, menos 10 %.
            CapturaRenglon("3", "ASES");
            // TORN is not a service: its message is closed by default and row 2 gets no
            // description.
            ConDialogos(() => CapturaRenglon("1", "TORN"));

            DataGridViewRow[] arrRenglones = Grid.Rows.Cast<DataGridViewRow>().ToArray();
            Assert.Equal("MANT|Mantenimiento|SERV|405.00|810.00", string.Join("|", arrRenglones[0].Cells.Cast<DataGridViewCell>().Skip(1).Take(5).Select(c => c.Value)));
            Assert.Equal("ASES|Asesoría|HORA|900.00|2,700.00", string.Join("|", arrRenglones[1].Cells.Cast<DataGridViewCell>().Skip(1).Take(5).Select(c => c.Value)));
            Assert.Equal("", arrRenglones[2].Cells["c2"].Value);
            Assert.Equal("Artículo: El artículo no existe o no es un servicio", string.Join("|", lstDialogos));
            // No tax is added, so the total is the two amounts: 810 + 2,700 = 3,510.
            Assert.Equal("$ 3,510.00", Texto("lblTotal"));
        }

        [Fact]
        public void SinListaDePreciosTomaElPrecioUnitario()
        {
            BaseDatos.Ejecuta("INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, ES_SERVICIO, COD_MON) VALUES ('INST', 'Instalación', 1, 1)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND, PRE_UND) VALUES ('INST', 'SERV', 1, 300)");
            Campo<TextBox>(frmFactura, "txtCliente").Text = "C1";
            // INST no está en ninguna lista: su precio unitario (300) menos 10 %.
            CapturaRenglon("2", "INST");

            // The subtotal is 2 × 270 = 540.
            Assert.Equal("270.00|$ 540.00", string.Join("|", new[] { Grid[4, 0].Value, Texto("lblSubTotal") }));
        }

        [Fact]
        public void ElClienteLlevaElCursorALaCantidadDelPrimerRenglon()
        {
            TextBox txtCliente = Campo<TextBox>(frmFactura, "txtCliente");
            txtCliente.Text = "C1";
            // Enter on the client box comes first; Enter in the grid must then leave the current
            // cell on the quantity (column 0) of row 0.
            Tecla("txtCliente_KeyDown", Keys.Return, txtCliente);
            Tecla("dgvArticulos_KeyDown", Keys.Return);

            Assert.Equal(new Point(0, 0), Grid.CurrentCellAddress);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        public void UnCodigoQueNoEsServicioDejaElCursorEnElCodigoDeSuRenglon(int iRenglon)
        {
            Campo<TextBox>(frmFactura, "txtCliente").Text = "C1";
            // Rows of MANT placed before TORN put the rejected row at index iRenglon, so both the
            // first row and a lower one are covered.
            for (int i = 0; i < iRenglon; i++)
            {
                CapturaRenglon("1", "MANT");
            }
            ConDialogos(() => CapturaRenglon("1", "TORN"));
            // Enter baja al renglón nuevo; SelectionChanged regresa al código una sola vez (en el
            // primer renglón antes se llamaba sin fin; en los de abajo subía hasta el primero).
            Grid.CurrentCell = Grid[1, iRenglon + 1];

            Assert.Equal(new Point(1, iRenglon), Grid.CurrentCellAddress);
        }

        [Fact]
        public void CantidadYEnterEnElRenglonNuevoDejanElCursorEnElCodigo()
        {
            Campo<TextBox>(frmFactura, "txtCliente").Text = "C1";
            // La tecla en el código del renglón nuevo lleva la captura a la cantidad.
            Grid.CurrentCell = Grid[1, 0];
            Grid.BeginEdit(true);
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = "2";
            // En el último renglón, Enter solo termina la edición.
            Grid.EndEdit();
            // DoEvents runs the messages the form queued while the edit ended, before the asserts
            // read the grid.
            Application.DoEvents();

            // The quantity is stored with two decimals.
            Assert.Equal("2.00", Grid[0, 0].Value);
            Assert.Equal(new Point(1, 0), Grid.CurrentCellAddress);
            Assert.False(Grid.IsCurrentCellInEditMode);
        }

        [Fact]
        public void TotalesSumanLosDosImpuestosRestanLasRetencionesYSeRehacenAlBorrar()
        {
            // The row goes straight into the grid with 1,000.00 in columns 4 and 5, skipping the
            // code lookup.
            Grid.Rows.Add("1", "MANT", "Mantenimiento", null, "1,000.00", "1,000.00");
            Campo<ComboBox>(frmFactura, "cmbImpuesto").SelectedIndex = 1;
            Campo<ComboBox>(frmFactura, "cmbImpuesto2").SelectedIndex = 2;
            Campo<TextBox>(frmFactura, "txtIVA").Text = "4";
            Campo<TextBox>(frmFactura, "txtISR").Text = "10";
            // Enter on the ISR box recalculates: 16 % of 1,000 = 160, 8 % = 80, and the retentions
            // are 4 % = 40 and 10 % = 100. The total is 1,000 + 160 + 80 − 40 − 100 = 1,100.
            Tecla("txtISR_KeyDown", Keys.Return);

            Assert.Equal("$ 1,000.00|$ 160.00|$ 80.00|$ 40.00|$ 100.00|$ 1,100.00",
                string.Join("|", new[] { "lblSubTotal", "lblImpuesto", "lblImpuesto2", "lblIVA", "lblISR", "lblTotal" }.Select(Texto)));

            Grid.Rows.Add("1", "MANT", "Mantenimiento", null, "500.00", "500.00");
            // Removing the first row must redo the subtotal from the remaining 500 row, with no
            // key pressed.
            Grid.Rows.RemoveAt(0);
            Assert.Equal("$ 500.00", Texto("lblSubTotal"));
        }

        [Fact]
        public void LaReferenciaYLaDescripcionLargaLlenanElRenglonYF2LimpiaLaPantalla()
        {
            Grid.Rows.Add("1", "MANT", "Mantenimiento");
            Action<Form> eligeContrato = frmReferencia =>
            {
                Campo<ComboBox>(frmReferencia, "cmbTipoReferencia").SelectedIndex = 1;
                Campo<TextBox>(frmReferencia, "txtNumeroReferencia").Text = "CT-9";
                Campo<Button>(frmReferencia, "cmdAceptar").PerformClick();
            };
            // Entering column 6 of row 0 opens the reference dialog. Choosing index 1 and CT-9
            // fills columns 6, 7 and 8 with the description, the number and the reference code 2.
            ConDialogos(() => Llama(frmFactura, "dgvArticulos_CellEnter", Grid, new DataGridViewCellEventArgs(6, 0)), eligeContrato);
            Assert.Equal("Contrato|CT-9|2", string.Join("|", Grid.Rows[0].Cells.Cast<DataGridViewCell>().Skip(6).Select(c => c.Value)));

            // Closing the dialog without accepting empties those three cells again.
            ConDialogos(() => Llama(frmFactura, "dgvArticulos_CellEnter", Grid, new DataGridViewCellEventArgs(6, 0)), frmReferencia => frmReferencia.Close());
            Assert.Equal("||", string.Join("|", Grid.Rows[0].Cells.Cast<DataGridViewCell>().Skip(6).Select(c => c.Value)));

            Grid.CurrentCell = Grid[0, 0];
            Campo<TextBox>(frmFactura, "txtNotas").Text = "Mantenimiento de los equipos del piso 2";
            // Alt+D in the notes box copies the notes into description c3 of the current row, here
            // row 0.
            Tecla("txtNotas_KeyDown", Keys.Alt | Keys.D);
            Assert.Equal("Mantenimiento de los equipos del piso 2", Grid.Rows[0].Cells["c3"].Value);

            Campo<TextBox>(frmFactura, "txtCliente").Text = "C1";
            Tecla("frmfacturaServicio_KeyDown", Keys.F2, frmFactura);
            Assert.Equal(1, Grid.Rows.Count);
            Assert.Equal("", Texto("txtCliente"));
        }

        [Fact]
        public void ElComplementoIneSeCapturaConSuBotonYSeBorraAlQuitarlo()
        {
            CheckBox ckbINE = Campo<CheckBox>(frmFactura, "ckbINE");
            Button btnINE = Campo<Button>(frmFactura, "btnINE");
            // Checking ckbINE enables btnINE. The dialog's values end up in Globales statics, with
            // the entity key upper-cased.
            ckbINE.Checked = true;

            ConDialogos(() => btnINE.PerformClick(), frmIne =>
            {
                Campo<ComboBox>(frmIne, "cmbTipoProceso").SelectedIndex = 0;
                Campo<ComboBox>(frmIne, "cmbTipoComite").SelectedIndex = 1;
                Campo<ComboBox>(frmIne, "cmbAmbito").SelectedIndex = 1;
                Campo<TextBox>(frmIne, "txtClaveEntidad").Text = "jal";
                Campo<TextBox>(frmIne, "txtContabilidad").Text = "123";
                Campo<Button>(frmIne, "cmdAceptar").PerformClick();
            });
            Assert.Equal("Ordinario|Ejecutivo Nacional|Local|JAL|123",
                string.Join("|", Globales.TipoProceso, Globales.TipoComite, Globales.Ambito, Globales.ClaveEntidad, Globales.ClaveContabilidad));

            // These statics are shared by every test in the process, so unchecking must clear
            // them; ConElComplementoIneElCfdiLlevaSusDatos sets them directly instead.
            ckbINE.Checked = false;
            Assert.False(btnINE.Enabled);
            Assert.Equal("", Globales.TipoProceso + Globales.TipoComite + Globales.Ambito + Globales.ClaveEntidad + Globales.ClaveContabilidad);
        }

        [Fact]
        public void F10GrabaLaFacturaLaTimbraYLaEnviaPorCorreo()
        {
            // The answers go, in order, to the payment window, to the message its first Acepta
            // raises, and to a third dialog accepted through cmdAceptar. That first Acepta runs
            // before any reference is typed, so the Pago message opens while the first answer is
            // still running. The timer answers it with the second answer, and the first answer
            // then types 4321 and accepts again.
            GrabaFactura("C1", frmPago =>
            {
                Campo<ComboBox>(frmPago, "cmbFormaPago").SelectedIndex = 1;
                Acepta(frmPago);
                Campo<TextBox>(frmPago, "txtReferencia").Text = "4321";
                Acepta(frmPago);
            }, frmMensaje => frmMensaje.Close(), Acepta);

            // The trailing empty entry is the third dialog, which has an empty title and no
            // message text.
            Assert.Equal("CAPTURA DEL PAGO|Pago: Seleccione la forma de pago y capture su referencia|", string.Join("|", lstDialogos));
            // Totals for C1: subtotal 810 + 2,700 = 3,510, tax 16 % = 561.60, total 4,071.60. Per
            // row, 810 × 0.16 = 129.60 and 2,700 × 0.16 = 432. Payment form 3, picked at index 1,
            // is saved with its CLAVE_SAT 03.
            Assert.Equal("C1|3510.0000|4071.6000|1|03|4321|P01|CAJERO", BaseDatos.Valor("SELECT CONCAT_WS('|', COD_CLI, SUB_DOC, TOT_DOC, STS_DOC, SAT_MPAGO, CTA_PAGO, USO_CFDI, COD_USU) FROM tblFacturasEnc WHERE FOLIO_FAC='SUC1FACTA0007'"));
            Assert.Equal("1:MANT:810.0000:129.6000,2:ASES:2700.0000:432.0000", BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT_WS(':', NUM_MOV, COD1_ART, IMP_SINDESC, IMP1_REG) ORDER BY NUM_MOV) FROM tblFacturasRen WHERE FOLIO_FAC='SUC1FACTA0007'"));
            // Only the hour of HORA_FAC is compared with the clock.
            Assert.Equal(DateTime.Now.ToString("HH"), BaseDatos.Valor("SELECT DATE_FORMAT(HORA_FAC, '%H') FROM tblFacturasEnc"));
            Assert.Equal("2|561.6000|3|4321", BaseDatos.Valor("SELECT CONCAT_WS('|', COD_IMPTO, IMP_IMPTO, MET_PAGO, NUM_CTA) FROM tblFacturasServ WHERE FOLIO_FAC='SUC1FACTA0007'"));
            Assert.Equal("0", BaseDatos.Valor("SELECT COUNT(*) FROM tblFEPendientes"));
            Assert.Contains("Total=\"4071.60\"", XmlTimbrado("SUC1FACTA0007"));
            Assert.Contains("TimbreFiscalDigital", XmlTimbrado("SUC1FACTA0007"));
            Assert.Contains("To: facturas@norte.example", File.ReadAllText(Directory.GetFiles(FacturaElectronica8.sRutaCorreo).Single()));
            // After saving, the folio shown moves to A0008 and the client box is empty, so the
            // concatenation holds the folio alone.
            Assert.Equal("SUC1FACTA0008", Texto("lblFolio") + Texto("txtCliente"));
        }

        [Fact]
        public void UnF10TrasAltDAbreUnSoloPago()
        {
            Campo<TextBox>(frmFactura, "txtCliente").Text = "C1";
            CapturaRenglon("2", "MANT");
            Tecla("txtNotas_KeyDown", Keys.Alt | Keys.D);
            // Al soltar la D empieza la edición de la unidad; el F10 (WM_KEYDOWN) llega al grid como del teclado.
            Grid.BeginEdit(true);
            ConDialogos(() => Llama(Grid, "ProcessKeyMessage", Message.Create(Grid.Handle, 0x100, (IntPtr)(int)Keys.F10, IntPtr.Zero)));

            // A single CAPTURA DEL PAGO entry shows that F10 opened the payment window once; with
            // no answers given, it is closed by default.
            Assert.Equal("CAPTURA DEL PAGO", string.Join("|", lstDialogos));
        }

        [Fact]
        public void UnEncabezadoQueLaBaseRechazaSeAvisaYUnFolioYaGrabadoSeSalta()
        {
            // The trigger makes every insert into tblFacturasEnc fail. It is dropped in finally so
            // the later inserts in this test, and other tests, are not blocked.
            BaseDatos.Ejecuta("CREATE TRIGGER trgRechazaFactura BEFORE INSERT ON tblFacturasEnc FOR EACH ROW SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Sin espacio'");
            try { GrabaFactura("C1", Acepta, Acepta); }
            finally { BaseDatos.Ejecuta("DROP TRIGGER trgRechazaFactura"); }
            Assert.Equal("Factura: No se pudo grabar la factura SUC1FACTA0007.", lstDialogos.Last());
            // No rows were written and the concept folio did not advance.
            Assert.Equal("0|A0007", BaseDatos.Valor("SELECT CONCAT_WS('|', (SELECT COUNT(*) FROM tblFacturasRen), FOL_CON) FROM tblConceptos"));

            // Otra estación grabó el folio: F10 graba la factura con el siguiente.
            BaseDatos.Ejecuta("INSERT INTO tblFacturasEnc (FOLIO_FAC) VALUES ('SUC1FACTA0007')");
            // No recapture is needed, because after the failed save the form still holds C1 and
            // both rows. Since 0007 is taken, the invoice is saved as 0008 with two rows and the
            // concept folio ends at A0009.
            ConDialogos(() => Tecla("frmfacturaServicio_KeyDown", Keys.F10, frmFactura), Acepta, Acepta);
            Assert.Equal("2|A0009", BaseDatos.Valor("SELECT CONCAT_WS('|', (SELECT COUNT(*) FROM tblFacturasRen WHERE FOLIO_FAC='SUC1FACTA0008'), FOL_CON) FROM tblConceptos"));
        }

        [Fact]
        public void CancelarUnaFacturaACreditoConAnticipoRestaDelSaldoSoloElCredito()
        {
            // Saldo anterior 240 más el crédito de 760 de una factura de 1,160 con 400 de anticipo.
            BaseDatos.Ejecuta("UPDATE tblCatClientes SET SAL_CLI=1000 WHERE COD_CLI='C1'",
                "INSERT INTO tblFacturasEnc (FOLIO_FAC, FOL_GRL, TOT_DOC, CREDITO) VALUES ('SUC1FACTA0007', '000100', 1160, 1)",
                "DELETE FROM tblEncCargosAbonos", "INSERT INTO tblEncCargosAbonos (FOL_DOC, FOL_GRL, CON_GRL, COD_CLI, IMP_DOC, SAL_DOC) VALUES ('SUC1FACTA0007', 'SUC1CCLI000050', 'CCLI', 'C1', 1160, 760)");

            // The invoice total is passed as text; the check also reads the charge's COD_STS,
            // which is expected to be 2 after cancelling.
            new clsFunciones().bCancelaFE("SUC1FACTA0007", "CAJERO", "1160");

            Assert.Equal("240.0000|2", BaseDatos.Valor("SELECT CONCAT_WS('|', SAL_CLI, (SELECT COD_STS FROM tblEncCargosAbonos)) FROM tblCatClientes WHERE COD_CLI='C1'"));
        }

        [Fact]
        public void UnaFacturaQueElPacRechazaSeConservaConSuMensaje()
        {
            // C2 was seeded without RFC_CLI, unlike C1. The rejection is shown, the header keeps
            // STS_DOC 1, the folio is queued in tblFEPendientes and no XML is written.
            GrabaFactura("C2", Acepta, Acepta);

            Assert.Equal("Error al Generar Factura Electrónica: FOLIO: SUC1FACTA0007\r\n\r\nRespuesta de Servicio Web:\r\nCFDI33132: El receptor no tiene un RFC válido.", lstDialogos.Last());
            Assert.Equal("1", BaseDatos.Valor("SELECT STS_DOC FROM tblFacturasEnc WHERE FOLIO_FAC='SUC1FACTA0007'"));
            Assert.Equal("SUC1FACTA0007", BaseDatos.Valor("SELECT FOLIO FROM tblFEPendientes"));
            Assert.Equal("", XmlTimbrado("SUC1FACTA0007"));
        }

        [Fact]
        public void UnaFacturaQueNoSePuedeArmarSeCancela()
        {
            // With tblEmpresa empty the invoice cannot be built. The header is saved with STS_DOC
            // 4, the log records the folio and 4,071.60, and nothing is left pending.
            BaseDatos.Ejecuta("DELETE FROM tblEmpresa");

            GrabaFactura("C1", Acepta, Acepta);

            Assert.Equal("4", BaseDatos.Valor("SELECT STS_DOC FROM tblFacturasEnc WHERE FOLIO_FAC='SUC1FACTA0007'"));
            Assert.Equal("SUC1FACTA0007|4071.6000", BaseDatos.Valor("SELECT CONCAT_WS('|', FOL_CON, IMP_MOV) FROM tblBitacora"));
            Assert.Equal("0", BaseDatos.Valor("SELECT COUNT(*) FROM tblFEPendientes"));
        }

        [Fact]
        public void SobreElLimiteSoloSeGrabaConLaClaveDeConfirmacion()
        {
            // A limit of 4,000 for TIPO_FAC 1 is below the 4,071.60 total, so a confirmation
            // dialog follows the payment.
            BaseDatos.Ejecuta("INSERT INTO tblLimitesCFDI (TIPO_FAC, LIMITE) VALUES (1, 4000)");

            // Closing the confirmation dialog leaves no header written, and the form keeps its
            // capture for the second F10.
            GrabaFactura("C1", Acepta, frmConfirma => frmConfirma.Close());
            Assert.Equal("0", BaseDatos.Valor("SELECT COUNT(*) FROM tblFacturasEnc"));

            ConDialogos(() => Tecla("frmfacturaServicio_KeyDown", Keys.F10, frmFactura), Acepta, frmConfirma =>
            {
                // The key typed into txtConfirmacion is saved in CONF_CFDI and written as the
                // Confirmacion attribute of the XML.
                Campo<TextBox>(frmConfirma, "txtConfirmacion").Text = "Ab123";
                Acepta(frmConfirma);
            }, Acepta);
            Assert.Equal("Ab123", BaseDatos.Valor("SELECT CONF_CFDI FROM tblFacturasEnc WHERE FOLIO_FAC='SUC1FACTA0007'"));
            Assert.Contains("Confirmacion=\"Ab123\"", XmlTimbrado("SUC1FACTA0007"));
        }

        [Fact]
        public void ConElComplementoIneElCfdiLlevaSusDatos()
        {
            // The INE statics are set directly here. Ambito is left empty, and the expected INE
            // element carries no Ambito attribute.
            Campo<CheckBox>(frmFactura, "ckbINE").Checked = true;
            Globales.TipoProceso = "Ordinario";
            Globales.TipoComite = "Ejecutivo Nacional";
            Globales.ClaveContabilidad = "123";
            Globales.ClaveEntidad = "JAL";
            Globales.Ambito = "";

            GrabaFactura("C1", Acepta, Acepta);

            Assert.Contains("<ine:INE xmlns:ine=\"http://www.sat.gob.mx/ine\" Version=\"1.1\" TipoProceso=\"Ordinario\" TipoComite=\"Ejecutivo Nacional\" IdContabilidad=\"123\">", XmlTimbrado("SUC1FACTA0007"));
            Assert.Contains("<ine:Entidad ClaveEntidad=\"JAL\" />", XmlTimbrado("SUC1FACTA0007"));
        }
    }
}
