namespace PS_FacturarServicios.Ventanas
{
    partial class frmINE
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
            this.gpoINE = new System.Windows.Forms.GroupBox();
            this.lblTipoProceso = new System.Windows.Forms.Label();
            this.cmbTipoProceso = new System.Windows.Forms.ComboBox();
            this.lblTipoComite = new System.Windows.Forms.Label();
            this.cmbTipoComite = new System.Windows.Forms.ComboBox();
            this.lblAmbito = new System.Windows.Forms.Label();
            this.cmbAmbito = new System.Windows.Forms.ComboBox();
            this.lblClaveEntidad = new System.Windows.Forms.Label();
            this.txtClaveEntidad = new System.Windows.Forms.TextBox();
            this.lblContabilidad = new System.Windows.Forms.Label();
            this.txtContabilidad = new System.Windows.Forms.TextBox();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.cmdSalir = new System.Windows.Forms.Button();
            this.gpoINE.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpoINE
            // 
            this.gpoINE.Controls.Add(this.lblTipoProceso);
            this.gpoINE.Controls.Add(this.cmbTipoProceso);
            this.gpoINE.Controls.Add(this.lblTipoComite);
            this.gpoINE.Controls.Add(this.cmbTipoComite);
            this.gpoINE.Controls.Add(this.lblAmbito);
            this.gpoINE.Controls.Add(this.cmbAmbito);
            this.gpoINE.Controls.Add(this.lblClaveEntidad);
            this.gpoINE.Controls.Add(this.txtClaveEntidad);
            this.gpoINE.Controls.Add(this.lblContabilidad);
            this.gpoINE.Controls.Add(this.txtContabilidad);
            this.gpoINE.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpoINE.Location = new System.Drawing.Point(20, 15);
            this.gpoINE.Name = "gpoINE";
            this.gpoINE.Size = new System.Drawing.Size(410, 215);
            this.gpoINE.TabIndex = 0;
            this.gpoINE.TabStop = false;
            this.gpoINE.Text = "COMPLEMENTO INE";
            // 
            // lblTipoProceso
            // 
            this.lblTipoProceso.AutoSize = true;
            this.lblTipoProceso.Location = new System.Drawing.Point(10, 33);
            this.lblTipoProceso.Name = "lblTipoProceso";
            this.lblTipoProceso.Text = "Tipo de proceso";
            // 
            // cmbTipoProceso
            // 
            this.cmbTipoProceso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoProceso.Items.AddRange(new object[] { "Ordinario", "Precampaña", "Campaña" });
            this.cmbTipoProceso.Location = new System.Drawing.Point(170, 30);
            this.cmbTipoProceso.Name = "cmbTipoProceso";
            this.cmbTipoProceso.Size = new System.Drawing.Size(220, 27);
            this.cmbTipoProceso.TabIndex = 0;
            // 
            // lblTipoComite
            // 
            this.lblTipoComite.AutoSize = true;
            this.lblTipoComite.Location = new System.Drawing.Point(10, 70);
            this.lblTipoComite.Name = "lblTipoComite";
            this.lblTipoComite.Text = "Tipo de comité";
            // 
            // cmbTipoComite
            // 
            this.cmbTipoComite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoComite.Items.AddRange(new object[] { "", "Ejecutivo Nacional", "Ejecutivo Estatal", "Directivo Estatal" });
            this.cmbTipoComite.Location = new System.Drawing.Point(170, 67);
            this.cmbTipoComite.Name = "cmbTipoComite";
            this.cmbTipoComite.Size = new System.Drawing.Size(220, 27);
            this.cmbTipoComite.TabIndex = 1;
            // 
            // lblAmbito
            // 
            this.lblAmbito.AutoSize = true;
            this.lblAmbito.Location = new System.Drawing.Point(10, 107);
            this.lblAmbito.Name = "lblAmbito";
            this.lblAmbito.Text = "Ámbito";
            // 
            // cmbAmbito
            // 
            this.cmbAmbito.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAmbito.Items.AddRange(new object[] { "", "Local", "Federal" });
            this.cmbAmbito.Location = new System.Drawing.Point(170, 104);
            this.cmbAmbito.Name = "cmbAmbito";
            this.cmbAmbito.Size = new System.Drawing.Size(220, 27);
            this.cmbAmbito.TabIndex = 2;
            // 
            // lblClaveEntidad
            // 
            this.lblClaveEntidad.AutoSize = true;
            this.lblClaveEntidad.Location = new System.Drawing.Point(10, 144);
            this.lblClaveEntidad.Name = "lblClaveEntidad";
            this.lblClaveEntidad.Text = "Clave de la entidad";
            // 
            // txtClaveEntidad
            // 
            this.txtClaveEntidad.MaxLength = 3;
            this.txtClaveEntidad.Location = new System.Drawing.Point(170, 141);
            this.txtClaveEntidad.Name = "txtClaveEntidad";
            this.txtClaveEntidad.Size = new System.Drawing.Size(220, 27);
            this.txtClaveEntidad.TabIndex = 3;
            // 
            // lblContabilidad
            // 
            this.lblContabilidad.AutoSize = true;
            this.lblContabilidad.Location = new System.Drawing.Point(10, 181);
            this.lblContabilidad.Name = "lblContabilidad";
            this.lblContabilidad.Text = "Id de contabilidad";
            // 
            // txtContabilidad
            // 
            this.txtContabilidad.MaxLength = 6;
            this.txtContabilidad.Location = new System.Drawing.Point(170, 178);
            this.txtContabilidad.Name = "txtContabilidad";
            this.txtContabilidad.Size = new System.Drawing.Size(220, 27);
            this.txtContabilidad.TabIndex = 4;
            this.txtContabilidad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtContabilidad_KeyPress);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Image = global::PS_FacturarServicios.Properties.Resources.Guardar64;
            this.cmdAceptar.Location = new System.Drawing.Point(130, 240);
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
            this.cmdSalir.Location = new System.Drawing.Point(240, 240);
            this.cmdSalir.Name = "cmdSalir";
            this.cmdSalir.Size = new System.Drawing.Size(80, 65);
            this.cmdSalir.TabIndex = 2;
            this.cmdSalir.Text = "ESC";
            this.cmdSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSalir.UseVisualStyleBackColor = true;
            this.cmdSalir.Click += new System.EventHandler(this.cmdSalir_Click);
            // 
            // frmINE
            // 
            this.AcceptButton = this.cmdAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            this.CancelButton = this.cmdSalir;
            this.ClientSize = new System.Drawing.Size(450, 320);
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.gpoINE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmINE";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "COMPLEMENTO INE";
            this.Load += new System.EventHandler(this.frmINE_Load);
            this.gpoINE.ResumeLayout(false);
            this.gpoINE.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpoINE;
        private System.Windows.Forms.Label lblTipoProceso;
        private System.Windows.Forms.ComboBox cmbTipoProceso;
        private System.Windows.Forms.Label lblTipoComite;
        private System.Windows.Forms.ComboBox cmbTipoComite;
        private System.Windows.Forms.Label lblAmbito;
        private System.Windows.Forms.ComboBox cmbAmbito;
        private System.Windows.Forms.Label lblClaveEntidad;
        private System.Windows.Forms.TextBox txtClaveEntidad;
        private System.Windows.Forms.Label lblContabilidad;
        private System.Windows.Forms.TextBox txtContabilidad;
        private System.Windows.Forms.Button cmdAceptar;
        private System.Windows.Forms.Button cmdSalir;
    }
}
