/*
 * Lets a user list articles filtered by an article-code range and by a first and second tax, shows
 * them in a grid, and passes the chosen filters to FrmReporte through its static fields. On load
 * the tax table is read once into Impuesto, and both tax combos are filled from it. The search
 * button or F10 checks the combo choices, and Ejecuta turns the range boxes and tax checkboxes
 * into a WHERE tail and a FiltroTitulo number. Busqueda then runs the query, swaps tax codes for
 * descriptions and fills the grid. FiltroTitulo is -1 from load until a query has been built, and
 * printing is refused while it is -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PS_Conexiones;
using PS_VariablesGlobales;
using PS_ControlesNET;

namespace PSDefinicionImpuestos
{
    /// <summary>
    /// Single form that owns the filter controls, the result grid and the button and keyboard
    /// handlers that drive the query.
    /// </summary>
    public class FrmConsultas : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtA;
        private System.Windows.Forms.TextBox txtDe;
        private System.Windows.Forms.GroupBox gpbArticulos;
        private System.Windows.Forms.DataGridView dgwMuestra;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnImprime;
        private System.Windows.Forms.Button btnBusca;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkImpuesto2;
        private System.Windows.Forms.CheckBox chkImpuesto1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        /// <summary>
        /// Both tax combos are DropDownList and stay disabled until their checkbox is ticked.
        /// Ejecuta reads Impuesto.Rows[SelectedIndex], so it depends on the combo items being in
        /// the same order as Impuesto's rows.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbImpuesto2;
        private System.Windows.Forms.ComboBox cmbImpuesto1;
        private System.Windows.Forms.CheckBox chkImptoImpte;

        /// <summary>
        /// Replaced by each call to Busqueda with the fresh query result, including the DESC1 and
        /// DESC2 columns that Busqueda overwrites with tax descriptions.
        /// </summary>
        public static DataTable Muestra;
        /// <summary>
        /// Filled once in FrmConsultas_Load from tblImpuestos ordered by COD_IMP. It serves as the
        /// combos' source, the lookup for percentages and codes in Ejecuta, and the
        /// code-to-description map in Busqueda.
        /// </summary>
        public DataTable Impuesto = new DataTable();
        /// <summary>
        /// Match flag for the linear tax lookups in Busqueda; it is shared by both lookups, which
        /// is why Busqueda resets it before each scan.
        /// </summary>
        Boolean Encontrado;
        /// <summary>
        /// CodigoImpuesto1 and CodigoImpuesto2 hold the numeric first and second tax codes taken from the selected combo
        /// rows, and seleccion holds the validation outcome: 1 and 2 are errors, 3 runs the query.
        /// </summary>
        Int32 ContadorImpuestos, CodigoImpuesto1, CodigoImpuesto2, seleccion;
        /// <summary>
        /// Ejecuta first stores only the WHERE/ORDER BY tail here, then prefixes it with the SELECT
        /// and optional join to form the full statement.
        /// </summary>
        String sentenciaSQL;
        /// <summary>
        /// Static, set from the search dialog's pick and read right after it closes; a dialog
        /// closed without a pick leaves it empty.
        /// </summary>
        public static String sCod;
        public FrmConsultas()
        {
            InitializeComponent();
            // With KeyPreview on, the form's KeyDown sees Esc, F2 and F10 even while a text box,
            // combo or the grid has focus.
            KeyPreview = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The F10 button btnBusca is wired to btnGuardar_Click, btnImprime and
        /// both tax combos start disabled, and the read-only grid has four columns that Busqueda
        /// fills by position.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConsultas));
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtA = new System.Windows.Forms.TextBox();
            this.txtDe = new System.Windows.Forms.TextBox();
            this.gpbArticulos = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.dgwMuestra = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbImpuesto2 = new System.Windows.Forms.ComboBox();
            this.cmbImpuesto1 = new System.Windows.Forms.ComboBox();
            this.chkImpuesto2 = new System.Windows.Forms.CheckBox();
            this.chkImpuesto1 = new System.Windows.Forms.CheckBox();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnBusca = new System.Windows.Forms.Button();
            this.btnImprime = new System.Windows.Forms.Button();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.chkImptoImpte = new System.Windows.Forms.CheckBox();
            this.gpbArticulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwMuestra)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 88);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 19);
            this.label3.TabIndex = 1;
            this.label3.Text = "Al";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 32);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "Del";
            // 
            // txtA
            // 
            this.txtA.Location = new System.Drawing.Point(56, 83);
            this.txtA.Margin = new System.Windows.Forms.Padding(4);
            this.txtA.MaxLength = 20;
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(225, 27);
            this.txtA.TabIndex = 3;
            // 
            // txtDe
            // 
            this.txtDe.Location = new System.Drawing.Point(56, 28);
            this.txtDe.Margin = new System.Windows.Forms.Padding(4);
            this.txtDe.MaxLength = 20;
            this.txtDe.Name = "txtDe";
            this.txtDe.Size = new System.Drawing.Size(225, 27);
            this.txtDe.TabIndex = 2;
            // 
            // gpbArticulos
            // 
            this.gpbArticulos.Controls.Add(this.button2);
            this.gpbArticulos.Controls.Add(this.button1);
            this.gpbArticulos.Controls.Add(this.txtDe);
            this.gpbArticulos.Controls.Add(this.txtA);
            this.gpbArticulos.Controls.Add(this.label2);
            this.gpbArticulos.Controls.Add(this.label3);
            this.gpbArticulos.Location = new System.Drawing.Point(16, 18);
            this.gpbArticulos.Margin = new System.Windows.Forms.Padding(4);
            this.gpbArticulos.Name = "gpbArticulos";
            this.gpbArticulos.Padding = new System.Windows.Forms.Padding(4);
            this.gpbArticulos.Size = new System.Drawing.Size(360, 139);
            this.gpbArticulos.TabIndex = 0;
            this.gpbArticulos.TabStop = false;
            this.gpbArticulos.Text = "Artículos";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(291, 79);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(61, 34);
            this.button2.TabIndex = 5;
            this.button2.Text = "...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(291, 25);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(61, 34);
            this.button1.TabIndex = 4;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dgwMuestra
            // 
            this.dgwMuestra.AllowUserToAddRows = false;
            this.dgwMuestra.AllowUserToDeleteRows = false;
            this.dgwMuestra.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgwMuestra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwMuestra.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgwMuestra.Location = new System.Drawing.Point(17, 183);
            this.dgwMuestra.Margin = new System.Windows.Forms.Padding(4);
            this.dgwMuestra.Name = "dgwMuestra";
            this.dgwMuestra.ReadOnly = true;
            this.dgwMuestra.RowHeadersVisible = false;
            this.dgwMuestra.Size = new System.Drawing.Size(849, 452);
            this.dgwMuestra.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Código Principal";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Descripción Artículo";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Primer Impuesto";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Segundo Impuesto";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkImptoImpte);
            this.groupBox1.Controls.Add(this.cmbImpuesto2);
            this.groupBox1.Controls.Add(this.cmbImpuesto1);
            this.groupBox1.Controls.Add(this.chkImpuesto2);
            this.groupBox1.Controls.Add(this.chkImpuesto1);
            this.groupBox1.Location = new System.Drawing.Point(412, 18);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(453, 139);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impuestos";
            // 
            // cmbImpuesto2
            // 
            this.cmbImpuesto2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImpuesto2.Enabled = false;
            this.cmbImpuesto2.FormattingEnabled = true;
            this.cmbImpuesto2.Location = new System.Drawing.Point(169, 67);
            this.cmbImpuesto2.Margin = new System.Windows.Forms.Padding(4);
            this.cmbImpuesto2.Name = "cmbImpuesto2";
            this.cmbImpuesto2.Size = new System.Drawing.Size(275, 27);
            this.cmbImpuesto2.TabIndex = 3;
            // 
            // cmbImpuesto1
            // 
            this.cmbImpuesto1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImpuesto1.Enabled = false;
            this.cmbImpuesto1.FormattingEnabled = true;
            this.cmbImpuesto1.Location = new System.Drawing.Point(169, 32);
            this.cmbImpuesto1.Margin = new System.Windows.Forms.Padding(4);
            this.cmbImpuesto1.Name = "cmbImpuesto1";
            this.cmbImpuesto1.Size = new System.Drawing.Size(275, 27);
            this.cmbImpuesto1.TabIndex = 2;
            // 
            // chkImpuesto2
            // 
            this.chkImpuesto2.AutoSize = true;
            this.chkImpuesto2.Location = new System.Drawing.Point(20, 69);
            this.chkImpuesto2.Margin = new System.Windows.Forms.Padding(4);
            this.chkImpuesto2.Name = "chkImpuesto2";
            this.chkImpuesto2.Size = new System.Drawing.Size(100, 23);
            this.chkImpuesto2.TabIndex = 1;
            this.chkImpuesto2.Text = "Impuesto 2";
            this.chkImpuesto2.UseVisualStyleBackColor = true;
            this.chkImpuesto2.Click += new System.EventHandler(this.chkImpuesto2_Click);
            // 
            // chkImpuesto1
            // 
            this.chkImpuesto1.AutoSize = true;
            this.chkImpuesto1.Location = new System.Drawing.Point(20, 34);
            this.chkImpuesto1.Margin = new System.Windows.Forms.Padding(4);
            this.chkImpuesto1.Name = "chkImpuesto1";
            this.chkImpuesto1.Size = new System.Drawing.Size(100, 23);
            this.chkImpuesto1.TabIndex = 0;
            this.chkImpuesto1.Text = "Impuesto 1";
            this.chkImpuesto1.UseVisualStyleBackColor = true;
            this.chkImpuesto1.Click += new System.EventHandler(this.chkImpuesto1_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Image = global::PSDefinicionImpuestos.Properties.Resources.Salir641;
            this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSalir.Location = new System.Drawing.Point(563, 643);
            this.btnSalir.Margin = new System.Windows.Forms.Padding(4);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(93, 88);
            this.btnSalir.TabIndex = 6;
            this.btnSalir.Text = "ESC";
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnBusca
            // 
            this.btnBusca.Image = global::PSDefinicionImpuestos.Properties.Resources.Preview64;
            this.btnBusca.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBusca.Location = new System.Drawing.Point(360, 643);
            this.btnBusca.Margin = new System.Windows.Forms.Padding(4);
            this.btnBusca.Name = "btnBusca";
            this.btnBusca.Size = new System.Drawing.Size(93, 88);
            this.btnBusca.TabIndex = 4;
            this.btnBusca.Text = "F10";
            this.btnBusca.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBusca.UseVisualStyleBackColor = true;
            this.btnBusca.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnImprime
            // 
            this.btnImprime.Enabled = false;
            this.btnImprime.Image = global::PSDefinicionImpuestos.Properties.Resources.Imprimir64;
            this.btnImprime.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnImprime.Location = new System.Drawing.Point(461, 643);
            this.btnImprime.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprime.Name = "btnImprime";
            this.btnImprime.Size = new System.Drawing.Size(93, 88);
            this.btnImprime.TabIndex = 5;
            this.btnImprime.Text = "Alt+&P";
            this.btnImprime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnImprime.UseVisualStyleBackColor = true;
            this.btnImprime.Click += new System.EventHandler(this.btnImprime_Click);
            // 
            // btnNuevo
            // 
            this.btnNuevo.Image = global::PSDefinicionImpuestos.Properties.Resources.Nuevo64;
            this.btnNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNuevo.Location = new System.Drawing.Point(259, 643);
            this.btnNuevo.Margin = new System.Windows.Forms.Padding(4);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(93, 88);
            this.btnNuevo.TabIndex = 3;
            this.btnNuevo.Text = "F2";
            this.btnNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // chkImptoImpte
            // 
            this.chkImptoImpte.AutoSize = true;
            this.chkImptoImpte.Location = new System.Drawing.Point(20, 108);
            this.chkImptoImpte.Margin = new System.Windows.Forms.Padding(4);
            this.chkImptoImpte.Name = "chkImptoImpte";
            this.chkImptoImpte.Size = new System.Drawing.Size(162, 23);
            this.chkImptoImpte.TabIndex = 4;
            this.chkImptoImpte.Text = "Impuesto en importe";
            this.chkImptoImpte.UseVisualStyleBackColor = true;
            // 
            // FrmConsultas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(881, 746);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gpbArticulos);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnBusca);
            this.Controls.Add(this.btnImprime);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.dgwMuestra);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(887, 771);
            this.MinimumSize = new System.Drawing.Size(887, 732);
            this.Name = "FrmConsultas";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DEFINICIÓN DE IMPUESTOS";
            this.Load += new System.EventHandler(this.FrmConsultas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConsultas_KeyDown);
            this.gpbArticulos.ResumeLayout(false);
            this.gpbArticulos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwMuestra)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void FrmConsultas_Load(object sender, EventArgs e)
        {
            // -1 means no query has been built yet, so btnImprime_Click will refuse to open the
            // report.
            FrmReporte.FiltroTitulo = -1;
            System.Data.Common.DbConnection ConexionBd = null;
            // A connection is opened only for this read and closed right after the table is
            // returned.
            ConexionBd = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            Impuesto = Conexiones.DevuelveDataTable(ConexionBd, "SELECT COD_IMP, DES_IMP, POR_IMP FROM tblImpuestos ORDER BY COD_IMP");
            ConexionBd.Close();
            // Each combo shows DES_IMP as its text and keeps COD_IMP as the value, both taken from
            // the cached Impuesto table.
            ControlesNetGeneral.LlenaCombo(cmbImpuesto1, Impuesto, "DES_IMP", "COD_IMP");
            ControlesNetGeneral.LlenaCombo(cmbImpuesto2, Impuesto, "DES_IMP", "COD_IMP");
        }

        private void FrmConsultas_KeyDown(object sender, KeyEventArgs e)
        {
            // All shortcut keys go through Funciones so that they share one dispatch with the
            // buttons' actions.
            Funciones(e);
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not only this form, and is the same action as Esc in
            // Funciones.
            Application.Exit();
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            // Same reset as F2 in Funciones.
            LimpiaControles();
        }

        private void btnImprime_Click(object sender, EventArgs e)
        {
            // FiltroTitulo becomes 1 to 16 only inside Ejecuta, so this guard blocks the report
            // until a search has been run.
            if (FrmReporte.FiltroTitulo == -1)
            {
                MessageBox.Show("Es necesario realizar consulta para ver el reporte", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The filter values are read from the controls at the moment of printing. The tax
                // filters pass the combo's displayed description, and the range passes the raw box
                // text without quote doubling.
                FrmReporte.Filtro1 = cmbImpuesto1.Text;
                FrmReporte.Filtro2 = cmbImpuesto2.Text;
                FrmReporte.Del = txtDe.Text;
                FrmReporte.Al = txtA.Text;
                // Shown modally, so this form waits until the report window is closed.
                FrmReporte frm = new FrmReporte();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Handler for btnBusca (F10 button). A ticked tax whose combo has no selection blocks the
        /// query. Tax 1 is checked first, so if both ticked combos are empty only the tax 1 message
        /// appears. It repeats the F10 branch of Funciones, so any change must be made in both
        /// places.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e)
        {            
            if (chkImpuesto1.Checked && (cmbImpuesto1.Text == "" ))
            {
                seleccion = 1;
            }
            else
                if (chkImpuesto2.Checked && (cmbImpuesto2.Text == ""))
                {
                    seleccion = 2;
                }
                else
                {
                    seleccion = 3;
                }

            // seleccion is always set to 1, 2 or 3 just above, so the default branch is never
            // taken.
            switch (seleccion)
            {
                case 1:
                    MessageBox.Show("Favor de seleccionar el dato del impuesto1", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case 2:
                    MessageBox.Show("Favor de seleccionar el dato del impuesto2", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case 3:
                    Ejecuta();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When the user clicks, Checked already holds the new state, so the combo's enabled state
        /// follows the tick. Setting Checked from code does not raise Click, which is why
        /// LimpiaControles disables the combos itself.
        /// </summary>
        private void chkImpuesto1_Click(object sender, EventArgs e)
        {
            if (chkImpuesto1.Checked)
            {
                cmbImpuesto1.Enabled = true;
            }
            else
            {
                // Unticking disables the combo but keeps its selection; Ejecuta reads a combo only
                // when its checkbox is ticked.
                cmbImpuesto1.Enabled = false;                
            }
        }

        private void chkImpuesto2_Click(object sender, EventArgs e)
        {
            if (chkImpuesto2.Checked)
            {
                cmbImpuesto2.Enabled = true;
            }
            else
            {
                cmbImpuesto2.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the query into the static Muestra table, then replaces each row's first and second
        /// tax codes with their descriptions from Impuesto; a code that Impuesto lacks keeps the
        /// query's value. After that it copies code, description and both tax descriptions into
        /// the grid.
        /// </summary>
        private void Busqueda(String sentencia)
        {
            System.Data.Common.DbConnection cnn = null;
            cnn = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            // The connection is used only for this read, and the DataTable stays usable after it
            // is closed.
            Muestra = Conexiones.DevuelveDataTable(cnn, sentencia);
            cnn.Close();
            // For each result row, the first tax (COD_IMP) and the second tax (IMP2_ART) are each
            // looked up by linear scan of Impuesto, stopping at the first match.
            for (int i = 0; Muestra.Rows.Count > i; i++)
            {
                Encontrado = false;
                ContadorImpuestos = 0;
                // Codes are compared as text via ToString. For example, a row with COD_IMP 3
                // against Impuesto codes 1, 2, 3 advances ContadorImpuestos 0, 1, 2, matches at 2,
                // and writes that row's DES_IMP into DESC1.
                while ((Encontrado == false) && ContadorImpuestos < Impuesto.Rows.Count)
                {
                    if (Muestra.Rows[i]["COD_IMP"].ToString() == Impuesto.Rows[ContadorImpuestos]["COD_IMP"].ToString())
                    {
                        Muestra.Rows[i]["DESC1"] = Impuesto.Rows[ContadorImpuestos]["DES_IMP"];
                        Encontrado = true;
                    }
                    else
                    {
                        ContadorImpuestos = ContadorImpuestos + 1;
                    }
                }
                Encontrado = false;
                ContadorImpuestos = 0;
                // Encontrado and ContadorImpuestos are fields reused for each lookup, so they must be
                // reset before the second-tax scan.
                while ((Encontrado == false) && ContadorImpuestos < Impuesto.Rows.Count)
                {
                    if (Muestra.Rows[i]["IMP2_ART"].ToString() == Impuesto.Rows[ContadorImpuestos]["COD_IMP"].ToString())
                    {
                        Muestra.Rows[i]["DESC2"] = Impuesto.Rows[ContadorImpuestos]["DES_IMP"];
                        Encontrado = true;
                    }
                    else
                    {
                        ContadorImpuestos = ContadorImpuestos + 1;
                    }
                }
            }
            // The same four-element array is reused for every row; Rows.Add copies its values into
            // Column1 to Column4 in order when each row is created.
            String[] muestra = new String[4];
            for (int i = 0; Muestra.Rows.Count > i; i++)
            {
                muestra[0] = Muestra.Rows[i]["COD1_ART"].ToString();
                muestra[1] = Muestra.Rows[i]["DES1_ART"].ToString();
                muestra[2] = Muestra.Rows[i]["DESC1"].ToString();
                muestra[3] = Muestra.Rows[i]["DESC2"].ToString();
                dgwMuestra.Rows.Add(muestra);

            }
            // An empty result leaves the grid empty and shows a message instead of enabling
            // printing.
            if (Muestra.Rows.Count > 0)
            {
                btnImprime.Enabled = true;
            }
            else
            {
                MessageBox.Show("No hay datos disponibles con los filtros seleccionados", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns the form to its just-loaded state without querying the database again. The
        /// combos are rebuilt from the cached Impuesto table, which also drops their selections.
        /// </summary>
        private void LimpiaControles()
        {
            txtA.Text = "";
            txtDe.Text = "";
            // Setting Checked in code does not fire the Click handlers, so the combos are disabled
            // explicitly a few lines below.
            chkImpuesto1.Checked = false;
            chkImpuesto2.Checked = false;
            dgwMuestra.Rows.Clear();
            cmbImpuesto1.Items.Clear();
            cmbImpuesto2.Items.Clear();
            cmbImpuesto1.Enabled = false;
            cmbImpuesto2.Enabled = false;
            ControlesNetGeneral.LlenaCombo(cmbImpuesto1, Impuesto, "DES_IMP", "COD_IMP");
            ControlesNetGeneral.LlenaCombo(cmbImpuesto2, Impuesto, "DES_IMP", "COD_IMP");
            // Printing is blocked again until the next search.
            FrmReporte.FiltroTitulo = -1;
            btnImprime.Enabled = false;
        }

        /// <summary>
        /// Picks one of 16 branches from four inputs: whether txtDe and txtA are non-empty and
        /// whether each tax box is ticked. FiltroTitulo equals 1 + 8·(De filled) + 4·(A filled) +
        /// 2·(tax 1 ticked) + 1·(tax 2 ticked). For example, A filled with tax 2 ticked gives 1 + 4
        /// + 1 = 6. Each branch also passes the matching POR_IMP percentages to FrmReporte.
        /// </summary>
        private void Ejecuta()
        {
            sentenciaSQL = "";
            String JoinImptoImporte = "";
            // Single quotes are doubled for use inside SQL string literals; for example, AB'C
            // becomes AB''C. Only the range branches use these copies, while FrmReporte gets the
            // raw text.
            String De = txtDe.Text.Replace("'", "''");
            String Al = txtA.Text.Replace("'", "''");
            // The grid is cleared before each query so that results from earlier searches do not
            // pile up.
            dgwMuestra.Rows.Clear();
            FrmReporte.Del = txtDe.Text;
            FrmReporte.Al = txtA.Text;
            // The inner join keeps only articles with at least one tblUndCosPreArt row where
            // IMPTO_IMP > 0, and the same choice is passed to the report.
            if (chkImptoImpte.Checked == true)
            {
                FrmReporte.IncluirImptoImporte = true;
                JoinImptoImporte = " INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART AND tblUndCosPreArt.IMPTO_IMP>0 ";
            }
            else
            {
                FrmReporte.IncluirImptoImporte = false;
            }
            // Emptiness is tested on the raw text, so a box that holds only spaces counts as
            // filled and produces a range condition.
            if ((txtDe.Text == "") && (txtA.Text == "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == false))
            {
                FrmReporte.FiltroTitulo = 1;
                sentenciaSQL = " ORDER BY tblCatArticulos.COD1_ART";
            }
            else
                if ((txtDe.Text == "") && (txtA.Text == "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == true))
                {
                    FrmReporte.FiltroTitulo = 2;
                    // Tax 2 filters on IMP2_ART and tax 1 on COD_IMP. Convert.ToInt32 throws if
                    // the selected COD_IMP text is not an integer, and the number is placed in the
                    // SQL unquoted.
                    FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                    CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                    sentenciaSQL = " WHERE IMP2_ART = " + CodigoImpuesto2 + " ORDER BY tblCatArticulos.COD1_ART";
                }
                else
                    if ((txtDe.Text == "") && (txtA.Text == "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == false))
                    {
                        FrmReporte.FiltroTitulo = 3;
                        FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                        // SelectedIndex comes from cmbImpuesto1, which the button and F10 checks
                        // have already confirmed has a selection whenever its box is ticked.
                        CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                        sentenciaSQL = " WHERE COD_IMP = " + CodigoImpuesto1 + " ORDER BY tblCatArticulos.COD1_ART";
                    }
                    else
                        if ((txtDe.Text == "") && (txtA.Text == "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == true))
                        {
                            FrmReporte.FiltroTitulo = 4;
                            FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                            FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                            CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                            CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                            sentenciaSQL = " WHERE (COD_IMP = " + CodigoImpuesto1 + ") AND (IMP2_ART = " + CodigoImpuesto2 + ") ORDER BY tblCatArticulos.COD1_ART";

                        }
                        else
                            if ((txtDe.Text == "") && (txtA.Text != "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == false))
                            {
                                FrmReporte.FiltroTitulo = 5;
                                // With only Al filled, the range is open below and bounded above
                                // by Al, inclusive.
                                sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART <= '" + Al + "') ORDER BY tblCatArticulos.COD1_ART";
                            }
                            else
                                if ((txtDe.Text == "") && (txtA.Text != "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == true))
                                {
                                    FrmReporte.FiltroTitulo = 6;
                                    FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                                    CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                                    sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART <= '" + Al + "') AND (IMP2_ART = " + CodigoImpuesto2 + ") ORDER BY tblCatArticulos.COD1_ART";
                                }
                                else
                                    if ((txtDe.Text == "") && (txtA.Text != "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == false))
                                    {
                                        FrmReporte.FiltroTitulo = 7;
                                        FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                                        CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                                        sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART <= '" + Al + "') AND (COD_IMP = " + CodigoImpuesto1 + ") ORDER BY tblCatArticulos.COD1_ART";
                                    }
                                    else
                                        if ((txtDe.Text == "") && (txtA.Text != "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == true))
                                        {
                                            FrmReporte.FiltroTitulo = 8;
                                            FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                                            FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                                            CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                                            CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                                            sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART <= '" + Al + "') AND (COD_IMP = " + CodigoImpuesto1 + ") AND (IMP2_ART = " + CodigoImpuesto2 + ") ORDER BY tblCatArticulos.COD1_ART";

                                        }
                                        else
                                            if ((txtDe.Text != "") && (txtA.Text == "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == false))
                                            {
                                                FrmReporte.FiltroTitulo = 9;
                                                // With only De filled, the range is open above and
                                                // bounded below by De, inclusive.
                                                sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART >= '" + De + "') ORDER BY tblCatArticulos.COD1_ART";
                                            }
                                            else
                                                if ((txtDe.Text != "") && (txtA.Text == "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == true))
                                                {
                                                    FrmReporte.FiltroTitulo = 10;
                                                    FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                                                    CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                                                    sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART >= '" + De + "') AND (IMP2_ART = " + CodigoImpuesto2 + ") ORDER BY tblCatArticulos.COD1_ART";
                                                }
                                                else
                                                    if ((txtDe.Text != "") && (txtA.Text == "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == false))
                                                    {
                                                        FrmReporte.FiltroTitulo = 11;
                                                        FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                                                        CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                                                        sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART >= '" + De + "') AND (COD_IMP = " + CodigoImpuesto1 + ") ORDER BY tblCatArticulos.COD1_ART";
                                                    }
                                                    else
                                                        if ((txtDe.Text != "") && (txtA.Text == "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == true))
                                                        {
                                                            FrmReporte.FiltroTitulo = 12;
                                                            FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                                                            FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                                                            CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                                                            CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                                                            sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART >= '" + De + "') AND (COD_IMP = " + CodigoImpuesto1 + ") AND (IMP2_ART = " + CodigoImpuesto2 + ") ORDER BY tblCatArticulos.COD1_ART";

                                                        }
                                                        else
                                                            if ((txtDe.Text != "") && (txtA.Text != "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == false))
                                                            {
                                                                FrmReporte.FiltroTitulo = 13;
                                                                // BETWEEN includes both ends. Codes are compared as
                                                                // strings under the database's collation, so for
                                                                // example '10' falls between '1' and '2'.
                                                                sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART BETWEEN '" + De + "' AND '" + Al + "') ORDER BY tblCatArticulos.COD1_ART";
                                                            }
                                                            else
                                                                if ((txtDe.Text != "") && (txtA.Text != "") && (chkImpuesto1.Checked == false) && (chkImpuesto2.Checked == true))
                                                                {
                                                                    FrmReporte.FiltroTitulo = 14;
                                                                    FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                                                                    CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                                                                    sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART BETWEEN '" + De + "' AND '" + Al + "') AND (IMP2_ART = " + CodigoImpuesto2 + ") ORDER BY tblCatArticulos.COD1_ART";

                                                                }
                                                                else
                                                                    if ((txtDe.Text != "") && (txtA.Text != "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == false))
                                                                    {
                                                                        FrmReporte.FiltroTitulo = 15;
                                                                        FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                                                                        CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                                                                        sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART BETWEEN '" + De + "' AND '" + Al + "') AND (COD_IMP = " + CodigoImpuesto1 + ") ORDER BY tblCatArticulos.COD1_ART";

                                                                    }
                                                                    else
                                                                        if ((txtDe.Text != "") && (txtA.Text != "") && (chkImpuesto1.Checked == true) && (chkImpuesto2.Checked == true))
                                                                        {
                                                                            FrmReporte.FiltroTitulo = 16;
                                                                            FrmReporte.porcentaje1 = Impuesto.Rows[cmbImpuesto1.SelectedIndex]["POR_IMP"].ToString();
                                                                            FrmReporte.porcentaje2 = Impuesto.Rows[cmbImpuesto2.SelectedIndex]["POR_IMP"].ToString();
                                                                            CodigoImpuesto1 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto1.SelectedIndex]["COD_IMP"].ToString());
                                                                            CodigoImpuesto2 = Convert.ToInt32(Impuesto.Rows[cmbImpuesto2.SelectedIndex]["COD_IMP"].ToString());
                                                                            // Both bounds and both taxes are filled, which is
                                                                            // the most restrictive combination and branch 16.
                                                                            sentenciaSQL = " WHERE (tblCatArticulos.COD1_ART BETWEEN '" + De + "' AND '" + Al + "') AND (COD_IMP = " + CodigoImpuesto1 + ") AND (IMP2_ART = " + CodigoImpuesto2 + ") ORDER BY tblCatArticulos.COD1_ART";

                                                                        }
            // DES2_ART is selected twice only to create the DESC1 and DESC2 columns, which
            // Busqueda then overwrites with tax descriptions. DISTINCT is needed because the
            // optional join can match several tblUndCosPreArt rows for one article, and each
            // article should appear once. JoinImptoImporte must sit between the FROM table and the WHERE/ORDER
            // BY tail built above.
            sentenciaSQL = "SELECT DISTINCT tblCatArticulos.COD1_ART, DES1_ART, DES2_ART AS DESC1, DES2_ART AS DESC2, COD_IMP, IMP2_ART FROM tblCatArticulos" + JoinImptoImporte + sentenciaSQL;
            // Busqueda runs the statement, resolves the tax descriptions and fills the grid.
            Busqueda(sentenciaSQL);
        }

        /// <summary>
        /// Esc, F2 and F10 are checked in separate if statements, but a single key event carries
        /// one KeyCode, so at most one action runs.
        /// </summary>
        private void Funciones(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Application.Exit();
            }
            if (e.KeyCode == Keys.F2)
            {
                LimpiaControles();
            }
            if (e.KeyCode == Keys.F10)
            {
                if (chkImpuesto1.Checked && (cmbImpuesto1.Text == ""))
                {
                    seleccion = 1;
                }
                else
                    if (chkImpuesto2.Checked && (cmbImpuesto2.Text == ""))
                    {
                        seleccion = 2;
                    }
                    else
                    {
                        seleccion = 3;
                    }

                switch (seleccion)
                {
                    case 1:
                        MessageBox.Show("Favor de seleccionar el dato del impuesto1", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 2:
                        MessageBox.Show("Favor de seleccionar el dato del impuesto2", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 3:
                        Ejecuta();
                        break;
                    default:
                        break;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens a modal article search over tblCatArticulos, with four listed codes excluded,
            // on a fresh connection created for the dialog.
            EllaZo.FrmBusqueda frm = new EllaZo.FrmBusqueda("SELECT COD1_ART AS Código, DES1_ART AS Nombre FROM tblCatArticulos WHERE (COD1_ART NOT IN ('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')) ORDER BY COD1_ART", Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD));
            frm.ShowDialog();
            // txtDe is overwritten with whatever the dialog reports, whether or not a row was
            // picked.
            sCod = frm.idSeleccionado;
            txtDe.Text = sCod;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Same search dialog as button1_Click, but its result fills the upper bound in txtA.
            EllaZo.FrmBusqueda frm = new EllaZo.FrmBusqueda("SELECT COD1_ART AS Código, DES1_ART AS Nombre FROM tblCatArticulos WHERE (COD1_ART NOT IN ('VTADIA','DEPURADO','PSECOMISION','PS_CFDI33_GLOBAL_SAT')) ORDER BY COD1_ART", Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD));
            frm.ShowDialog();
            sCod = frm.idSeleccionado;
            txtA.Text = sCod;
        }
    }
}
