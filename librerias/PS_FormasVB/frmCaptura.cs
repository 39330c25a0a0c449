/*
 * Builds a fixed-size modal dialog with one caption and text box per label, stacked 32 pixels
 * apart, and Accept and Cancel buttons below them. Callers fill arrCampos and set Valida before
 * ShowDialog; Enter triggers Accept, which closes with OK only when Valida returns true, while
 * Escape or Cancel closes with Cancel unchecked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PS_FormasVB
{
    /// <summary>
    /// Ventana de captura de las formas: una caja de texto por etiqueta (txtCampo0, txtCampo1...),
    /// Aceptar y Cancelar. Aceptar cierra solo si Valida da verdadero.
    /// </summary>
    internal class frmCaptura : Form
    {
        internal TextBox[] arrCampos;
        internal Func<bool> Valida;

        internal frmCaptura(string sTitulo, params string[] arrEtiquetas)
        {
            Text = sTitulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            // Each field takes 32 pixels plus room for the button row: two labels give 50 + 64 =
            // 114, with buttons at y 76.
            ClientSize = new Size(340, 50 + 32 * arrEtiquetas.Length);
            arrCampos = new TextBox[arrEtiquetas.Length];
            for (int i = 0; i < arrEtiquetas.Length; i++)
            {
                Controls.Add(new Label { Text = arrEtiquetas[i], Location = new Point(12, 15 + 32 * i), Size = new Size(150, 20) });
                arrCampos[i] = new TextBox { Name = "txtCampo" + i, Location = new Point(165, 12 + 32 * i), Size = new Size(160, 20) };
                Controls.Add(arrCampos[i]);
            }
            Button btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Location = new Point(165, 12 + 32 * arrEtiquetas.Length), Size = new Size(75, 25) };
            // Only Cancel carries a DialogResult, so Accept closes solely through its click
            // handler.
            Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(250, 12 + 32 * arrEtiquetas.Length), Size = new Size(75, 25) };
            btnAceptar.Click += btnAceptar_Click;
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A false result keeps the dialog open so Valida can show its own message and clear
            // fields.
            if (Valida())
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
