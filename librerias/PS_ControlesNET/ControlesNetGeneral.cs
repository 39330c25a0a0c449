using System.Data;
using System.Windows.Forms;

namespace PS_ControlesNET
{
    /// <summary>
    /// Funciones generales para llenar los controles de las ventanas con los datos de una tabla.
    /// </summary>
    static class ControlesNetGeneral
    {
        /// <summary>
        /// Llena el combo con un elemento por renglón, en el orden de la tabla, para que
        /// SelectedIndex sea el índice del renglón.
        /// </summary>
        /// <param name="cmbCombo">Combo a llenar.</param>
        /// <param name="dtbDatos">Tabla con los datos.</param>
        /// <param name="sCampoMostrar">Columna que se muestra.</param>
        /// <param name="sCampoValor">Columna del código del renglón.</param>
        public static void LlenaCombo(ComboBox cmbCombo, DataTable dtbDatos, string sCampoMostrar, string sCampoValor)
        {
            cmbCombo.Items.Clear();
            foreach (DataRow drwRenglon in dtbDatos.Rows)
            {
                cmbCombo.Items.Add(drwRenglon[sCampoMostrar].ToString());
            }
        }


        /// <summary>
        /// Llena el grid con las columnas de la tabla, cada una con el nombre de su columna, y sus
        /// renglones.
        /// </summary>
        /// <param name="dgvGrid">Grid a llenar.</param>
        /// <param name="dtbDatos">Tabla con los datos.</param>
        public static void LlenaGrid(DataGridView dgvGrid, DataTable dtbDatos)
        {
            dgvGrid.Rows.Clear();
            dgvGrid.Columns.Clear();
            foreach (DataColumn dcoColumna in dtbDatos.Columns)
            {
                dgvGrid.Columns.Add(dcoColumna.ColumnName, dcoColumna.ColumnName);
            }
            foreach (DataRow drwRenglon in dtbDatos.Rows)
            {
                dgvGrid.Rows.Add(drwRenglon.ItemArray);
            }
        }
    }
}
