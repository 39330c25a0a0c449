using System.Drawing;
using System.Windows.Forms;

namespace PS_ComponentesNET
{
    /// <summary>
    /// Teclado en pantalla de las pantallas táctiles.
    /// </summary>
    public static class Teclados
    {
        /// <summary>
        /// Abre el teclado en pantalla como ventana modal y devuelve lo que se escribió en él.
        /// </summary>
        /// <param name="bNumerico">Solo dígitos.</param>
        /// <param name="bOcultarTexto">Muestra asteriscos en lugar del texto escrito.</param>
        /// <param name="bDecimales">Con bNumerico, permite el punto decimal.</param>
        /// <param name="iLongitud">Número máximo de caracteres.</param>
        /// <param name="iPosicionX">Izquierda de la ventana; con iPosicionY en 0, centrada en la pantalla.</param>
        /// <param name="iPosicionY">Arriba de la ventana.</param>
        /// <returns>El texto escrito, o vacío si se canceló.</returns>
        public static string LlamaTeclado(bool bNumerico, bool bOcultarTexto, bool bDecimales, int iLongitud, int iPosicionX, int iPosicionY)
        {
            string sTeclas = bNumerico ? "789456123" + (bDecimales ? "0." : "0") : "1234567890QWERTYUIOPASDFGHJKLÑZXCVBNM-.";
            Form frmTeclado = new Form();
            frmTeclado.Text = "Teclado";
            frmTeclado.FormBorderStyle = FormBorderStyle.FixedDialog;
            frmTeclado.MaximizeBox = false;
            frmTeclado.MinimizeBox = false;
            frmTeclado.Font = new Font("Calibri", 15.75F);
            frmTeclado.ClientSize = new Size(bNumerico ? 200 : 580, bNumerico ? 320 : 330);
            frmTeclado.StartPosition = (iPosicionX == 0 && iPosicionY == 0) ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
            frmTeclado.Location = new Point(iPosicionX, iPosicionY);

            TextBox txtTexto = new TextBox();
            txtTexto.MaxLength = iLongitud;
            txtTexto.PasswordChar = bOcultarTexto ? '*' : '\0';
            txtTexto.SetBounds(5, 5, frmTeclado.ClientSize.Width - 10, 33);
            txtTexto.KeyPress += delegate (object sender, KeyPressEventArgs e)
            {
                // Con el teclado físico también se filtran las teclas del teclado numérico.
                e.Handled = bNumerico && !(char.IsDigit(e.KeyChar) || e.KeyChar == 8 || (bDecimales && e.KeyChar == '.'));
            };
            frmTeclado.Controls.Add(txtTexto);

            FlowLayoutPanel pnlTeclas = new FlowLayoutPanel();
            pnlTeclas.SetBounds(5, 45, frmTeclado.ClientSize.Width - 10, frmTeclado.ClientSize.Height - 95);
            frmTeclado.Controls.Add(pnlTeclas);
            foreach (char chrTecla in sTeclas + "←")
            {
                Button btnTecla = new Button();
                btnTecla.Text = chrTecla.ToString();
                btnTecla.Size = new Size(50, 50);
                btnTecla.Click += delegate
                {
                    if (btnTecla.Text == "←")
                    {
                        if (txtTexto.Text.Length > 0) { txtTexto.Text = txtTexto.Text.Substring(0, txtTexto.Text.Length - 1); }
                    }
                    else if (txtTexto.Text.Length < iLongitud)
                    {
                        txtTexto.Text += btnTecla.Text;
                    }
                };
                pnlTeclas.Controls.Add(btnTecla);
            }

            Button btnAceptar = new Button();
            btnAceptar.Text = "Aceptar";
            btnAceptar.DialogResult = DialogResult.OK;
            btnAceptar.SetBounds(5, frmTeclado.ClientSize.Height - 45, 95, 40);
            Button btnCancelar = new Button();
            btnCancelar.Text = "Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.SetBounds(frmTeclado.ClientSize.Width - 100, frmTeclado.ClientSize.Height - 45, 95, 40);
            frmTeclado.Controls.Add(btnAceptar);
            frmTeclado.Controls.Add(btnCancelar);
            frmTeclado.AcceptButton = btnAceptar;
            frmTeclado.CancelButton = btnCancelar;

            string sTexto = frmTeclado.ShowDialog() == DialogResult.OK ? txtTexto.Text : "";
            frmTeclado.Dispose();
            return sTexto;
        }
    }
}
