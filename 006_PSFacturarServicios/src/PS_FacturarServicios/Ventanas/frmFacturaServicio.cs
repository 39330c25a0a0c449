/*
 * Captures a services invoice and issues it as an electronic invoice. The user confirms a
 * customer, enters item rows in dgvArticulos and sets two tax rates plus IVA and ISR retention
 * percentages. Grid handlers verify each article code through clsFunciones, fill the row, and call
 * totales, which rebuilds every total from the amount column. Saving runs the payment dialog, the
 * CFDI total and use checks, clsFunciones.Factura and then FacturaElectronica8. Dialogs return
 * their results through static fields of clsFunciones and Globales, which are read right after
 * each dialog closes, and three flags coordinate the grid's key, edit and selection handlers.
 */
namespace PS_FacturarServicios.Ventanas
{
    using PS_ControlesNET;
    using PS_FacturaElectronica;
    using PS_FacturarServicios.BaseDatos;
    using PS_FacturarServicios.Clases;
    using PS_FacturarServicios.Properties;
    using PS_VariablesGlobales;
    using PS_ValidacionesCFDI;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmFacturaServicio : Form
    {
        /// <summary>
        /// Unit combo cell of the row last filled by f7Despliega, bound there to the unit table of
        /// that row's article.
        /// </summary>
        private DataGridViewComboBoxCell celdaUnidad;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by dgvArticulos_EditingControlShowing: false on column 1 (the code) and true on
        /// every other column; SoloNumerosYSignosEnCelda filters keys only while it is true.
        /// </summary>
        private bool bSoloNumeros;
        /// <summary>
        /// Set by dgvArticulos_KeyDown when Enter is pressed on column 0 and cleared by any other
        /// key; dgvArticulos_SelectionChanged reads it to send the cursor back to the code column.
        /// </summary>
        private bool bRegresaAlCodigo;
        /// <summary>
        /// True after sVerificaArticulo returned an empty code for the typed or searched article;
        /// it holds the cursor on the code column until a valid code is entered.
        /// </summary>
        private bool bCodigoInvalido;
        private clsBaseDatos bdFunciones = new clsBaseDatos();
        private Button btnArticulos;
        private Button btnClientes;
        private Button btnEsc;
        private Button btnGuarda;
        private Button btnLimpia;
        private Button btnINE;
        private clsFunciones funciones = new clsFunciones();
        private CheckBox ckbINE;
        private ComboBox cmbImpuesto;
        private ComboBox cmbImpuesto2;
        private DataGridViewComboBoxColumn c4;
        private DataGridViewTextBoxColumn c5;
        private DataGridViewTextBoxColumn c6;
        private DataGridViewTextBoxColumn c7;
        private DataGridViewTextBoxColumn c8;
        private DataGridViewTextBoxColumn c9;
        private DataGridViewTextBoxColumn c1;
        private DataGridViewTextBoxColumn c2;
        private DataGridViewTextBoxColumn c3;
        private DateTimePicker dateTimePicker1;
        private DataGridView dgvArticulos;
        /// <summary>
        /// Running totals rebuilt from zero by totales on each recomputation; f10 reads the label
        /// texts, not these fields.
        /// </summary>
        private double dImpustos;
        private double dImpuestos2;
        private double disr;
        private double diva;
        private double dsubtotal;
        private double dtotal;
        /// <summary>
        /// Filled by sFolio together with lblFolio each time the form is reset.
        /// </summary>
        private string FOL_GRL;
        private Label label1;
        private Label label11;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lblFolio;
        private Label lblImpuesto;
        private Label lblImpuesto2;
        private Label lblinstruccion;
        private Label lblIVA;
        private Label lblISR;
        private Label lblNombre;
        private Label lblSubTotal;
        private Label lblTotal;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Shared settings that f10 passes to Factura; this form assigns only sSucFact, which f10
        /// loads from tblParametrosGenerales before every save.
        /// </summary>
        internal static bool bFactPorEmp;
        internal static int iEsCredito;
        internal static string sCodigoEmpresa;
        internal static string sCodigoUsuario;
        internal static string sSerieFactura;
        internal static string sSucFact;
        private TextBox txtCliente;
        private TextBox txtIVA;
        private TextBox txtISR;
        private TextBox txtNotas;
        private ToolTip toolTip1;

        public frmFacturaServicio()
        {
            // KeyPreview lets the form handle F2, F6, F7, F10 and Esc while a child control has
            // focus. It marks them handled: Mono's grid passes a key left unhandled on to its
            // editing control, and the form would act on it a second time.
            this.KeyPreview = true;
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each toolbar button calls the same method as its key in frmfacturaServicio_KeyDown, so
        /// mouse and keyboard take one path.
        /// </summary>
        private void btnArticulos_Click(object sender, EventArgs e)
        {
            this.f7();
        }

        private void btnClientes_Click(object sender, EventArgs e)
        {
            this.f6();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnGuarda_Click(object sender, EventArgs e)
        {
            this.f10();
        }

        private void btnINE_Click(object sender, EventArgs e)
        {
            // frmINE leaves its values in the Globales INE fields, which f10 passes to GeneraINE
            // when ckbINE is checked.
            frmINE ine = new frmINE();
            ine.ShowDialog();
        }

        private void btnLimpia_Click(object sender, EventArgs e)
        {
            this.limpia();
        }

        /// <summary>
        /// Unchecking clears the INE values in Globales and disables the button. If the box is
        /// checked again, the dialog must be run again, or an empty ClaveContabilidad is sent as 0.
        /// </summary>
        private void ckbINE_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbINE.Checked)
            {
                this.btnINE.Enabled = true;
            }
            else
            {
                Globales.TipoProceso = "";
                Globales.TipoComite = "";
                Globales.Ambito = "";
                Globales.ClaveEntidad = "";
                Globales.ClaveContabilidad = "";
                this.btnINE.Enabled = false;
            }
        }

        /// <summary>
        /// Both tax combos recompute totals, including when Load and limpia set their index.
        /// </summary>
        private void cmbImpuesto2_SelectedValueChanged(object sender, EventArgs e)
        {
            this.totales();
        }

        private void cmbImpuesto_SelectedValueChanged(object sender, EventArgs e)
        {
            this.totales();
        }

        /// <summary>
        /// A null quantity would make CellEndEdit throw on ToString. Seeding "0" and moving to the
        /// quantity cell keeps the quantity filled in before other columns are edited. The edit
        /// begun on another column is cancelled (Mono would leave that cell in edit mode, with no
        /// editing control); the key typed then starts the edit on the quantity.
        /// </summary>
        private void dgvArticulos_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCell.RowIndex].Cells["c1"].Value == null)
            {
                this.dgvArticulos.CurrentCell = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"];
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCell.RowIndex].Cells["c1"].Value = "0";
                e.Cancel = e.ColumnIndex != 0;
            }
        }

        private void dgvArticulos_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the description. It opens the multiline txtNotas over the grid, but only
            // when the row has a quantity and a code; Alt+D in txtNotas_KeyDown writes the text
            // back.
            if ((e.ColumnIndex == 2) && ((((this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value != null) && (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value.ToString() != "")) && (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value != null)) && (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString() != "")))
            {
                this.txtNotas.BringToFront();
                // A null description makes ToString throw, so the editor then opens empty.
                try
                {
                    this.txtNotas.Text = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells[2].Value.ToString();
                }
                catch
                {
                    this.txtNotas.Text = "";
                }
                this.txtNotas.Visible = true;
                this.lblinstruccion.Visible = true;
                this.txtNotas.Focus();
            }
            // Column 6 opens the reference picker. Its result arrives through static fields of
            // clsFunciones and fills columns 6 to 8.
            if (e.ColumnIndex == 6 && e.RowIndex >= 0)
            {
                frmCFDiTipoReferencia referencia = new frmCFDiTipoReferencia();
                referencia.ShowDialog();
                // The picker's result is read from static fields, not from the dialog, so it can
                // be disposed before the values are copied.
                referencia.Dispose();
                this.dgvArticulos.Rows[ e.RowIndex ].Cells[ 6 ].Value = clsFunciones.sNombre;
                this.dgvArticulos.Rows[ e.RowIndex ].Cells[ 7 ].Value = clsFunciones.sNumeroReferencia;
                this.dgvArticulos.Rows[ e.RowIndex ].Cells[ 8 ].Value = clsFunciones.sTipoReferencia;
            }
        }

        /// <summary>
        /// Rebuilds the amount of the edited row as quantity × price in decimal, then runs the same
        /// Enter logic as dgvArticulos_KeyDown. Example: quantity "3" and price "12.50" give
        /// "37.50" in c6.
        /// </summary>
        private void dgvArticulos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal dCantidad;
            decimal dPrecio;

            // Mono commits the new-row placeholder only after this event, and until then its cells
            // read as empty: the edit is handled once the row is committed, and the cursor then
            // moves down from it as from any other row.
            if (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].IsNewRow)
            {
                // The handler reads the row through CurrentCellAddress, so the deferred call first
                // points the current cell at the edited cell, runs again, and then steps one row
                // down.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[e.ColumnIndex, e.RowIndex];
                    this.dgvArticulos_CellEndEdit(sender, e);
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[e.ColumnIndex, e.RowIndex + 1];
                }));
                return;
            }
            // An empty quantity counts as 0. Once an edit has begun on a row, CellBeginEdit has
            // already seeded c1 with "0".
            if (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value.ToString() != "")
            {
                dCantidad = System.Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value);
            } else
            {
                dCantidad = 0M;
            }
            dPrecio = System.Convert.ToDecimal(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value);
            decimal dImporte = dCantidad * dPrecio;
            this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value = dImporte.ToString("#,##0.00");
            this.totales();
            // A synthetic Return triggers the follow-up for the edited column: on column 0 it sets
            // bRegresaAlCodigo, and on column 1 it verifies the code and fills the row.
            this.dgvArticulos_KeyDown(sender, new KeyEventArgs(Keys.Return));
        }

        private void dgvArticulos_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvArticulos_Click(object sender, EventArgs e)
        {
            if (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value == null)
            {
                this.dgvArticulos.CurrentCell = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"];
            }
        }

        /// <summary>
        /// Items cannot be entered before a customer, so focus is sent back to the customer box.
        /// With a customer, the grid starts on the first cell (Mono, unlike .NET, leaves it with no
        /// current cell when it takes focus).
        /// </summary>
        private void dgvArticulos_Enter(object sender, EventArgs e)
        {
            if (this.txtCliente.Text == "")
            {
                this.txtCliente.Focus();
                this.txtCliente.Select();
            }
            else if (this.dgvArticulos.CurrentCell == null)
            {
                this.dgvArticulos.CurrentCell = this.dgvArticulos[0, 0];
            }
        }

        /// <summary>
        /// The editing control is reused across columns and keeps its KeyPress handler, so the
        /// handler is removed before it is added again. The bSoloNumeros flag, not the subscription,
        /// decides whether input is limited to numbers. Column 1, the code, accepts any text.
        /// </summary>
        private void dgvArticulos_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (((DataGridView) sender).CurrentCell.ColumnIndex != 1)
            {
                e.Control.KeyPress -= new KeyPressEventHandler(this.SoloNumerosYSignosEnCelda);
                e.Control.KeyPress += new KeyPressEventHandler(this.SoloNumerosYSignosEnCelda);
                this.bSoloNumeros = true;
            }
            else
            {
                this.bSoloNumeros = false;
            }
        }

        /// <summary>
        /// Handles real grid keys and the synthetic Return from dgvArticulos_CellEndEdit, branching
        /// on the current column.
        /// </summary>
        private void dgvArticulos_KeyDown(object sender, KeyEventArgs e)
        {
            // Column 4 is the price. Any navigation key recomputes c6 = c1 × c5 and re-formats the
            // price. Example: 2 × 150 gives an amount of "300.00" and a price of "150.00". totales
            // reads only c6, so formatting the price afterwards does not change the totals.
            if (((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Tab)) || ((((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down)) || (e.KeyCode == Keys.Right)) || e.KeyCode == Keys.Left))
            {
                if (this.dgvArticulos.CurrentCell.ColumnIndex == 4)
                {
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value = (System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value) * System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value)).ToString("#,##0.00");
                    this.totales();
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value = System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value).ToString("#,##0.00");
                }
            }
            // Column 0 is the quantity. An empty quantity counts as 0, and the cell is re-written
            // as "0.00". bRegresaAlCodigo tells SelectionChanged to move back to the code column.
            if ((e.KeyCode == Keys.Return) && (this.dgvArticulos.CurrentCell.ColumnIndex == 0))
            {
                if ((this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value != null) && (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value.ToString() != ""))
                {
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value = (System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value) * System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value)).ToString("#,##0.00");
                }
                else
                {
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value = (0.0 * System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value)).ToString("#,##0.00");
                }
                this.totales();
                this.bRegresaAlCodigo = true;
                // The quantity uses "0.00" without group separators, so 1500 shows as "1500.00"
                // while amounts show "1,500.00".
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value = System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value).ToString("0.00");
            }
            else
            {
                this.bRegresaAlCodigo = false;
            }
            // sVerificaArticulo returns the article code or an empty string, and the cell is
            // overwritten with that result. An unknown code therefore empties the cell and sets
            // bCodigoInvalido; a known code lets f7Despliega fill the row and move to the unit
            // column.
            if (((e.KeyCode == Keys.Return) && (this.dgvArticulos.CurrentCell.ColumnIndex == 1)) && (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value != null))
            {
                string sCodigoArticulo = "";
                sCodigoArticulo = this.funciones.sVerificaArticulo(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value = sCodigoArticulo;
                if (sCodigoArticulo != "")
                {
                    this.bCodigoInvalido = false;
                    this.f7Despliega();
                }
                else
                {
                    this.bCodigoInvalido = true;
                }
                this.totales();
            }
        }

        /// <summary>
        /// The handler stays attached to the reused editing control on every column, so
        /// bSoloNumeros alone decides whether keys are filtered.
        /// </summary>
        private void SoloNumerosYSignosEnCelda(object sender, KeyPressEventArgs e)
        {
            if (this.bSoloNumeros)
            {
                this.funciones.SoloNumerosYSignos(e);
            }
        }

        /// <summary>
        /// Rows.Count includes the new-row placeholder. With more than one row the totals are
        /// rebuilt. With only the placeholder left they are just reset to zero, which also clears
        /// the payment and CFDI values and reloads the folio.
        /// </summary>
        private void dgvArticulos_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (this.dgvArticulos.Rows.Count > 1)
            {
                this.InicializarVariables();
                this.totales();
            }
            else
            {
                this.InicializarVariables();
            }
        }

        /// <summary>
        /// After Enter, the grid moves down a row. These blocks pull the selection back to the code
        /// column of the row just edited: Y-1 when a row lies above, otherwise the same row, unless
        /// the cursor is already there (under Mono, setting the current cell again raises this
        /// event again, without end). The code-column blocks clear bCodigoInvalido while they move, so
        /// the raised event leaves the cursor on the row just edited.
        /// </summary>
        private void dgvArticulos_SelectionChanged(object sender, EventArgs e)
        {
            // Example: Enter on the quantity of row 3 moves the grid to row 4, column 0; this
            // block sets the current cell to row 3, column 1.
            if ((this.dgvArticulos.CurrentCell.ColumnIndex == 0) && this.bRegresaAlCodigo)
            {
                if (this.dgvArticulos.CurrentCellAddress.Y > 0)
                {
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[1, this.dgvArticulos.CurrentCellAddress.Y - 1];
                }
                else if (this.dgvArticulos.CurrentCellAddress.X != 1)
                {
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[1, this.dgvArticulos.CurrentCellAddress.Y];
                }
            }
            // bCodigoInvalido is true when the typed code did not match an article, so the focus stays
            // on the code column until a valid one is entered.
            if ((this.dgvArticulos.CurrentCell.ColumnIndex == 1) && this.bCodigoInvalido)
            {
                if (this.dgvArticulos.CurrentCellAddress.Y > 0)
                {
                    this.bCodigoInvalido = false;
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[1, this.dgvArticulos.CurrentCellAddress.Y - 1];
                    this.bCodigoInvalido = true;
                }
                else if (this.dgvArticulos.CurrentCellAddress.X != 1)
                {
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[1, this.dgvArticulos.CurrentCellAddress.Y];
                }
            }
            // Column 2 gets the same treatment as column 1, so an invalid code also blocks moving
            // right into the description.
            if ((this.dgvArticulos.CurrentCell.ColumnIndex == 2) && this.bCodigoInvalido)
            {
                if (this.dgvArticulos.CurrentCellAddress.Y > 0)
                {
                    this.bCodigoInvalido = false;
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[1, this.dgvArticulos.CurrentCellAddress.Y - 1];
                    this.bCodigoInvalido = true;
                }
                else if (this.dgvArticulos.CurrentCellAddress.X != 1)
                {
                    this.dgvArticulos.CurrentCell = this.dgvArticulos[1, this.dgvArticulos.CurrentCellAddress.Y];
                }
            }
        }

        /// <summary>
        /// Saves the invoice. First the payment dialog runs; clsFunciones.bFormaPago is true only
        /// if it captured a payment, since InicializarVariables resets it to false. The tax codes
        /// and rates come from the dtImpuestos rows at the combos' indexes, which line up because
        /// Load fills both combos from that table. The CFDI use dialog opens only after the total
        /// check passes, and Factura runs only after both pass.
        /// </summary>
        private void f10()
        {
            frmCapturaPago pago = new frmCapturaPago(this.txtCliente.Text);
            pago.ShowDialog();
            pago.Dispose();
            sSucFact = this.bdFunciones.sBusca("SELECT COD_SUCU FROM tblParametrosGenerales");
            if (clsFunciones.bFormaPago)
            {
                string sCodigoImpuesto = clsFunciones.dtImpuestos.Rows[this.cmbImpuesto.SelectedIndex]["COD_IMP"].ToString();
                string sCodigoImpuesto2 = clsFunciones.dtImpuestos.Rows[this.cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString();
                decimal dPorcentajeImpuesto = System.Convert.ToDecimal(clsFunciones.dtImpuestos.Rows[this.cmbImpuesto.SelectedIndex]["POR_IMP"].ToString());
                decimal dPorcentajeImpuesto2 = System.Convert.ToDecimal(clsFunciones.dtImpuestos.Rows[this.cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString());
                string folio;
                string usosCfdi = "";
                string confirmaCfdi = "";
                bool bCfdiValido = false;
                // Substring(2) strips the "$ " prefix that totales writes. Example: "$ 1,234.50"
                // becomes "1,234.50" before it is converted.
                bCfdiValido = this.ValidarLimiteCFDI(System.Convert.ToDouble(this.lblTotal.Text.Substring(2)), out confirmaCfdi);
                if (bCfdiValido)
                {
                    bCfdiValido = this.ValidarUsoCFDI(this.txtCliente.Text, out usosCfdi);
                }
                string sFacturaSustituida = "";

                // Factura receives the grid and every amount and returns the new folio through
                // out; no substituted invoice is sent from this form.
                if (bCfdiValido && this.funciones.Factura(sCodigoImpuesto, dPorcentajeImpuesto, iEsCredito, sSucFact, sCodigoUsuario, System.Convert.ToDouble(this.lblTotal.Text.Substring(2)), System.Convert.ToDouble(this.lblImpuesto.Text.Substring(2)), System.Convert.ToDouble(this.lblSubTotal.Text.Substring(2)), this.txtCliente.Text, sSerieFactura, System.Convert.ToInt16(sCodigoEmpresa), false, this.dgvArticulos, System.Convert.ToDouble(this.txtIVA.Text), System.Convert.ToDecimal(this.lblIVA.Text.Substring(2)), System.Convert.ToDouble(this.txtISR.Text), System.Convert.ToDecimal(this.lblISR.Text.Substring(2)), out folio, sCodigoImpuesto2, System.Convert.ToDouble(this.lblImpuesto2.Text.Substring(2)), dPorcentajeImpuesto2, usosCfdi, confirmaCfdi, sFacturaSustituida))
                {
                    bool bGlobal = false;
                    bool bGenerada = false;
                    string mensajeError = "";
                    // Single quotes in the customer code are doubled so the SQL literal stays
                    // closed.
                    string email = this.bdFunciones.sBusca("SELECT MAIL_CFD FROM tblCatClientes WHERE COD_CLI='" + this.txtCliente.Text.Replace("'", "''") + "'");
                    FacturaElectronica8 fe = new FacturaElectronica8();
                    fe.AsignarConexiones(Globales.sCadenaDeConexionBD, "");
                    if (this.ckbINE.Checked == true)
                    {
                        // With the INE complement, the Globales INE values are sent; an empty
                        // ClaveContabilidad is sent as 0.
                        bGenerada = fe.GeneraINE("v3", folio, email, false, false, Globales.TipoProceso, Globales.TipoComite, Globales.ClaveContabilidad.Length > 0 ? System.Convert.ToInt32(Globales.ClaveContabilidad) : 0, Globales.ClaveEntidad, Globales.Ambito, false, true);
                    }
                    else
                    {
                        bGenerada = fe.GeneraFactura("v3", folio, 1, email, false, false, 1, clsFunciones.sFormaPago, clsFunciones.sReferenciaCFDI, bGlobal, false, true);
                    }
                    mensajeError = fe.strErrorMessage;
                    if (mensajeError == null)
                    {
                        mensajeError = "";
                    }
                    // If generation fails and the service gave a message, the message is shown
                    // with the folio. If it fails with no message, the pending record is deleted
                    // and the invoice is cancelled with the total as a string.
                    if (!bGenerada)
                    {
                        if (mensajeError.Length > 0)
                        {
                            MessageBox.Show("FOLIO: " + folio + "\r\n\r\nRespuesta de Servicio Web:\r\n" + mensajeError, "Error al Generar Factura Electrónica", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            this.bdFunciones.Ejecuta("DELETE FROM tblFEPendientes WHERE FOLIO='" + folio + "';");
                            this.funciones.bCancelaFE(folio, sCodigoUsuario, System.Convert.ToDouble(this.lblTotal.Text.Substring(2)).ToString());
                        }
                    }
                    // Once Factura succeeds, the form is cleared whether or not the electronic
                    // invoice was generated.
                    this.limpia();
                }
            }
        }

        /// <summary>
        /// The search dialog returns a customer code or an empty string and writes the name into
        /// lblNombre; focus goes to the grid only when a code came back.
        /// </summary>
        private void f6()
        {
            this.txtCliente.Text = this.funciones.sCuadroBusquedaCliente(this.lblNombre);
            if (this.txtCliente.Text != "")
            {
                this.dgvArticulos.Focus();
            }
            else
            {
                this.txtCliente.Focus();
            }
        }

        /// <summary>
        /// Works only with a customer set. On a row that has a quantity it opens the article search
        /// and verifies the code picked. Otherwise it moves to the quantity of the last row, the
        /// new-row placeholder.
        /// </summary>
        private void f7()
        {
            if (this.txtCliente.Text != "")
            {
                this.dgvArticulos.Focus();
                if ((this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value != null) && (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value.ToString() != ""))
                {
                    this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value = this.funciones.sCuadroBusquedaArticulo("");
                    if (this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString() != "")
                    {
                        string sCodigoArticulo = this.funciones.sVerificaArticulo(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());
                        if (sCodigoArticulo != "")
                        {
                            this.bCodigoInvalido = false;
                            this.f7Despliega();
                        }
                        else
                        {
                            this.bCodigoInvalido = true;
                        }
                    }
                    this.totales();
                }
                else
                {
                    this.dgvArticulos.Focus();
                    this.dgvArticulos.CurrentCell = this.dgvArticulos.Rows[this.dgvArticulos.Rows.Count - 1].Cells["c1"];
                }
            }
        }

        /// <summary>
        /// Fills the current row from its code. Importes gives the unit price and amount for the
        /// quantity and customer, the description comes from tblcatarticulos, and TablasUnidades
        /// loads clsFunciones.dtUnidades before the unit cell binds to it. The default unit is the
        /// one with EQV_UND=1, and the cursor ends on the unit column.
        /// </summary>
        private void f7Despliega()
        {
            double preUnitario = 0.0, importe = 0.0;
            string ClaveArticulo = "";
            ClaveArticulo = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString();
            this.funciones.Importes(ClaveArticulo, System.Convert.ToDouble(this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c1"].Value.ToString()), this.txtCliente.Text, out preUnitario, out importe);
            this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c3"].Value = this.bdFunciones.sBusca("SELECT DES1_ART FROM tblcatarticulos WHERE COD1_ART='" + ClaveArticulo.Replace("'", "''") + "'");
            this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value = preUnitario.ToString("#,##0.00");
            this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value = importe.ToString("#,##0.00");
            this.funciones.TablasUnidades(ClaveArticulo);
            this.celdaUnidad = (DataGridViewComboBoxCell) this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c4"];
            this.celdaUnidad.DataSource = clsFunciones.dtUnidades;
            this.celdaUnidad.DisplayMember = "COD_UND";
            this.celdaUnidad.ValueMember = "COD_UND";
            this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c4"].Value = this.bdFunciones.sBusca("SELECT COD_UND FROM tblUndCosPreArt WHERE EQV_UND=1 AND COD1_ART='" + ClaveArticulo.Replace("'", "''") + "';");
            this.dgvArticulos.Focus();
            this.dgvArticulos.CurrentCell = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c4"];
            this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value = ClaveArticulo;
        }

        /// <summary>
        /// F6 searches customers, F7 searches articles, F10 saves, F2 clears the form and Esc
        /// closes it.
        /// </summary>
        private void frmfacturaServicio_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                this.f6();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.F7)
            {
                this.f7();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.F10)
            {
                this.f10();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.F2)
            {
                this.limpia();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
                e.Handled = true;
            }
        }

        /// <summary>
        /// TablaImuestos must fill clsFunciones.dtImpuestos before the combos are bound to it. Both
        /// combos start on row 0, as limpia restores them. When versionFE returns false, the two
        /// reference columns are hidden and the description is widened.
        /// </summary>
        private void frmfacturaServicio_Load(object sender, EventArgs e)
        {
            this.btnINE.BackColor = Color.FromArgb(210, 230, 245);
            this.btnLimpia.BackColor = Color.FromArgb(210, 230, 245);
            this.btnClientes.BackColor = Color.FromArgb(210, 230, 245);
            this.btnArticulos.BackColor = Color.FromArgb(210, 230, 245);
            this.btnGuarda.BackColor = Color.FromArgb(210, 230, 245);
            this.btnEsc.BackColor = Color.FromArgb(210, 230, 245);

            this.funciones.TablaImuestos();
            ControlesNetGeneral.LlenaCombo(this.cmbImpuesto2, clsFunciones.dtImpuestos, "DES_IMP", "COD_IMP");
            ControlesNetGeneral.LlenaCombo(this.cmbImpuesto, clsFunciones.dtImpuestos, "DES_IMP", "COD_IMP");
            this.cmbImpuesto.Text = clsFunciones.dtImpuestos.Rows[0]["DES_IMP"].ToString();
            this.cmbImpuesto2.Text = clsFunciones.dtImpuestos.Rows[0]["DES_IMP"].ToString();
            this.cmbImpuesto.SelectedIndex = 0;
            this.cmbImpuesto2.SelectedIndex = 0;
            this.lblFolio.Text = this.funciones.sFolio(out this.FOL_GRL);
            Globales.sUsosCfdi = "";
            Globales.sConfirmaCfdi = "";
            if (!this.funciones.versionFE())
            {
                this.dgvArticulos.Columns["c7"].Visible = false;
                this.dgvArticulos.Columns["c8"].Visible = false;
                this.dgvArticulos.Columns["c3"].Width = 410;
            }
        }

        /// <summary>
        /// totales calls this on every recomputation. Each total change therefore also clears the
        /// payment and CFDI values held in static fields and reloads the folio; f10 captures
        /// payment just before reading them.
        /// </summary>
        private void InicializarVariables()
        {
            this.lblSubTotal.Text = "$ 0.00";
            this.lblImpuesto.Text = "$ 0.00";
            this.lblImpuesto2.Text = "$ 0.00";
            this.lblIVA.Text = "$ 0.00";
            this.lblISR.Text = "$ 0.00";
            this.lblTotal.Text = "$ 0.00";
            this.dsubtotal = 0.0;
            this.dImpustos = 0.0;
            this.dImpuestos2 = 0.0;
            this.diva = 0.0;
            this.disr = 0.0;
            this.dtotal = 0.0;
            clsFunciones.sFormaPago = "";
            clsFunciones.sReferencia = "";
            clsFunciones.sReferenciaCFDI = "";
            clsFunciones.bFormaPago = false;
            Globales.sUsosCfdi = "";
            Globales.sConfirmaCfdi = "";
            this.lblFolio.Text = this.funciones.sFolio(out this.FOL_GRL);
        }

        /// <summary>
        /// Restores the full initial state, including the grid flags, and returns focus to the
        /// customer box. Rows.Clear leaves only the new-row placeholder.
        /// </summary>
        private void limpia()
        {
            this.InicializarVariables();
            this.txtCliente.Text = "";
            this.lblNombre.Text = "";
            this.txtIVA.Text = "0";
            this.txtISR.Text = "0";
            this.cmbImpuesto.Text = clsFunciones.dtImpuestos.Rows[0]["DES_IMP"].ToString();
            this.cmbImpuesto2.Text = clsFunciones.dtImpuestos.Rows[0]["DES_IMP"].ToString();
            this.cmbImpuesto2.SelectedIndex = 0;
            this.cmbImpuesto.SelectedIndex = 0;
            this.dgvArticulos.Rows.Clear();
            this.txtNotas.Text = "";
            this.txtNotas.Visible = false;
            this.lblinstruccion.Visible = false;
            this.txtCliente.Focus();
            this.bSoloNumeros = false;
            this.bRegresaAlCodigo = false;
            this.bCodigoInvalido = false;
        }

        /// <summary>
        /// Rebuilds all totals from the c6 amounts. Total = subtotal + tax 1 + tax 2 − IVA
        /// retention − ISR retention, each a percentage of the subtotal. Example: 1000 with 16%,
        /// 0%, 10% and 10% gives 1000 + 160 + 0 − 100 − 100 = 960.
        /// </summary>
        private void totales()
        {
            this.InicializarVariables();
            // Once the second row holds a code, txtISR is reset to "0" on every recomputation, and
            // txtIVA too when that code is not empty.
            if ((this.dgvArticulos.Rows.Count > 1) && (this.dgvArticulos.Rows[1].Cells["c2"].Value != null))
            {
                if (this.dgvArticulos.Rows[1].Cells["c2"].Value.ToString().Length > 0)
                {
                    this.txtIVA.Text = "0";
                }
                this.txtISR.Text = "0";
            }
            // The placeholder row's null amount converts to 0, so it adds nothing.
            for (int i = 0; i < this.dgvArticulos.Rows.Count; i++)
            {
                this.dsubtotal += System.Convert.ToDouble(this.dgvArticulos.Rows[i].Cells["c6"].Value);
            }
            this.lblSubTotal.Text = "$ " + this.dsubtotal.ToString("#,##0.00");
            // If the first tax rate cannot be read, its amount stays 0 and its label "$ 0.00"; the
            // second rate is read without this guard.
            try
            {
                if (this.cmbImpuesto.SelectedIndex < 0)
                {
                    this.cmbImpuesto.SelectedIndex = 0;
                }
                this.dImpustos = this.dsubtotal * (System.Convert.ToDouble(clsFunciones.dtImpuestos.Rows[this.cmbImpuesto.SelectedIndex]["POR_IMP"].ToString()) / 100.0);
                this.lblImpuesto.Text = "$ " + this.dImpustos.ToString("#,##0.00");
            }
            catch
            {
            }
            if (this.cmbImpuesto2.SelectedIndex < 0)
            {
                this.cmbImpuesto2.SelectedIndex = 0;
            }
            this.dImpuestos2 = this.dsubtotal * (System.Convert.ToDouble(clsFunciones.dtImpuestos.Rows[this.cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString()) / 100.0);
            this.lblImpuesto2.Text = "$ " + this.dImpuestos2.ToString("#,##0.00");
            this.diva = this.dsubtotal * (System.Convert.ToDouble(this.txtIVA.Text) / 100.0);
            this.lblIVA.Text = "$ " + this.diva.ToString("#,##0.00");
            this.disr = this.dsubtotal * (System.Convert.ToDouble(this.txtISR.Text) / 100.0);
            this.lblISR.Text = "$ " + this.disr.ToString("#,##0.00");
            this.dtotal = ((this.dsubtotal + this.dImpustos) + this.dImpuestos2) - this.diva - this.disr;
            this.lblTotal.Text = "$ " + this.dtotal.ToString("#,##0.00");
        }

        /// <summary>
        /// sConfirmaCliente returns the confirmed code or an empty string and fills lblNombre; the
        /// grid gets focus only for a valid code.
        /// </summary>
        private void txtCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtCliente.Text = this.funciones.sConfirmaCliente(this.lblNombre, this.txtCliente.Text);
                if (this.txtCliente.Text != "")
                {
                    this.dgvArticulos.Focus();
                }
                else
                {
                    this.txtCliente.Focus();
                }
            }
        }

        /// <summary>
        /// Runs the lookup only when text was typed. Leaving an empty box does nothing here, and
        /// dgvArticulos_Enter sends focus back.
        /// </summary>
        private void txtCliente_Leave(object sender, EventArgs e)
        {
            if (this.txtCliente.Text != "")
            {
                this.txtCliente.Text = this.funciones.sConfirmaCliente(this.lblNombre, this.txtCliente.Text);
                if (this.txtCliente.Text != "")
                {
                    this.dgvArticulos.Focus();
                }
                else
                {
                    this.txtCliente.Focus();
                }
            }
        }

        /// <summary>
        /// Enter recomputes and moves on: from IVA to ISR, then from ISR back to the customer box.
        /// </summary>
        private void txtIVA_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.totales();
                this.txtISR.Focus();
            }
        }

        private void txtIVA_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.funciones.SoloNumerosYSignos(e);
        }

        private void txtIVA_Leave(object sender, EventArgs e)
        {
            this.totales();
        }

        private void txtISR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.totales();
                this.txtCliente.Focus();
            }
        }

        private void txtISR_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.funciones.SoloNumerosYSignos(e);
        }

        private void txtISR_Leave(object sender, EventArgs e)
        {
            this.totales();
        }

        /// <summary>
        /// Alt+D copies the text into the description column, hides the editor and its hint, and
        /// returns to the unit column.
        /// </summary>
        private void txtNotas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && (e.KeyCode == Keys.D))
            {
                this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells[2].Value = this.txtNotas.Text;
                this.txtNotas.Visible = false;
                this.lblinstruccion.Visible = false;
                this.dgvArticulos.CurrentCell = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c4"];
                this.dgvArticulos.Focus();
                this.dgvArticulos.CurrentCell = this.dgvArticulos.Rows[this.dgvArticulos.CurrentCellAddress.Y].Cells["c4"];
            }
        }

        /// <summary>
        /// Checks the total against the CFDI limit, with type 3 when the INE complement is checked
        /// and 1 otherwise. If the check fails and an error message comes back, the message is
        /// shown and the result stays false. If no message comes back, a confirmation dialog runs
        /// and is accepted only when Globales.sConfirmaCfdi has exactly 5 characters. With INE
        /// checked, any failure is accepted. A valid result stores the limit in
        /// clsFunciones.dLimiteCFDI.
        /// </summary>
        private bool ValidarLimiteCFDI(double cTotalFactura, out string ConfirmaCfdi)
        {
            bool bValido = false;
            byte tipoFactura = 1;
            ConfirmaCfdi = "";
            if (this.ckbINE.Checked)
            {
                tipoFactura = 3;
            }
            double dLimiteCFDI = 0.0;
            PSValidacionesCFDI cfdi = new PSValidacionesCFDI();
            cfdi.AsignarConexiones(Globales.sCadenaDeConexionBD, "");
            bValido = cfdi.ValidaTotalCFDI(tipoFactura, cTotalFactura, ref dLimiteCFDI, out string errorMessage);
            if (!bValido)
            {
                if (errorMessage != null)
                    MessageBox.Show(errorMessage, "Validación de Total CFDI");
                else
                {
                    frmCfdiConfirma confirma = new frmCfdiConfirma();
                    confirma.ShowDialog();
                    ConfirmaCfdi = Globales.sConfirmaCfdi;
                    if (ConfirmaCfdi.Length == 5)
                    {
                        bValido = true;
                    }
                }
                if (ckbINE.Checked == true)
                {
                    bValido = true;
                    ConfirmaCfdi = Globales.sConfirmaCfdi;
                }
            }
            if (bValido)
                clsFunciones.dLimiteCFDI = dLimiteCFDI;
            return bValido;
        }

        /// <summary>
        /// Opens the CFDI use dialog and accepts any non-empty value it leaves in
        /// Globales.sUsosCfdi.
        /// </summary>
        private bool ValidarUsoCFDI(string sCodigoDelCliente, out string UsoCfdi)
        {
            bool bValido = false;
            UsoCfdi = "";
            frmCfdiUsos usosCfdi = new frmCfdiUsos();
            usosCfdi.ShowDialog();
            UsoCfdi = Globales.sUsosCfdi;
            if (UsoCfdi.Length > 0)
            {
                bValido = true;
            }
            return bValido;
        }

        #region Componente de Diseño
        /// <summary>
        /// Builds the layout and wires every handler. Column order fixes the indexes the handlers
        /// use: 0 quantity, 1 code, 2 description, 3 unit, 4 price, 5 amount and 6 to 8 reference.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacturaServicio));
            panel1 = new Panel();
            lblFolio = new Label();
            lblNombre = new Label();
            txtCliente = new TextBox();
            label2 = new Label();
            dateTimePicker1 = new DateTimePicker();
            label1 = new Label();
            dgvArticulos = new DataGridView();
            c1 = new DataGridViewTextBoxColumn();
            c2 = new DataGridViewTextBoxColumn();
            c3 = new DataGridViewTextBoxColumn();
            c4 = new DataGridViewComboBoxColumn();
            c5 = new DataGridViewTextBoxColumn();
            c6 = new DataGridViewTextBoxColumn();
            c7 = new DataGridViewTextBoxColumn();
            c8 = new DataGridViewTextBoxColumn();
            c9 = new DataGridViewTextBoxColumn();
            panel2 = new Panel();
            lblImpuesto2 = new Label();
            cmbImpuesto2 = new ComboBox();
            label11 = new Label();
            label9 = new Label();
            lblImpuesto = new Label();
            label3 = new Label();
            lblIVA = new Label();
            lblISR = new Label();
            lblTotal = new Label();
            lblSubTotal = new Label();
            txtISR = new TextBox();
            txtIVA = new TextBox();
            cmbImpuesto = new ComboBox();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            txtNotas = new TextBox();
            toolTip1 = new ToolTip(components);
            btnLimpia = new Button();
            btnEsc = new Button();
            btnGuarda = new Button();
            btnArticulos = new Button();
            btnClientes = new Button();
            btnINE = new Button();
            lblinstruccion = new Label();
            ckbINE = new CheckBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvArticulos).BeginInit();
            panel2.SuspendLayout();
            SuspendLayout();
            panel1.Controls.Add(lblFolio);
            panel1.Controls.Add(lblNombre);
            panel1.Controls.Add(txtCliente);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(dateTimePicker1);
            panel1.Controls.Add(label1);
            panel1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(693, 66);
            panel1.TabIndex = 0;
            // 
            // lblFolio
            // 
            lblFolio.BackColor = System.Drawing.Color.White;
            lblFolio.BorderStyle = BorderStyle.Fixed3D;
            lblFolio.Location = new System.Drawing.Point(78, 8);
            lblFolio.Name = "lblFolio";
            lblFolio.Size = new System.Drawing.Size(183, 27);
            lblFolio.TabIndex = 0;
            lblFolio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNombre
            // 
            lblNombre.BackColor = System.Drawing.Color.White;
            lblNombre.BorderStyle = BorderStyle.Fixed3D;
            lblNombre.Location = new System.Drawing.Point(203, 35);
            lblNombre.Name = "lblNombre";
            lblNombre.Size = new System.Drawing.Size(292, 27);
            lblNombre.TabIndex = 3;
            lblNombre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCliente
            // 
            txtCliente.Location = new System.Drawing.Point(78, 35);
            txtCliente.Name = "txtCliente";
            txtCliente.Size = new System.Drawing.Size(119, 27);
            txtCliente.TabIndex = 2;
            txtCliente.KeyDown += new KeyEventHandler(this.txtCliente_KeyDown);
            txtCliente.Leave += new System.EventHandler(this.txtCliente_Leave);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(4, 38);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 19);
            label2.TabIndex = 3;
            label2.Text = "Cliente";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Format = DateTimePickerFormat.Short;
            dateTimePicker1.Location = new System.Drawing.Point(267, 5);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new System.Drawing.Size(103, 27);
            dateTimePicker1.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(40, 19);
            label1.TabIndex = 0;
            label1.Text = "Folio";
            // 
            // dgvArticulos
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvArticulos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvArticulos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArticulos.Columns.AddRange(new DataGridViewColumn[] { c1, c2, c3, c4, c5, c6, c7, c8, c9 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvArticulos.DefaultCellStyle = dataGridViewCellStyle2;
            dgvArticulos.Location = new System.Drawing.Point(12, 84);
            dgvArticulos.Name = "dgvArticulos";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dgvArticulos.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvArticulos.RowHeadersWidth = 15;
            dgvArticulos.Size = new System.Drawing.Size(929, 194);
            dgvArticulos.TabIndex = 2;
            dgvArticulos.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvArticulos_CellBeginEdit);
            dgvArticulos.CellEndEdit += new DataGridViewCellEventHandler(this.dgvArticulos_CellEndEdit);
            dgvArticulos.CellEnter += new DataGridViewCellEventHandler(this.dgvArticulos_CellEnter);
            dgvArticulos.CellLeave += new DataGridViewCellEventHandler(this.dgvArticulos_CellLeave);
            dgvArticulos.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvArticulos_EditingControlShowing);
            dgvArticulos.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvArticulos_RowsRemoved);
            dgvArticulos.SelectionChanged += new EventHandler(this.dgvArticulos_SelectionChanged);
            dgvArticulos.Click += new EventHandler(this.dgvArticulos_Click);
            dgvArticulos.Enter += new EventHandler(this.dgvArticulos_Enter);
            dgvArticulos.KeyDown += new KeyEventHandler(this.dgvArticulos_KeyDown);
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.NullValue = "0.00";
            c1.DefaultCellStyle = dataGridViewCellStyle4;
            c1.HeaderText = "Cantidad";
            c1.Name = "c1";
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            c2.DefaultCellStyle = dataGridViewCellStyle5;
            c2.HeaderText = "Código";
            c2.Name = "c2";
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            c3.DefaultCellStyle = dataGridViewCellStyle6;
            c3.HeaderText = "Descripción";
            c3.MaxInputLength = 1000;
            c3.Name = "c3";
            c3.Width = 210;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            c4.DefaultCellStyle = dataGridViewCellStyle7;
            c4.HeaderText = "Und";
            c4.Name = "c4";
            c4.Resizable = DataGridViewTriState.True;
            c4.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.BottomRight;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.Format = "C4";
            dataGridViewCellStyle8.NullValue = "0.00";
            c5.DefaultCellStyle = dataGridViewCellStyle8;
            c5.HeaderText = "Precio";
            c5.Name = "c5";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.BottomRight;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.Format = "C4";
            dataGridViewCellStyle9.NullValue = "0.00";
            c6.DefaultCellStyle = dataGridViewCellStyle9;
            c6.HeaderText = "Importe";
            c6.Name = "c6";
            c6.ReadOnly = true;
            c7.HeaderText = "Tipo Referencia";
            c7.MaxInputLength = 150;
            c7.Name = "c7";
            c7.ReadOnly = true;
            c8.HeaderText = "Número Referencia";
            c8.Name = "c8";
            c8.ReadOnly = true;
            c9.HeaderText = "valor referencia";
            c9.Name = "c9";
            c9.Visible = false;
            // 
            // panel2
            // 
            panel2.Controls.Add(lblImpuesto2);
            panel2.Controls.Add(cmbImpuesto2);
            panel2.Controls.Add(label11);
            panel2.Controls.Add(label9);
            panel2.Controls.Add(lblImpuesto);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(lblIVA);
            panel2.Controls.Add(lblISR);
            panel2.Controls.Add(lblTotal);
            panel2.Controls.Add(lblSubTotal);
            panel2.Controls.Add(txtISR);
            panel2.Controls.Add(txtIVA);
            panel2.Controls.Add(cmbImpuesto);
            panel2.Controls.Add(label8);
            panel2.Controls.Add(label7);
            panel2.Controls.Add(label6);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(label4);
            panel2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panel2.Location = new System.Drawing.Point(600, 284);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(341, 180);
            panel2.TabIndex = 3;
            // 
            // lblImpuesto2
            // 
            lblImpuesto2.Location = new System.Drawing.Point(222, 64);
            lblImpuesto2.Name = "lblImpuesto2";
            lblImpuesto2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblImpuesto2.Size = new System.Drawing.Size(102, 13);
            lblImpuesto2.TabIndex = 12;
            lblImpuesto2.Text = "$ 0.00";
            lblImpuesto2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbImpuesto2
            // 
            cmbImpuesto2.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbImpuesto2.FormattingEnabled = true;
            cmbImpuesto2.Location = new System.Drawing.Point(102, 63);
            cmbImpuesto2.Name = "cmbImpuesto2";
            cmbImpuesto2.Size = new System.Drawing.Size(104, 23);
            cmbImpuesto2.TabIndex = 1;
            cmbImpuesto2.SelectedValueChanged += new System.EventHandler(this.cmbImpuesto2_SelectedValueChanged);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(24, 61);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(68, 17);
            label11.TabIndex = 11;
            label11.Text = "Impuesto2";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(165, 117);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(18, 17);
            label9.TabIndex = 6;
            label9.Text = "%";
            // 
            // lblImpuesto
            // 
            lblImpuesto.Location = new System.Drawing.Point(222, 38);
            lblImpuesto.Name = "lblImpuesto";
            lblImpuesto.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblImpuesto.Size = new System.Drawing.Size(102, 13);
            lblImpuesto.TabIndex = 8;
            lblImpuesto.Text = "$ 0.00";
            lblImpuesto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(165, 90);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(18, 17);
            label3.TabIndex = 5;
            label3.Text = "%";
            // 
            // lblIVA
            // 
            lblIVA.Location = new System.Drawing.Point(222, 90);
            lblIVA.Name = "lblIVA";
            lblIVA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblIVA.Size = new System.Drawing.Size(102, 13);
            lblIVA.TabIndex = 7;
            lblIVA.Text = "$ 0.00";
            lblIVA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblISR
            // 
            lblISR.Location = new System.Drawing.Point(222, 120);
            lblISR.Name = "lblISR";
            lblISR.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblISR.Size = new System.Drawing.Size(102, 13);
            lblISR.TabIndex = 6;
            lblISR.Text = "$ 0.00";
            lblISR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotal
            // 
            lblTotal.Location = new System.Drawing.Point(222, 150);
            lblTotal.Name = "lblTotal";
            lblTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblTotal.Size = new System.Drawing.Size(102, 13);
            lblTotal.TabIndex = 5;
            lblTotal.Text = "$ 0.00";
            lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSubTotal
            // 
            lblSubTotal.Location = new System.Drawing.Point(222, 12);
            lblSubTotal.Name = "lblSubTotal";
            lblSubTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblSubTotal.Size = new System.Drawing.Size(102, 13);
            lblSubTotal.TabIndex = 9;
            lblSubTotal.Text = "$ 0.00";
            lblSubTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtISR
            // 
            txtISR.Location = new System.Drawing.Point(102, 117);
            txtISR.Name = "txtISR";
            txtISR.Size = new System.Drawing.Size(57, 24);
            txtISR.TabIndex = 3;
            txtISR.Text = "0";
            txtISR.TextAlign = HorizontalAlignment.Right;
            txtISR.KeyDown += new KeyEventHandler(this.txtISR_KeyDown);
            txtISR.KeyPress += new KeyPressEventHandler(this.txtISR_KeyPress);
            txtISR.Leave += new EventHandler(this.txtISR_Leave);
            // 
            // txtIVA
            // 
            txtIVA.Location = new System.Drawing.Point(102, 87);
            txtIVA.Name = "txtIVA";
            txtIVA.Size = new System.Drawing.Size(57, 24);
            txtIVA.TabIndex = 2;
            txtIVA.Text = "0";
            txtIVA.TextAlign = HorizontalAlignment.Right;
            txtIVA.KeyDown += new KeyEventHandler(this.txtIVA_KeyDown);
            txtIVA.KeyPress += new KeyPressEventHandler(this.txtIVA_KeyPress);
            txtIVA.Leave += new EventHandler(this.txtIVA_Leave);
            // 
            // cmbImpuesto
            // 
            cmbImpuesto.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbImpuesto.FormattingEnabled = true;
            cmbImpuesto.Location = new System.Drawing.Point(101, 35);
            cmbImpuesto.Name = "cmbImpuesto";
            cmbImpuesto.Size = new System.Drawing.Size(104, 23);
            cmbImpuesto.TabIndex = 0;
            cmbImpuesto.SelectedValueChanged += new System.EventHandler(this.cmbImpuesto_SelectedValueChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(49, 150);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(36, 17);
            label8.TabIndex = 4;
            label8.Text = "Total";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(3, 120);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(86, 17);
            label7.TabIndex = 3;
            label7.Text = "Retención ISR";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(4, 90);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(87, 17);
            label6.TabIndex = 2;
            label6.Text = "Retención IVA";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(30, 38);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(61, 17);
            label5.TabIndex = 1;
            label5.Text = "Impuesto";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(34, 12);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(55, 17);
            label4.TabIndex = 0;
            label4.Text = "Subtotal";
            // 
            // txtNotas
            // 
            txtNotas.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtNotas.Location = new System.Drawing.Point(192, 126);
            txtNotas.Multiline = true;
            txtNotas.Name = "txtNotas";
            txtNotas.ScrollBars = ScrollBars.Vertical;
            txtNotas.Size = new System.Drawing.Size(315, 167);
            txtNotas.TabIndex = 4;
            txtNotas.Visible = false;
            txtNotas.KeyDown += new KeyEventHandler(this.txtNotas_KeyDown);
            // 
            // btnLimpia
            // 
            btnLimpia.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnLimpia.Image = Resources.Nuevo64;
            btnLimpia.Location = new System.Drawing.Point(947, 92);
            btnLimpia.Name = "btnLimpia";
            btnLimpia.Size = new System.Drawing.Size(75, 67);
            btnLimpia.TabIndex = 4;
            toolTip1.SetToolTip(btnLimpia, "NUEVO [F2]");
            btnLimpia.TextAlign = ContentAlignment.BottomCenter;
            btnLimpia.UseVisualStyleBackColor = true;
            btnLimpia.Click += new System.EventHandler(this.btnLimpia_Click);
            // 
            // btnEsc
            // 
            btnEsc.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnEsc.Image = (System.Drawing.Image)resources.GetObject("btnEsc.Image");
            btnEsc.Location = new System.Drawing.Point(947, 384);
            btnEsc.Name = "btnEsc";
            btnEsc.Size = new System.Drawing.Size(75, 67);
            btnEsc.TabIndex = 8;
            toolTip1.SetToolTip(btnEsc, "SALIR [ESC]");
            btnEsc.TextAlign = ContentAlignment.BottomCenter;
            btnEsc.UseVisualStyleBackColor = true;
            btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnGuarda
            // 
            btnGuarda.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnGuarda.Image = Resources.Guardar64;
            btnGuarda.Location = new System.Drawing.Point(948, 311);
            btnGuarda.Name = "btnGuarda";
            btnGuarda.Size = new System.Drawing.Size(75, 67);
            btnGuarda.TabIndex = 7;
            toolTip1.SetToolTip(btnGuarda, "GRABAR FACTURA [F10]");
            btnGuarda.TextAlign = ContentAlignment.BottomCenter;
            btnGuarda.UseVisualStyleBackColor = true;
            btnGuarda.Click += new System.EventHandler(this.btnGuarda_Click);
            // 
            // btnArticulos
            // 
            btnArticulos.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnArticulos.Image = Resources.CodBarras64;
            btnArticulos.Location = new System.Drawing.Point(947, 238);
            btnArticulos.Name = "btnArticulos";
            btnArticulos.Size = new System.Drawing.Size(75, 67);
            btnArticulos.TabIndex = 6;
            toolTip1.SetToolTip(btnArticulos, "BUSCAR ARTÍCULO [F7]");
            btnArticulos.TextAlign = ContentAlignment.BottomCenter;
            btnArticulos.UseVisualStyleBackColor = true;
            btnArticulos.Click += new System.EventHandler(this.btnArticulos_Click);
            // 
            // btnClientes
            // 
            btnClientes.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnClientes.Image = Resources.BClientes64;
            btnClientes.Location = new System.Drawing.Point(947, 165);
            btnClientes.Name = "btnClientes";
            btnClientes.Size = new System.Drawing.Size(75, 67);
            btnClientes.TabIndex = 5;
            toolTip1.SetToolTip(btnClientes, "BUSCAR CLIENTE [F6]");
            btnClientes.TextAlign = ContentAlignment.BottomCenter;
            btnClientes.UseVisualStyleBackColor = true;
            btnClientes.Click += new System.EventHandler(this.btnClientes_Click);
            // 
            // btnINE
            // 
            btnINE.Enabled = false;
            btnINE.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnINE.Image = Resources.ine72;
            btnINE.Location = new System.Drawing.Point(947, 21);
            btnINE.Name = "btnINE";
            btnINE.Size = new System.Drawing.Size(74, 67);
            btnINE.TabIndex = 9;
            toolTip1.SetToolTip(btnINE, "NUEVO [F2]");
            btnINE.TextAlign = ContentAlignment.BottomCenter;
            btnINE.UseVisualStyleBackColor = true;
            btnINE.Click += new System.EventHandler(this.btnINE_Click);
            // 
            // lblinstruccion
            // 
            lblinstruccion.AutoSize = true;
            lblinstruccion.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblinstruccion.Location = new System.Drawing.Point(16, 322);
            lblinstruccion.Name = "lblinstruccion";
            lblinstruccion.Size = new System.Drawing.Size(469, 23);
            lblinstruccion.TabIndex = 7;
            lblinstruccion.Text = "* Presionar [Alt+D] para cerrar el cuadro de la descripción ";
            lblinstruccion.Visible = false;
            // 
            // ckbINE
            // 
            ckbINE.AutoSize = true;
            ckbINE.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold);
            ckbINE.Location = new System.Drawing.Point(768, 42);
            ckbINE.Name = "ckbINE";
            ckbINE.Size = new System.Drawing.Size(172, 27);
            ckbINE.TabIndex = 1;
            ckbINE.Text = "Complemento INE";
            ckbINE.UseVisualStyleBackColor = true;
            ckbINE.CheckedChanged += new System.EventHandler(this.ckbINE_CheckedChanged);
            // 
            // frmFacturaServicio
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            ClientSize = new System.Drawing.Size(1029, 476);
            Controls.Add(btnINE);
            Controls.Add(ckbINE);
            Controls.Add(btnLimpia);
            Controls.Add(btnEsc);
            Controls.Add(btnGuarda);
            Controls.Add(btnArticulos);
            Controls.Add(btnClientes);
            Controls.Add(panel2);
            Controls.Add(dgvArticulos);
            Controls.Add(panel1);
            Controls.Add(txtNotas);
            Controls.Add(lblinstruccion);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "frmFacturaServicio";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FACTURAR SERVICIOS";
            Load += new System.EventHandler(this.frmfacturaServicio_Load);
            KeyDown += new KeyEventHandler(this.frmfacturaServicio_KeyDown);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvArticulos).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
