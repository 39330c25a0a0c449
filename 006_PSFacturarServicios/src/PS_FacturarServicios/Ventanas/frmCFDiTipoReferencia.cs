using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PS_ControlesNET;
using PS_FacturarServicios.Clases;

namespace PS_FacturarServicios.Ventanas
{
    /// <summary>
    /// Tipo y número de la referencia del CFDI de un renglón de la factura. Deja la elección en
    /// clsFunciones.sNombre, sNumeroReferencia y sTipoReferencia; al cancelar quedan vacías.
    /// </summary>
    public partial class frmCFDiTipoReferencia : Form
    {
        private DataTable dtbTiposReferencia;

        public frmCFDiTipoReferencia()
        {
            InitializeComponent();
        }

        private void frmCFDiTipoReferencia_Load(object sender, EventArgs e)
        {
            cmdAceptar.BackColor = Color.FromArgb(210, 230, 245);
            cmdSalir.BackColor = Color.FromArgb(210, 230, 245);

            // Vacías hasta que se acepte, para que cancelar o cerrar no deje una referencia.
            clsFunciones.sNombre = "";
            clsFunciones.sNumeroReferencia = "";
            clsFunciones.sTipoReferencia = "";

            dtbTiposReferencia = new clsFunciones().dtTipoReferencia();
            ControlesNetGeneral.LlenaCombo(cmbTipoReferencia, dtbTiposReferencia, "DES_REF", "COD_REF");
            if (cmbTipoReferencia.Items.Count > 0)
                cmbTipoReferencia.SelectedIndex = 0;
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            if (cmbTipoReferencia.SelectedIndex < 0 || txtNumeroReferencia.Text.Trim() == "")
            {
                MessageBox.Show("Seleccione el tipo y capture el número de la referencia", "Referencia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DataRow drwTipo = dtbTiposReferencia.Rows[cmbTipoReferencia.SelectedIndex];
            clsFunciones.sNombre = drwTipo["DES_REF"].ToString();
            clsFunciones.sTipoReferencia = drwTipo["COD_REF"].ToString();
            clsFunciones.sNumeroReferencia = txtNumeroReferencia.Text.Trim();
            Close();
        }

        private void cmdSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
