using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PS_ControlesNET;
using PS_FacturarServicios.Clases;

namespace PS_FacturarServicios.Ventanas
{
    /// <summary>
    /// Forma de pago de la factura del cliente. Al aceptar deja clsFunciones.bFormaPago en true,
    /// sFormaPago con el COD_FRP y sReferenciaCFDI con la cuenta o referencia del pago.
    /// </summary>
    public partial class frmCapturaPago : Form
    {
        private clsFunciones funciones = new clsFunciones();
        private DataTable dtbFormasPago;
        private string sCodigoCliente;

        public frmCapturaPago(string sCodigoCliente)
        {
            InitializeComponent();
            this.sCodigoCliente = sCodigoCliente;
        }

        private void frmCapturaPago_Load(object sender, EventArgs e)
        {
            cmdAceptar.BackColor = Color.FromArgb(210, 230, 245);
            cmdSalir.BackColor = Color.FromArgb(210, 230, 245);

            // Sin confirmar hasta que se acepte.
            clsFunciones.bFormaPago = false;
            clsFunciones.sFormaPago = "";
            clsFunciones.sReferenciaCFDI = "";

            dtbFormasPago = funciones.dtFormasPago(sCodigoCliente);
            ControlesNetGeneral.LlenaCombo(cmbFormaPago, dtbFormasPago, "DES_FRP", "COD_FRP");
            if (cmbFormaPago.Items.Count > 0)
                cmbFormaPago.SelectedIndex = 0;
        }

        private string CodigoFormaPago()
        {
            return dtbFormasPago.Rows[cmbFormaPago.SelectedIndex]["COD_FRP"].ToString();
        }

        /// <summary>
        /// Las formas que piden referencia (REF_FRP) y las tarjetas piden la cuenta del pago.
        /// </summary>
        private void cmbFormaPago_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sCodigo = CodigoFormaPago();

            txtReferencia.Enabled = funciones.iFormaPago(sCodigo) != 0 || funciones.VerificarFormaDePagoTC(Convert.ToInt32(sCodigo)) != 0;
            if (!txtReferencia.Enabled)
                txtReferencia.Text = "";
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            if (cmbFormaPago.SelectedIndex < 0 || (txtReferencia.Enabled && txtReferencia.Text.Trim() == ""))
            {
                MessageBox.Show("Seleccione la forma de pago y capture su referencia", "Pago", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            clsFunciones.sFormaPago = CodigoFormaPago();
            clsFunciones.sReferenciaCFDI = txtReferencia.Text.Trim();
            clsFunciones.bFormaPago = true;
            Close();
        }

        private void cmdSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
