using System;
using System.Data;
using System.Windows.Forms;

namespace TordaVo
{
    /// <summary>
    /// Listas de ingredientes seleccionables: se crea o se edita una lista (nombre, ingredientes,
    /// cantidad y unidad) y se guarda o se borra.
    /// </summary>
    public partial class FrmListaIngredientes : Form
    {
        /// <summary>
        /// Ingredientes de la lista en pantalla: COD_ART, DES1_ART, CANT_ING, UND_ING.
        /// </summary>
        private DataTable dtblIngredientes;

        public FrmListaIngredientes()
        {
            InitializeComponent();
            ActualizarComboDeListas();
        }

        private void ActualizarComboDeListas()
        {
            // Binding the list resets the selection, so clear it; SelectionChangeCommitted fires
            // only when the user picks a list, so nothing loads until then.
            cboListas.DataSource = clsBLL.ExecuteSearchQuery("SELECT COD_LISTA AS CODIGO, NOM_LISTA AS NOMBRE FROM tblListasSeleccNombre");
            cboListas.SelectedIndex = -1;
        }

        /// <summary>
        /// Muestra el nombre y los ingredientes de la lista; una lista nueva queda vacía.
        /// </summary>
        private void MuestraLista(string strCodLista)
        {
            txtCodigoLista.Text = strCodLista;
            DataTable dtblNombre = clsDAL.GetTblListasSeleccionablesNombre(strCodLista);
            // With no name row, as for a new list, the name box is left empty.
            txtNombre.Text = dtblNombre.Rows.Count > 0 ? dtblNombre.Rows[0][0].ToString() : "";
            // The grid columns are then set by position, so the query must return COD_ART,
            // DES1_ART, CANT_ING and UND_ING in that order. Only quantity and unit stay editable.
            dtblIngredientes = clsDAL.GetTblListasSeleccionablesParaAgregarLista(strCodLista);
            dgvIngredientes.DataSource = dtblIngredientes;
            dgvIngredientes.Columns[0].HeaderText = "Código";
            dgvIngredientes.Columns[1].HeaderText = "Ingrediente";
            dgvIngredientes.Columns[1].Width = 180;
            dgvIngredientes.Columns[2].HeaderText = "Cantidad";
            dgvIngredientes.Columns[3].HeaderText = "Unidad";
            dgvIngredientes.Columns[0].ReadOnly = true;
            dgvIngredientes.Columns[1].ReadOnly = true;
        }

        private void LimpiaPantalla()
        {
            txtCodigoLista.Text = "";
            txtNombre.Text = "";
            txtArticulo.Text = "";
            dgvIngredientes.DataSource = null;
            // With the table null, Enter in the code box and Save do nothing until a list is shown
            // again.
            dtblIngredientes = null;
            ActualizarComboDeListas();
        }

        private void Mensaje(string strLinea1, string strLinea2)
        {
            FrmMessageBox frmMB = new FrmMessageBox(strLinea1, strLinea2, true);
            frmMB.ShowDialog();
        }

        private void cboListas_SelectionChangeCommitted(object sender, EventArgs e)
        {
            MuestraLista(cboListas.SelectedValue.ToString());
        }

        private void cmdNueva_Click(object sender, EventArgs e)
        {
            // Clear the combo first so it does not keep naming the list that was on screen.
            cboListas.SelectedIndex = -1;
            MuestraLista(clsDAL.GetIngredienteMaxCodLista());
            txtNombre.Focus();
        }

        /// <summary>
        /// Enter en el código agrega el ingrediente a la lista, con cantidad 1 y su unidad base.
        /// </summary>
        private void txtArticulo_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter counts. It is ignored with an empty code or when no list is loaded.
            if (e.KeyCode != Keys.Enter || txtArticulo.Text == "" || dtblIngredientes == null) { return; }
            DataTable dtblArticulo = clsBLL.GetIngredienteParaAgregarLista(txtArticulo.Text.ToUpper());
            if (dtblArticulo.Rows.Count == 0)
            {
                Mensaje("El ingrediente no existe.", txtArticulo.Text);
                return;
            }
            // Single quotes are doubled so a code containing one does not break the Select filter.
            // A code already in the list is rejected.
            if (dtblIngredientes.Select("COD_ART = '" + dtblArticulo.Rows[0][0].ToString().Replace("'", "''") + "'").Length > 0)
            {
                Mensaje("El ingrediente ya existe.", "No es posible agregarlo.");
                return;
            }
            // The row is added by position, so the lookup must return its columns in the grid
            // table's order.
            dtblIngredientes.Rows.Add(dtblArticulo.Rows[0].ItemArray);
            txtArticulo.Text = "";
        }

        private void cmdGuardar_Click(object sender, EventArgs e)
        {
            if (dtblIngredientes == null) { return; }
            // Commit the cell being edited so a quantity typed but not yet left is included in
            // what is saved.
            dgvIngredientes.EndEdit();
            if (txtNombre.Text.Trim() == "")
            {
                Mensaje("Debe escribir el nombre", "de la lista.");
                return;
            }
            // Only code, quantity and unit are sent, in the view's current row order. The name is
            // saved trimmed.
            if (clsDAL.SetIngredientesAgregadosLista(txtCodigoLista.Text, txtNombre.Text.Trim(),
                dtblIngredientes.DefaultView.ToTable(false, "COD_ART", "CANT_ING", "UND_ING")))
            {
                // Clearing also reloads the combo, so a new or renamed list shows up.
                LimpiaPantalla();
            }
            else
            {
                Mensaje("Ha ocurrido un error al querer", "guardar la lista.");
            }
        }

        private void cmdBorrar_Click(object sender, EventArgs e)
        {
            if (txtCodigoLista.Text == "") { return; }
            FrmMessageBox frmMB = new FrmMessageBox("¿Está seguro que desea borrar", "la lista " + txtNombre.Text + "?");
            frmMB.ShowDialog();
            // Anything but Sí, including Esc or closing the window, leaves the list untouched.
            if (!frmMB.bMessageResponse) { return; }
            if (clsDAL.DelTblListasSeleccionables(txtCodigoLista.Text))
            {
                LimpiaPantalla();
            }
            else
            {
                Mensaje("Ha ocurrido un error al querer", "borrar la lista.");
            }
        }

        private void cmdSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
