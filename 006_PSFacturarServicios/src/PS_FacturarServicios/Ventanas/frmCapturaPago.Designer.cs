namespace PS_FacturarServicios.Ventanas
{
    partial class frmCapturaPago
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
            this.gpoPago = new System.Windows.Forms.GroupBox();
            this.lblFormaPago = new System.Windows.Forms.Label();
            this.cmbFormaPago = new System.Windows.Forms.ComboBox();
            this.lblReferencia = new System.Windows.Forms.Label();
            this.txtReferencia = new System.Windows.Forms.TextBox();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.cmdSalir = new System.Windows.Forms.Button();
            this.gpoPago.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpoPago
            // 
            this.gpoPago.Controls.Add(this.lblFormaPago);
            this.gpoPago.Controls.Add(this.cmbFormaPago);
            this.gpoPago.Controls.Add(this.lblReferencia);
            this.gpoPago.Controls.Add(this.txtReferencia);
            this.gpoPago.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpoPago.Location = new System.Drawing.Point(20, 15);
            this.gpoPago.Name = "gpoPago";
            this.gpoPago.Size = new System.Drawing.Size(410, 110);
            this.gpoPago.TabIndex = 0;
            this.gpoPago.TabStop = false;
            this.gpoPago.Text = "FORMA DE PAGO";
            // 
            // lblFormaPago
            // 
            this.lblFormaPago.AutoSize = true;
            this.lblFormaPago.Location = new System.Drawing.Point(10, 33);
            this.lblFormaPago.Name = "lblFormaPago";
            this.lblFormaPago.Text = "Forma";
            // 
            // cmbFormaPago
            // 
            this.cmbFormaPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormaPago.Location = new System.Drawing.Point(90, 30);
            this.cmbFormaPago.Name = "cmbFormaPago";
            this.cmbFormaPago.Size = new System.Drawing.Size(300, 27);
            this.cmbFormaPago.TabIndex = 0;
            this.cmbFormaPago.SelectedIndexChanged += new System.EventHandler(this.cmbFormaPago_SelectedIndexChanged);
            // 
            // lblReferencia
            // 
            this.lblReferencia.AutoSize = true;
            this.lblReferencia.Location = new System.Drawing.Point(10, 70);
            this.lblReferencia.Name = "lblReferencia";
            this.lblReferencia.Text = "Cuenta";
            // 
            // txtReferencia
            // 
            this.txtReferencia.Location = new System.Drawing.Point(90, 67);
            this.txtReferencia.Enabled = false;
            this.txtReferencia.MaxLength = 50;
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(300, 27);
            this.txtReferencia.TabIndex = 1;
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
            // frmCapturaPago
            // 
            this.AcceptButton = this.cmdAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            this.CancelButton = this.cmdSalir;
            this.ClientSize = new System.Drawing.Size(450, 215);
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.gpoPago);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCapturaPago";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAPTURA DEL PAGO";
            this.Load += new System.EventHandler(this.frmCapturaPago_Load);
            this.gpoPago.ResumeLayout(false);
            this.gpoPago.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpoPago;
        private System.Windows.Forms.Label lblFormaPago;
        private System.Windows.Forms.ComboBox cmbFormaPago;
        private System.Windows.Forms.Label lblReferencia;
        private System.Windows.Forms.TextBox txtReferencia;
        private System.Windows.Forms.Button cmdAceptar;
        private System.Windows.Forms.Button cmdSalir;
    }
}
