/*
 * Shows a read-only grid of rows for the user to pick one, leaving the first-column value of the
 * chosen row in idSeleccionado, or an empty string when the form closes without a pick. On load it
 * runs the query given to the constructor. When the TA_ACT general parameter is not "0", it drops
 * rows whose code belongs to the article group named by TA_AGR. A text filter instead queries the
 * article catalogue directly, by code or by name depending on the last grid column clicked.
 * Double-click or Enter picks a row; Escape, the exit button or any other close clears the
 * selection.
 */
using System;
using PS_ControlesNET;
using PS_Conexiones;
using PS_Registros;
using System.Windows.Forms;
using System.Data.Common;

namespace EllaZo
{
    public partial class FrmBusqueda : Form
    {
        /// <summary>
        /// SQL run on load; its first column is the value returned on a pick, and on the exclusion
        /// path its first two columns become Código and Nombre.
        /// </summary>
        private string sentencia;
        /// <summary>
        /// The list shown before any filter; Actualizar and an empty filter redisplay it without
        /// querying again.
        /// </summary>
        private System.Data.DataTable tablaDeDatos;
        private System.Data.DataTable tablaArticulosTA;
        private System.Data.DataTable tabla;
        /// <summary>
        /// Name of the last grid column clicked or entered on; "Código" makes the filter search by
        /// code, anything else, including null before any click, by name.
        /// </summary>
        internal string nombreColumna;
        internal string id;
        internal string codigota;
        internal string activo;
        /// <summary>
        /// Set only by a pick; FrmBusqueda_FormClosed clears idSeleccionado while it is false.
        /// </summary>
        internal bool elegido;
        private DbConnection conexion;
        public string idSeleccionado = "";
        
        public FrmBusqueda(string sentencia, DbConnection conexionBD)
        {
            InitializeComponent();
            conexion = conexionBD;
            // KeyPreview lets FrmBusqueda_KeyDown see Escape even while the grid or the text box
            // has focus.
            this.KeyPreview = true;
            this.sentencia = sentencia;
            
        }
        private void FrmBusqueda_Load(object sender, EventArgs e)
        {


            elegido = false;
            // Only the exact string "0" shows the query result unchanged; any other value takes
            // the group exclusion path.
            activo = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexion, "SELECT TA_ACT FROM tblParametrosGenerales");
            if (activo == "0")
            {
                tablaDeDatos = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, sentencia);
            }
            else
            {
                tabla = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, sentencia);
                codigota = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexion, "SELECT TA_AGR FROM tblParametrosGenerales");
                // The group code is converted to a 16-bit integer, so TA_AGR must hold a number in
                // that range.
                tablaArticulosTA = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, "SELECT COD1_ART AS 'Código' FROM tblGpoArticulos WHERE COD_AGR=" + Convert.ToInt16(codigota));
                tablaDeDatos = JuntaTablasArticulos(tabla, tablaArticulosTA);
            }
            ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);

        }

        /// <summary>
        /// Returns Tabla1's rows, as Código and Nombre from its first two columns, minus those
        /// whose code also appears in Tabla2's first column. VTADIA, DEPURADO, PSECOMISION,
        /// PS_CFDI33_GLOBAL_SAT and PS_PEDIDO_CARGO_SERV never count as a match, so they are always
        /// kept. Example: Tabla1 codes A, VTADIA, B and Tabla2 codes A, VTADIA give VTADIA and B.
        /// </summary>
        private System.Data.DataTable JuntaTablasArticulos(System.Data.DataTable Tabla1, System.Data.DataTable Tabla2)
        {
            int renglonesTabla1;
            int renglonesTabla2;
            System.Data.DataRow row;
            System.Data.DataTable TablaReducida = new System.Data.DataTable();

            TablaReducida.Columns.Add("Código");
            TablaReducida.Columns.Add("Nombre");

            renglonesTabla1 = Tabla1.Rows.Count;
            renglonesTabla2 = Tabla2.Rows.Count;
            bool encontrado;

            for (int i = 0; i < renglonesTabla1; i++)
            {
                encontrado = false;
                for (int j = 0; j < renglonesTabla2; j++)
                {
                    if ((Tabla1.Rows[i][0].ToString() != "VTADIA" && Tabla1.Rows[i][0].ToString() != "DEPURADO" && Tabla1.Rows[i][0].ToString() != "PSECOMISION" &&
                        Tabla1.Rows[i][0].ToString() != "PS_CFDI33_GLOBAL_SAT" && Tabla1.Rows[i][0].ToString() != "PS_PEDIDO_CARGO_SERV") &&
                        (Tabla2.Rows[j][0].ToString() != "VTADIA" && Tabla2.Rows[j][0].ToString() != "DEPURADO" && Tabla2.Rows[j][0].ToString() != "PSECOMISION" &&
                        Tabla2.Rows[j][0].ToString() != "PS_CFDI33_GLOBAL_SAT" && Tabla2.Rows[j][0].ToString() != "PS_PEDIDO_CARGO_SERV") &&
                        (Tabla1.Rows[i][0].ToString() == Tabla2.Rows[j][0].ToString()))
                    {
                        encontrado = true;
                        // Pushing j past the end stops the inner loop at the first match.
                        j = renglonesTabla2 + 1;
                    }
                }
                if (!encontrado)
                {
                    row = TablaReducida.NewRow();
                    row["Código"] = Tabla1.Rows[i][0].ToString();
                    row["Nombre"] = Tabla1.Rows[i][1].ToString();
                    TablaReducida.Rows.Add(row);
                }
            }
            return TablaReducida;

        }
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);

        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // A non-empty filter ignores the load query and the group exclusion and searches all
            // of tblCatArticulos; an empty filter restores the loaded list.
            if (txtFiltro.Text != "")
            {
                System.Data.DataTable Tabla;
                String sTipo;
                if (nombreColumna == "Código")
                {
                    sTipo = "COD1_ART";
                }
                else
                {
                    sTipo = "DES1_ART";
                }
                // Doubling quotes keeps the typed text inside the LIKE literal; matches may fall
                // anywhere in the field and come sorted by the searched column.
                Tabla = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, "SELECT COD1_ART AS Código, DES1_ART AS Nombre FROM tblCatArticulos WHERE " + sTipo + " LIKE '%" + txtFiltro.Text.Replace("'", "''") + "%' ORDER BY " + sTipo);

                ControlesNetGeneral.LlenaGrid(dgvBusqueda, Tabla);
            }
            else
            {
                ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
                
            }

        }

        private void dgvBusqueda_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int columna = e.ColumnIndex;
            // Column header clicks also set the name, so clicking a header chooses the filter
            // field.
            if (columna >= 0)
            {
                nombreColumna = dgvBusqueda.Columns[columna].Name.ToString();
            }

        }

        private void dgvBusqueda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The selected value is always taken from the first column, whichever cell was
            // clicked; a double-click on the column headers picks nothing.
            if (e.RowIndex >= 0)
            {
                idSeleccionado = dgvBusqueda[0, e.RowIndex].Value.ToString();
                elegido = true;
                Close();
            }
        }

        private void FrmBusqueda_KeyDown(object sender,KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                idSeleccionado = "";
                Close();
            }
        }

        private void dgvBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            // With no rows (a filter that found nothing) there is no current cell to pick.
            if (e.KeyCode == Keys.Enter && dgvBusqueda.CurrentCell != null)
            {
                int columna = dgvBusqueda.CurrentCellAddress.X;
                nombreColumna = dgvBusqueda.Columns[columna].Name.ToString();
                // As with double-click, the value comes from the first column; the current column
                // only sets the filter field.
                idSeleccionado = dgvBusqueda[0, dgvBusqueda.CurrentCell.RowIndex].Value.ToString();
                elegido = true;
                Close();
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            idSeleccionado = "";
            Close();
        }

        private void FrmBusqueda_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Covers closing by the title bar or any path other than a pick, so only a pick leaves
            // a value.
            if (elegido == false)
            {
                idSeleccionado = "";
            }
        }
        
    }
}
