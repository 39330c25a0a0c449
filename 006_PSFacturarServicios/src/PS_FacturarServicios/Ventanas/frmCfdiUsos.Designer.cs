namespace PS_FacturarServicios.Ventanas
{
    partial class frmCfdiUsos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfdiUsos));
            this.gpoUsoCfdi = new System.Windows.Forms.GroupBox();
            this.cmbUsosCfdi = new System.Windows.Forms.ComboBox();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.cmdSalir = new System.Windows.Forms.Button();
            this.gpoUsoCfdi.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpoUsoCfdi
            // 
            this.gpoUsoCfdi.Controls.Add(this.cmbUsosCfdi);
            this.gpoUsoCfdi.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpoUsoCfdi.Location = new System.Drawing.Point(39, 22);
            this.gpoUsoCfdi.Name = "gpoUsoCfdi";
            this.gpoUsoCfdi.Size = new System.Drawing.Size(371, 100);
            this.gpoUsoCfdi.TabIndex = 9;
            this.gpoUsoCfdi.TabStop = false;
            this.gpoUsoCfdi.Text = "USO PARA CFDI";
            // 
            // cmbUsosCfdi
            // 
            this.cmbUsosCfdi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUsosCfdi.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbUsosCfdi.FormattingEnabled = true;
            this.cmbUsosCfdi.Location = new System.Drawing.Point(26, 41);
            this.cmbUsosCfdi.Name = "cmbUsosCfdi";
            this.cmbUsosCfdi.Size = new System.Drawing.Size(315, 27);
            this.cmbUsosCfdi.TabIndex = 0;
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Image = global::PS_FacturarServicios.Properties.Resources.Guardar64;
            this.cmdAceptar.Location = new System.Drawing.Point(133, 128);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(80, 65);
            this.cmdAceptar.TabIndex = 1;
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // cmdSalir
            // 
            this.cmdSalir.Image = ((System.Drawing.Image)(resources.GetObject("cmdSalir.Image")));
            this.cmdSalir.Location = new System.Drawing.Point(249, 128);
            this.cmdSalir.Name = "cmdSalir";
            this.cmdSalir.Size = new System.Drawing.Size(80, 65);
            this.cmdSalir.TabIndex = 2;
            this.cmdSalir.UseVisualStyleBackColor = true;
            this.cmdSalir.Click += new System.EventHandler(this.cmdSalir_Click);
            // 
            // frmCfdiUsos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            this.ClientSize = new System.Drawing.Size(449, 206);
            this.ControlBox = false;
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.gpoUsoCfdi);
            this.Name = "frmCfdiUsos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmCfdiUsos_Load);
            this.gpoUsoCfdi.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpoUsoCfdi;
        private System.Windows.Forms.ComboBox cmbUsosCfdi;
        private System.Windows.Forms.Button cmdAceptar;
        private System.Windows.Forms.Button cmdSalir;
    }
}
