namespace TordaVo
{
    partial class FrmMessageBox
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
            this.lblLinea1 = new System.Windows.Forms.Label();
            this.lblLinea2 = new System.Windows.Forms.Label();
            this.cmdSi = new System.Windows.Forms.Button();
            this.cmdNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLinea1
            // 
            this.lblLinea1.Location = new System.Drawing.Point(12, 15);
            this.lblLinea1.Name = "lblLinea1";
            this.lblLinea1.Size = new System.Drawing.Size(376, 30);
            this.lblLinea1.TabIndex = 0;
            this.lblLinea1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLinea2
            // 
            this.lblLinea2.Location = new System.Drawing.Point(12, 45);
            this.lblLinea2.Name = "lblLinea2";
            this.lblLinea2.Size = new System.Drawing.Size(376, 30);
            this.lblLinea2.TabIndex = 1;
            this.lblLinea2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdSi
            // 
            this.cmdSi.Location = new System.Drawing.Point(80, 90);
            this.cmdSi.Name = "cmdSi";
            this.cmdSi.Size = new System.Drawing.Size(110, 50);
            this.cmdSi.TabIndex = 2;
            this.cmdSi.Text = "Sí";
            this.cmdSi.UseVisualStyleBackColor = true;
            this.cmdSi.Click += new System.EventHandler(this.cmdSi_Click);
            // 
            // cmdNo
            // 
            this.cmdNo.Location = new System.Drawing.Point(210, 90);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.Size = new System.Drawing.Size(110, 50);
            this.cmdNo.TabIndex = 3;
            this.cmdNo.Text = "No";
            this.cmdNo.UseVisualStyleBackColor = true;
            this.cmdNo.Click += new System.EventHandler(this.cmdNo_Click);
            // 
            // FrmMessageBox
            // 
            this.AcceptButton = this.cmdSi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.CancelButton = this.cmdNo;
            this.ClientSize = new System.Drawing.Size(400, 155);
            this.Controls.Add(this.cmdNo);
            this.Controls.Add(this.cmdSi);
            this.Controls.Add(this.lblLinea2);
            this.Controls.Add(this.lblLinea1);
            this.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MENSAJE";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLinea1;
        private System.Windows.Forms.Label lblLinea2;
        private System.Windows.Forms.Button cmdSi;
        private System.Windows.Forms.Button cmdNo;
    }
}
