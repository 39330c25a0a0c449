using System;
using System.Drawing;
using System.Windows.Forms;
using PS_FacturarServicios.Clases;
using PS_VariablesGlobales;

namespace PS_FacturarServicios.Ventanas
{
    /// <summary>
    /// Datos del complemento INE de la factura: tipo de proceso, tipo de comité, ámbito, clave de
    /// la entidad y id de contabilidad. Al aceptar los deja en Globales, de donde los toma F10.
    /// </summary>
    public partial class frmINE : Form
    {
        private clsFunciones funciones = new clsFunciones();

        public frmINE()
        {
            InitializeComponent();
        }

        private void frmINE_Load(object sender, EventArgs e)
        {
            cmdAceptar.BackColor = Color.FromArgb(210, 230, 245);
            cmdSalir.BackColor = Color.FromArgb(210, 230, 245);

            cmbTipoProceso.Text = Globales.TipoProceso;
            if (cmbTipoProceso.SelectedIndex < 0)
                cmbTipoProceso.SelectedIndex = 0;
            cmbTipoComite.Text = Globales.TipoComite;
            cmbAmbito.Text = Globales.Ambito;
            txtClaveEntidad.Text = Globales.ClaveEntidad;
            txtContabilidad.Text = Globales.ClaveContabilidad;
        }

        /// <summary>
        /// El id de contabilidad solo admite dígitos: F10 lo convierte a entero.
        /// </summary>
        private void txtContabilidad_KeyPress(object sender, KeyPressEventArgs e)
        {
            funciones.SoloNumeros(e);
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            Globales.TipoProceso = cmbTipoProceso.Text;
            Globales.TipoComite = cmbTipoComite.Text;
            Globales.Ambito = cmbAmbito.Text;
            Globales.ClaveEntidad = txtClaveEntidad.Text.Trim().ToUpper();
            Globales.ClaveContabilidad = txtContabilidad.Text.Trim();
            Close();
        }

        private void cmdSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
