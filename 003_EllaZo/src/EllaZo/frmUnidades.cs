/*
 * Lists the units of article codArt from tblUndCosPreArt, ordered by equivalence, moves the grid
 * to the row matching the incoming unidad, and returns the chosen unit in unidad. The caller must
 * set codArt and unidad before showing the form, because Load reads both. Accepting, by button or
 * double-click, sets bElegida. FormClosed uses that flag to clear unidad on any other close.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using PS_ControlesNET;
using PacificSoftDLL;

namespace EllaZo
{
    /// <summary>
    /// Lista las unidades del artículo (tblUndCosPreArt) con la actual marcada y devuelve la
    /// elegida en unidad, o vacío si se cancela.
    /// </summary>
    public partial class frmUnidades : Form
    {
        private DbConnection conexion;
        /// <summary>
        /// Set only in btnAceptar_Click; FormClosed reads it to tell an accepted close from a
        /// cancelled one.
        /// </summary>
        private bool bElegida = false;

        public string unidad { get; set; }
        public string codArt { get; set; }

        public frmUnidades(DbConnection conexionBD)
        {
            InitializeComponent();
            conexion = conexionBD;
            unidad = "";
            codArt = "";
        }

        private void frmUnidades_Load(object sender, EventArgs e)
        {
            ControlesNetGeneral.LlenaGrid(dgvUnidades, DevuelvePrecios.DevuelveTabla(conexion, "SELECT COD_UND AS Unidad, EQV_UND AS Equivalencia FROM tblUndCosPreArt WHERE COD1_ART=? ORDER BY EQV_UND", codArt));
            foreach (DataGridViewRow row in dgvUnidades.Rows)
            {
                // If several rows match, the last one stays current; with no match the grid keeps
                // its default row.
                if (row.Cells[0].Value.ToString() == unidad)
                {
                    dgvUnidades.CurrentCell = row.Cells[0];
                }
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (dgvUnidades.CurrentRow != null)
            {
                unidad = dgvUnidades.CurrentRow.Cells[0].Value.ToString();
                bElegida = true;
                Close();
            }
        }

        private void dgvUnidades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnAceptar_Click(sender, e);
        }

        private void frmUnidades_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!bElegida)
            {
                // Any close without accepting empties unidad, even one the caller preset.
                unidad = "";
            }
        }
    }
}
