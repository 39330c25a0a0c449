namespace PS_FacturarServicios.Ventanas
{
    partial class frmCfdiConfirma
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
            this.gpoConfirmacion = new System.Windows.Forms.GroupBox();
            this.lblConfirmacion = new System.Windows.Forms.Label();
            this.txtConfirmacion = new System.Windows.Forms.TextBox();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.cmdSalir = new System.Windows.Forms.Button();
            this.gpoConfirmacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpoConfirmacion
            // 
            this.gpoConfirmacion.Controls.Add(this.lblConfirmacion);
            this.gpoConfirmacion.Controls.Add(this.txtConfirmacion);
            this.gpoConfirmacion.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpoConfirmacion.Location = new System.Drawing.Point(20, 15);
            this.gpoConfirmacion.Name = "gpoConfirmacion";
            this.gpoConfirmacion.Size = new System.Drawing.Size(410, 110);
            this.gpoConfirmacion.TabIndex = 0;
            this.gpoConfirmacion.TabStop = false;
            this.gpoConfirmacion.Text = "TOTAL SOBRE EL LÍMITE DEL CFDI";
            // 
            // lblConfirmacion
            // 
            this.lblConfirmacion.AutoSize = true;
            this.lblConfirmacion.Location = new System.Drawing.Point(10, 48);
            this.lblConfirmacion.Name = "lblConfirmacion";
            this.lblConfirmacion.Text = "Clave";
            // 
            // txtConfirmacion
            // 
            this.txtConfirmacion.Location = new System.Drawing.Point(90, 45);
            this.txtConfirmacion.MaxLength = 5;
            this.txtConfirmacion.Name = "txtConfirmacion";
            this.txtConfirmacion.Size = new System.Drawing.Size(300, 27);
            this.txtConfirmacion.TabIndex = 0;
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
            // frmCfdiConfirma
            // 
            this.AcceptButton = this.cmdAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            this.CancelButton = this.cmdSalir;
            this.ClientSize = new System.Drawing.Size(450, 215);
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.gpoConfirmacion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCfdiConfirma";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONFIRMACIÓN DEL CFDI";
            this.Load += new System.EventHandler(this.frmCfdiConfirma_Load);
            this.gpoConfirmacion.ResumeLayout(false);
            this.gpoConfirmacion.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpoConfirmacion;
        private System.Windows.Forms.Label lblConfirmacion;
        private System.Windows.Forms.TextBox txtConfirmacion;
        private System.Windows.Forms.Button cmdAceptar;
        private System.Windows.Forms.Button cmdSalir;
    }
}
