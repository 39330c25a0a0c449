using System;
using System.Drawing;
using System.Windows.Forms;
using PS_VariablesGlobales;

namespace PS_FacturarServicios.Ventanas
{
    /// <summary>
    /// Clave de confirmación del PAC para un CFDI cuyo total rebasa el límite. La deja en
    /// Globales.sConfirmaCfdi; al cancelar queda vacía.
    /// </summary>
    public partial class frmCfdiConfirma : Form
    {
        public frmCfdiConfirma()
        {
            InitializeComponent();
        }

        private void frmCfdiConfirma_Load(object sender, EventArgs e)
        {
            cmdAceptar.BackColor = Color.FromArgb(210, 230, 245);
            cmdSalir.BackColor = Color.FromArgb(210, 230, 245);
            Globales.sConfirmaCfdi = "";
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            Globales.sConfirmaCfdi = txtConfirmacion.Text.Trim();
            Close();
        }

        private void cmdSalir_Click(object sender, EventArgs e)
        {
            Globales.sConfirmaCfdi = "";
            Close();
        }
    }
}
