namespace PS_FacturarServicios.Ventanas
{
    partial class frmCFDiTipoReferencia
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gpoReferencia = new System.Windows.Forms.GroupBox();
            this.lblTipoReferencia = new System.Windows.Forms.Label();
            this.cmbTipoReferencia = new System.Windows.Forms.ComboBox();
            this.lblNumeroReferencia = new System.Windows.Forms.Label();
            this.txtNumeroReferencia = new System.Windows.Forms.TextBox();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.cmdSalir = new System.Windows.Forms.Button();
            this.gpoReferencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpoReferencia
            // 
            this.gpoReferencia.Controls.Add(this.lblTipoReferencia);
            this.gpoReferencia.Controls.Add(this.cmbTipoReferencia);
            this.gpoReferencia.Controls.Add(this.lblNumeroReferencia);
            this.gpoReferencia.Controls.Add(this.txtNumeroReferencia);
            this.gpoReferencia.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpoReferencia.Location = new System.Drawing.Point(20, 15);
            this.gpoReferencia.Name = "gpoReferencia";
            this.gpoReferencia.Size = new System.Drawing.Size(410, 110);
            this.gpoReferencia.TabIndex = 0;
            this.gpoReferencia.TabStop = false;
            this.gpoReferencia.Text = "REFERENCIA DEL CFDI";
            // 
            // lblTipoReferencia
            // 
            this.lblTipoReferencia.AutoSize = true;
            this.lblTipoReferencia.Location = new System.Drawing.Point(10, 33);
            this.lblTipoReferencia.Name = "lblTipoReferencia";
            this.lblTipoReferencia.Text = "Tipo";
            // 
            // cmbTipoReferencia
            // 
            this.cmbTipoReferencia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoReferencia.Location = new System.Drawing.Point(90, 30);
            this.cmbTipoReferencia.Name = "cmbTipoReferencia";
            this.cmbTipoReferencia.Size = new System.Drawing.Size(300, 27);
            this.cmbTipoReferencia.TabIndex = 0;
            // 
            // lblNumeroReferencia
            // 
            this.lblNumeroReferencia.AutoSize = true;
            this.lblNumeroReferencia.Location = new System.Drawing.Point(10, 70);
            this.lblNumeroReferencia.Name = "lblNumeroReferencia";
            this.lblNumeroReferencia.Text = "Número";
            // 
            // txtNumeroReferencia
            // 
            this.txtNumeroReferencia.Location = new System.Drawing.Point(90, 67);
            this.txtNumeroReferencia.MaxLength = 50;
            this.txtNumeroReferencia.Name = "txtNumeroReferencia";
            this.txtNumeroReferencia.Size = new System.Drawing.Size(300, 27);
            this.txtNumeroReferencia.TabIndex = 1;
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Image = global::PS_FacturarServicios.Properties.Resources.Guardar64;
            this.cmdAceptar.Location = new System.Drawing.Point(130, 135);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(80, 65);
            this.cmdAceptar.TabIndex = 1;
            this.cmdAceptar.Text = "ACEPTAR";
            this.cmdAceptar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // cmdSalir
            // 
            this.cmdSalir.Location = new System.Drawing.Point(240, 135);
            this.cmdSalir.Name = "cmdSalir";
            this.cmdSalir.Size = new System.Drawing.Size(80, 65);
            this.cmdSalir.TabIndex = 2;
            this.cmdSalir.Text = "ESC";
            this.cmdSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSalir.UseVisualStyleBackColor = true;
            this.cmdSalir.Click += new System.EventHandler(this.cmdSalir_Click);
            // 
            // frmCFDiTipoReferencia
            // 
            this.AcceptButton = this.cmdAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            this.CancelButton = this.cmdSalir;
            this.ClientSize = new System.Drawing.Size(450, 215);
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.gpoReferencia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCFDiTipoReferencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TIPO DE REFERENCIA";
            this.Load += new System.EventHandler(this.frmCFDiTipoReferencia_Load);
            this.gpoReferencia.ResumeLayout(false);
            this.gpoReferencia.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpoReferencia;
        private System.Windows.Forms.Label lblTipoReferencia;
        private System.Windows.Forms.ComboBox cmbTipoReferencia;
        private System.Windows.Forms.Label lblNumeroReferencia;
        private System.Windows.Forms.TextBox txtNumeroReferencia;
        private System.Windows.Forms.Button cmdAceptar;
        private System.Windows.Forms.Button cmdSalir;
    }
}
