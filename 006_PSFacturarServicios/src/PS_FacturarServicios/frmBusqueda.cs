/*
 * This modal search dialog fills a read-only grid from the caller's query and hands the chosen
 * code back through Globales.sCodigoSeleccionado. The constructor clears that global and takes the
 * table kind from bytTablaBusqueda. Load runs the query on the borrowed connection and, for
 * articles, may drop the codes of a configured group. Filtering runs a fresh LIKE query, while
 * Refresh and an empty filter redisplay the startup rows. Choosing a row sets the code and
 * bBandera, and FormClosed erases the code while the flag is false.
 */
using PS_ControlesNET;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PS_Conexiones;
using pvg = PS_VariablesGlobales.Globales;

namespace PS_FacturarServicios
{
    public partial class FrmBusqueda : Form
    {
        private string sentencia;
        /// <summary>
        /// tablaDeDatos keeps the rows loaded in Load and is what Refresh and an empty filter show
        /// again; tabla and tablasDeDatos2 are the two inputs merged for articles.
        /// </summary>
        private DataTable tablaDeDatos, tablasDeDatos2, tabla;
        private byte tablaBusqueda;

        /// <summary>
        /// Name of the grid column that held the current cell when a row was chosen; btnFiltrar
        /// searches the code column only when this equals "Código", otherwise the description or
        /// name column.
        /// </summary>
        internal string sCampo;
        internal string sCodigoTA;
        internal string sActivoTA;
        /// <summary>
        /// True once a row has been chosen; FormClosed relies on it to keep or clear the selected
        /// code.
        /// </summary>
        internal bool bBandera;
        System.Data.Common.DbConnection conexion;

        public FrmBusqueda(string sentencia, System.Data.Common.DbConnection conexionBD)
        {
            InitializeComponent();
            conexion = conexionBD;
            pvg.sCodigoSeleccionado = "";
            tablaBusqueda = pvg.bytTablaBusqueda;
            if (tablaBusqueda == 0) tablaBusqueda = 1; // articulos por predeterminado
            // KeyPreview lets FrmBusqueda_KeyDown see Escape even when the grid or the text box
            // has focus.
            KeyPreview = true;
            this.sentencia = sentencia;
        }

        private void FrmBusqueda_Load(object sender, EventArgs e)
        {
            bBandera = false;
            btnActualizar.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            btnFiltrar.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            btnSalir.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);

            switch (tablaBusqueda)
            {
                case 1: // artículos

                    sActivoTA = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexion, "SELECT TA_ACT FROM tblParametrosGenerales");

                    // When TA_ACT is "0" the caller's query is shown unchanged; any other value
                    // removes the articles that belong to the group number stored in TA_AGR.
                    if (sActivoTA == "0")
                    {
                        tablaDeDatos = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, sentencia);
                    }
                    else
                    {
                        tabla = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, sentencia);

                        sCodigoTA = PS_Conexiones.Conexiones.DevuelveValorConSentencia(conexion, "SELECT TA_AGR FROM tblParametrosGenerales");

                        // Convert.ToInt16 throws a FormatException if TA_AGR is not numeric,
                        // before this query runs.
                        tablasDeDatos2 = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, "SELECT COD1_ART AS Código " +
                                                                                   "FROM tblGpoArticulos " +
                                                                                   "WHERE COD_AGR=" + Convert.ToInt16(sCodigoTA));
                        tablaDeDatos = JuntaTablasArticulos(tabla, tablasDeDatos2);
                        
                    }
                    break;
                case 2: // clientes

                    tablaDeDatos = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, sentencia);
                    break;
            }

            ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
        }

        /// <summary>
        /// Returns the rows of Tabla1 whose Código does not appear in Tabla2, copying only the
        /// first two columns by position into Código and Descripción. A row coded "VTADIA" on
        /// either side never counts as a match, so such a row in Tabla1 is always kept. Example:
        /// Tabla1 codes A, B, VTADIA and Tabla2 codes B, VTADIA give A and VTADIA; an empty Tabla2
        /// keeps every row. Both tables need a column named Código.
        /// </summary>
        private DataTable JuntaTablasArticulos(DataTable Tabla1, DataTable Tabla2)
        {
            int filas1;
            int cont1;
            int cont2;
            int filas2;
            bool Bandera = false;
            DataRow Fila;
            DataTable Tabla3 = new DataTable();

            Tabla3.Columns.Add("Código");
            Tabla3.Columns.Add("Descripción");

            filas1 = Tabla1.Rows.Count;
            filas2 = Tabla2.Rows.Count;

            for (cont1 = 0; cont1 < filas1; cont1++)
            {
                Bandera = false;
                for (cont2 = 0; cont2 < filas2; cont2++)
                {
                    if (Tabla1.Rows[cont1]["Código"].ToString() != "VTADIA")
                    {
                        if (Tabla2.Rows[cont2]["Código"].ToString() != "VTADIA")
                        {
                            if (Tabla1.Rows[cont1]["Código"].ToString() == Tabla2.Rows[cont2]["Código"].ToString())
                            {
                                Bandera = true;
                                // Pushes the counter past the end so the inner loop stops at the
                                // first match.
                                cont2 = filas2 + 1;
                            }
                        }
                    }
                }
                if (!Bandera)
                {
                    Fila = Tabla3.NewRow();
                    Fila["Código"] = Tabla1.Rows[cont1][0].ToString();
                    Fila["Descripción"] = Tabla1.Rows[cont1][1].ToString();
                    Tabla3.Rows.Add(Fila);
                }


            }
            

            return Tabla3;
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            if (txtFiltro.Text != "") // muestra contenido que interesa
            {
                string fid = "", sentencia = "", sCampoQuery;
                // Single quotes are doubled so the text stays inside the SQL literal, e.g. a'b
                // becomes a''b.
                string sFiltro = txtFiltro.Text.Replace("'", "''");

                // A bytManejadorBD of 2 uses * as the LIKE wildcard and any other value uses %, so
                // filter "tor" becomes '*tor*' or '%tor%'.
                if (pvg.bytManejadorBD == 2)
                {
                    sCampoQuery = "'*" + sFiltro + "*'";
                }
                else
                {
                    sCampoQuery = "'%" + sFiltro + "%'";
                }

                switch (tablaBusqueda)
                {
                    case 1: // artículos
                        if (sCampo == "Código") // cambia al campo a buscar en la tabla
                        {
                            fid = "COD1_ART"; // del Código 
                        }
                        else
                        {
                            fid = "DES1_ART"; // de la Descripción
                        }

                        sentencia = "SELECT COD1_ART AS Código, DES1_ART AS Descripción " +
                                    "FROM tblCatArticulos " +
                                    "WHERE " + fid + " LIKE " +
                                     sCampoQuery +
                                    " ORDER BY " + fid;
                        break;
                    case 2: // clientes
                        if (sCampo == "Código") // cambia al campo a buscar en la tabla
                        {
                            fid = "COD_CLI"; // del Código 
                        }
                        else
                        {
                            fid = "NOM_CLI"; // del Nombre
                        }

                        sentencia = "SELECT COD_CLI AS Código, NOM_CLI AS Nombre " +
                                    "FROM tblCatClientes " +
                                    "WHERE " + fid + " LIKE " +
                                     sCampoQuery + 
                                    " ORDER BY " + fid;
                        break;
                }

                // This local table shadows the field, so a filtered result is displayed but does
                // not replace the rows that Refresh shows again.
                DataTable tablaDeDatos = new DataTable();
                tablaDeDatos = PS_Conexiones.Conexiones.DevuelveDataTable(conexion, sentencia);
                ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
            }
            else // muestra toda la tabla
            {
                ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
            }
        }

        /// <summary>
        /// Redisplays the rows loaded in Load without querying the database again.
        /// </summary>
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            ControlesNetGeneral.LlenaGrid(dgvBusqueda, tablaDeDatos);
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every way of closing, including the ESC button and the title-bar close, so only
        /// a row choice leaves a code in the global.
        /// </summary>
        private void FrmBusqueda_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!bBandera)
                PS_VariablesGlobales.Globales.sCodigoSeleccionado = ""; // evita que se ponga cualquier cadena como cod_cliente
        }

        private void FrmBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                PS_VariablesGlobales.Globales.sCodigoSeleccionado = ""; // evita que se ponga cualquier cadena como cod_cliente
                Close();
            }
        }

        /// <summary>
        /// Enter takes the first cell of the current row as the code, whatever column is selected,
        /// then closes with bBandera set so FormClosed keeps it.
        /// </summary>
        private void dgvBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (dgvBusqueda.CurrentCell == null) return;
                int col = dgvBusqueda.CurrentCellAddress.X;
                sCampo = dgvBusqueda.Columns[col].Name.ToString(); // obtiene el nombre de la columna
                pvg.sCodigoSeleccionado = dgvBusqueda[0, dgvBusqueda.CurrentCell.RowIndex].Value.ToString(); // asume que la primera columna es el Código
                bBandera = true;
                Close();
            }
        }

        /// <summary>
        /// Same selection as Enter; a double-click with no current cell does nothing.
        /// </summary>
        private void dgvBusqueda_DoubleClick(object sender, EventArgs e)
        {
            if (dgvBusqueda.CurrentCell == null) return;
            int col = dgvBusqueda.CurrentCellAddress.X;
            sCampo = dgvBusqueda.Columns[col].Name.ToString(); // obtiene el nombre de la columna
            pvg.sCodigoSeleccionado = dgvBusqueda[0, dgvBusqueda.CurrentCell.RowIndex].Value.ToString(); // asume que la primera columna es el Código
            bBandera = true;
            Close();
        }
    }
}
