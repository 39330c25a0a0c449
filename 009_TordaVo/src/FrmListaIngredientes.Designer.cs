namespace TordaVo
{
    partial class FrmListaIngredientes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLista = new System.Windows.Forms.Label();
            this.cboListas = new System.Windows.Forms.ComboBox();
            this.cmdNueva = new System.Windows.Forms.Button();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.txtCodigoLista = new System.Windows.Forms.TextBox();
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.lblArticulo = new System.Windows.Forms.Label();
            this.txtArticulo = new System.Windows.Forms.TextBox();
            this.dgvIngredientes = new System.Windows.Forms.DataGridView();
            this.cmdGuardar = new System.Windows.Forms.Button();
            this.cmdBorrar = new System.Windows.Forms.Button();
            this.cmdSalir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLista
            // 
            this.lblLista.Location = new System.Drawing.Point(12, 15);
            this.lblLista.Name = "lblLista";
            this.lblLista.Size = new System.Drawing.Size(90, 24);
            this.lblLista.TabIndex = 0;
            this.lblLista.Text = "Lista";
            // 
            // cboListas
            // 
            this.cboListas.DisplayMember = "NOMBRE";
            this.cboListas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListas.Location = new System.Drawing.Point(110, 12);
            this.cboListas.Name = "cboListas";
            this.cboListas.SelectionChangeCommitted += new System.EventHandler(this.cboListas_SelectionChangeCommitted);
            this.cboListas.Size = new System.Drawing.Size(300, 27);
            this.cboListas.TabIndex = 1;
            this.cboListas.ValueMember = "CODIGO";
            // 
            // cmdNueva
            // 
            this.cmdNueva.Click += new System.EventHandler(this.cmdNueva_Click);
            this.cmdNueva.Location = new System.Drawing.Point(430, 8);
            this.cmdNueva.Name = "cmdNueva";
            this.cmdNueva.Size = new System.Drawing.Size(100, 36);
            this.cmdNueva.TabIndex = 2;
            this.cmdNueva.Text = "Nueva";
            this.cmdNueva.UseVisualStyleBackColor = true;
            // 
            // lblCodigo
            // 
            this.lblCodigo.Location = new System.Drawing.Point(12, 55);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(90, 24);
            this.lblCodigo.TabIndex = 3;
            this.lblCodigo.Text = "Código";
            // 
            // txtCodigoLista
            // 
            this.txtCodigoLista.Location = new System.Drawing.Point(110, 52);
            this.txtCodigoLista.Name = "txtCodigoLista";
            this.txtCodigoLista.ReadOnly = true;
            this.txtCodigoLista.Size = new System.Drawing.Size(80, 27);
            this.txtCodigoLista.TabIndex = 4;
            // 
            // lblNombre
            // 
            this.lblNombre.Location = new System.Drawing.Point(12, 95);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(90, 24);
            this.lblNombre.TabIndex = 5;
            this.lblNombre.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(110, 92);
            this.txtNombre.MaxLength = 100;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(420, 27);
            this.txtNombre.TabIndex = 6;
            // 
            // lblArticulo
            // 
            this.lblArticulo.Location = new System.Drawing.Point(12, 135);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(90, 24);
            this.lblArticulo.TabIndex = 7;
            this.lblArticulo.Text = "Ingrediente";
            // 
            // txtArticulo
            // 
            this.txtArticulo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArticulo_KeyDown);
            this.txtArticulo.Location = new System.Drawing.Point(110, 132);
            this.txtArticulo.MaxLength = 20;
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(160, 27);
            this.txtArticulo.TabIndex = 8;
            // 
            // dgvIngredientes
            // 
            this.dgvIngredientes.AllowUserToAddRows = false;
            this.dgvIngredientes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.dgvIngredientes.Location = new System.Drawing.Point(12, 175);
            this.dgvIngredientes.Name = "dgvIngredientes";
            this.dgvIngredientes.Size = new System.Drawing.Size(520, 280);
            this.dgvIngredientes.TabIndex = 9;
            // 
            // cmdGuardar
            // 
            this.cmdGuardar.Click += new System.EventHandler(this.cmdGuardar_Click);
            this.cmdGuardar.Location = new System.Drawing.Point(545, 175);
            this.cmdGuardar.Name = "cmdGuardar";
            this.cmdGuardar.Size = new System.Drawing.Size(85, 60);
            this.cmdGuardar.TabIndex = 10;
            this.cmdGuardar.Text = "Guardar";
            this.cmdGuardar.UseVisualStyleBackColor = true;
            // 
            // cmdBorrar
            // 
            this.cmdBorrar.Click += new System.EventHandler(this.cmdBorrar_Click);
            this.cmdBorrar.Location = new System.Drawing.Point(545, 245);
            this.cmdBorrar.Name = "cmdBorrar";
            this.cmdBorrar.Size = new System.Drawing.Size(85, 60);
            this.cmdBorrar.TabIndex = 11;
            this.cmdBorrar.Text = "Borrar";
            this.cmdBorrar.UseVisualStyleBackColor = true;
            // 
            // cmdSalir
            // 
            this.cmdSalir.Click += new System.EventHandler(this.cmdSalir_Click);
            this.cmdSalir.Location = new System.Drawing.Point(545, 395);
            this.cmdSalir.Name = "cmdSalir";
            this.cmdSalir.Size = new System.Drawing.Size(85, 60);
            this.cmdSalir.TabIndex = 12;
            this.cmdSalir.Text = "Salir";
            this.cmdSalir.UseVisualStyleBackColor = true;
            // 
            // FrmListaIngredientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.CancelButton = this.cmdSalir;
            this.ClientSize = new System.Drawing.Size(642, 467);
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdBorrar);
            this.Controls.Add(this.cmdGuardar);
            this.Controls.Add(this.dgvIngredientes);
            this.Controls.Add(this.txtArticulo);
            this.Controls.Add(this.lblArticulo);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtCodigoLista);
            this.Controls.Add(this.lblCodigo);
            this.Controls.Add(this.cmdNueva);
            this.Controls.Add(this.cboListas);
            this.Controls.Add(this.lblLista);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmListaIngredientes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LISTAS DE INGREDIENTES SELECCIONABLES";
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLista;
        private System.Windows.Forms.ComboBox cboListas;
        private System.Windows.Forms.Button cmdNueva;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.TextBox txtCodigoLista;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.TextBox txtNombre;
        private System.Windows.Forms.Label lblArticulo;
        private System.Windows.Forms.TextBox txtArticulo;
        private System.Windows.Forms.DataGridView dgvIngredientes;
        private System.Windows.Forms.Button cmdGuardar;
        private System.Windows.Forms.Button cmdBorrar;
        private System.Windows.Forms.Button cmdSalir;
    }
}
