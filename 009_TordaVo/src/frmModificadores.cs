/*
 * Edits the modifiers of a package: a code typed, searched or keyed in loads the package header
 * and its ingredient rows, and the type chosen in column 2 decides which of columns 3 to 7 each
 * row can edit. For an Intercambiable row, a second grid shows its stored choices merged with
 * pending edits. Choice edits are not written at once but appended to a text log in cmdNuevo.Tag,
 * records joined by '|' and fields by ';', which MuestraListaIntercambiables replays for display
 * and GuardaModificadoresActuales replays against the database before saving all rows.
 * cmdBorrar.Tag, arrLista, boolMoveOnce and timerMoveOnce hold the rest of the shared state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PS_ComponentesNET;
using EllaZo;

namespace TordaVo
{
    public partial class FrmModificadores : Form
    {
        /// <summary>
        /// Code and name pairs for the Lista column, rebuilt together with its items by
        /// ActualizarComboDeListas. The combo shows only names, so the save turns a chosen name
        /// back into its code through this array, and the first match wins.
        /// </summary>
        private ListItem[] arrLista;
        /// <summary>
        /// While set, the CellValueChanged handler of the ingredients grid sends no more arrow
        /// keys. It is cleared by the timerMoveOnce tick, at the end of
        /// MuestraListaIntercambiables, and in the list-column case.
        /// </summary>
        private bool boolMoveOnce;
       
        #region SECCION CONSTRUCTOR

        public FrmModificadores()
        {
            InitializeComponent();
            // The list combo is filled before any package is loaded, because loaded rows put
            // values into the Lista cells.
            ActualizarComboDeListas();
            // Every reader of the log calls Tag.ToString(), so the log has to start as a string
            // and not as null.
            cmdNuevo.Tag = "";
        }

        #region Metodos utilizados en el constructor

        /// <summary>
        /// Reloads the Lista combo items and arrLista from tblListasSeleccNombre. New names are
        /// added after the old items, and then as many items as there were before are removed from
        /// the front. Example: with 3 old items and 4 rows returned, the combo holds 7 items and
        /// ends with only the 4 new names. Also called after the list editor closes.
        /// </summary>
        private void ActualizarComboDeListas()
        {
            DataTable dtblListas = clsBLL.ExecuteSearchQuery("SELECT COD_LISTA AS CODIGO, NOM_LISTA AS NOMBRE FROM tblListasSeleccNombre");
            int intOriginalCount = this.Lista.Items.Count;
            // arrLista is rebuilt in the query's row order, index for index with the names added
            // to the combo.
            arrLista = new ListItem[dtblListas.Rows.Count];
            for (int introw = 0; introw < dtblListas.Rows.Count; introw++)
            {
                Lista.Items.Add(dtblListas.Rows[introw][1].ToString());
                arrLista[introw] = new ListItem(dtblListas.Rows[introw][0].ToString(), dtblListas.Rows[introw][1].ToString());
            }

            // These settings replace the width and drop-down width set in the designer.
            Lista.Name = "Lista";
            Lista.Width = 170;
            Lista.DropDownWidth = 340;
            for (int introw = 0; introw < intOriginalCount; introw++)
            {
                this.Lista.Items.RemoveAt(0);
            }


        }

        #endregion

        #endregion

        #region SECCION EVENTOS DE FORMA

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form before the focused
        /// control. F2 clears the screen but keeps the log in cmdNuevo.Tag, while the Nuevo button
        /// clears the log first. F3 and F10 run even while their buttons are disabled. F7 goes
        /// through the Enabled check inside BuscaProductos.
        /// </summary>
        private void frmModificadores_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.F2:
                    LimpiaPantalla();
                    break;
                case (int)Keys.F3:
                    EliminaIngredienteActual();
                    break;
                case (int)Keys.F7:
                    BuscaProductos();
                    break;
                case (int)Keys.F9:
                    BuscaRecetas();
                    break;
                case (int)Keys.F10:
                    GuardaModificadoresActuales();
                    break;
                case (int)Keys.F1:
                    MostrarAyuda();
                    break;
                case (int)Keys.Escape:
                    closeForm();                        
                    break;
                case (int)Keys.F4:
                case (int)Keys.F5:
                case (int)Keys.F6:
                case (int)Keys.F8:
                default:
                    break;
            }
        }

        #endregion

        #region SECCION EVENTOS DE CONTROLES

        #region TXT STRREFART

        /// <summary>
        /// Unlike Leave, Enter loads the package even when the box is empty.
        /// </summary>
        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            { MostrarPaqueteInformacion(txtCodigo.Text); }
        }

        /// <summary>
        /// Leaving the box with text reloads the package from the database and replaces the grid
        /// rows. A code already loaded with Enter is therefore loaded again when focus moves on.
        /// </summary>
        private void txtCodigo_Leave(object sender, EventArgs e)
        {
            if (txtCodigo.Text != "")
            { MostrarPaqueteInformacion(txtCodigo.Text); }
        }

        /// <summary>
        /// The article search is switched off while the code is being edited. SelectionChanged or
        /// the type combo switches it back on for an Intercambiable row.
        /// </summary>
        private void txtCodigo_Enter(object sender, EventArgs e)
        {
            cmdProductos.Enabled = false;
        }

        #endregion
        
        #region BUTTONS STRIQUEBUTTONS

        /// <summary>
        /// Nuevo, Borrar and Guardar are switched on or off together. The designer starts them
        /// disabled, and MostrarPaqueteInformacion sets them after each load.
        /// </summary>
        private void HabilitaBotonesEdicion(bool bState)
        {
            cmdNuevo.Enabled = bState;
            cmdBorrar.Enabled = bState;
            cmdGuardar.Enabled = bState;
        }

        /// <summary>
        /// Clears the pending log before clearing the screen, so choice changes not yet saved for
        /// the previous package are dropped.
        /// </summary>
        private void cmdNuevo_Click(object sender, EventArgs e)
        {
            cmdNuevo.Tag = "";
            LimpiaPantalla();
            ActivaToolTips();
            txtCodigo.Focus();
        }

        /// <summary>
        /// Acts on whichever grid cmdBorrar.Tag names, after a confirmation dialog.
        /// </summary>
        private void cmdBorrar_Click(object sender, EventArgs e)
        {
            EliminaIngredienteActual();
            ActivaToolTips();
            txtCodigo.Focus();
        }

        private void cmdProductos_Click(object sender, EventArgs e)
        {
            BuscaProductos();
            ActivaToolTips();
        }

        private void cmdRecetas_Click(object sender, EventArgs e)
        {
            BuscaRecetas();
            ActivaToolTips();
        }

        /// <summary>
        /// Moving the current cell to column 1, the read-only ingredient name, ends any edit in
        /// progress. The edited value is committed and its CellValueChanged work, such as cost
        /// formatting or adding a code, is done before the rows are read. Focus returns to the code
        /// box only after a successful save, which has already cleared the screen.
        /// </summary>
        private void cmdGuardar_Click(object sender, EventArgs e)
        {
            if (dgvIngredientes.CurrentRow != null)
            {
                dgvIngredientes.CurrentCell =
                    dgvIngredientes.Rows[dgvIngredientes.CurrentRow.Index].Cells[1];
            }
            bool boolGuardado = GuardaModificadoresActuales();
            ActivaToolTips();
            if (boolGuardado) { txtCodigo.Focus(); }
        }

        /// <summary>
        /// Only refreshes the tooltips. The F1 key calls MostrarAyuda instead.
        /// </summary>
        private void cmdAyuda_Click(object sender, EventArgs e)
        {
            ActivaToolTips();
        }

        private void cmdSalir_Click(object sender, EventArgs e)
        {
            closeForm();
        }

        /// <summary>
        /// The list editor is modal, so the Lista combo and arrLista are rebuilt only after it
        /// closes and then include lists added or renamed there.
        /// </summary>
        private void cmdDefinirListas_Click(object sender, EventArgs e)
        {
            FrmListaIngredientes frmNuevoIngrediente = new FrmListaIngredientes();
            frmNuevoIngrediente.ShowDialog();
            ActualizarComboDeListas();
        }

        #endregion

        #region BOTONES DE ACCION

        /// <summary>
        /// Clears the code, the description and both grids but keeps the log in cmdNuevo.Tag.
        /// Callers that start on a new package clear the Tag themselves. The 250 ms sleep and
        /// DoEvents let the messages queued by clearing the grids be processed before focus goes
        /// back to the code box.
        /// </summary>
        private void LimpiaPantalla()
        {
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            dgvIngredientes.Rows.Clear();
            this.dgvSelecciones.Rows.Clear();
            System.Threading.Thread.Sleep(250);
            System.Windows.Forms.Application.DoEvents();
            txtCodigo.Focus();
        }

        private void EliminaIngredienteActual()
        {
            // The Enter events of the two grids set this tag, so Delete and F3 act on whichever
            // grid last had focus. Before either grid has had focus the tag is null and they act
            // on the ingredients grid.
            string strGrid = Convert.ToString(cmdBorrar.Tag);
            switch (strGrid)
            {
                // The choices row is removed only after the confirmation has logged its "(-)"
                // record.
                case "BORRAR EN GRID SELECCIONES":
                    if(EliminaIngredienteActualDeSeleccion())
                    { dgvSelecciones.Rows.RemoveAt(dgvSelecciones.CurrentRow.Index); }
                    break;
                default:  //BORRAR EN GRID INGREDIENTES
                    if(EliminaIngredienteActualDeIngredientes())
                    { dgvIngredientes.Rows.RemoveAt(dgvIngredientes.CurrentRow.Index); }
                    break;
            }
        }

        /// <summary>
        /// Only asks for confirmation. The caller removes the row: either EliminaIngredienteActual,
        /// or the grid itself when Delete is pressed. Nothing is written before the save, which
        /// sends just the rows left in the grid.
        /// </summary>
        private bool EliminaIngredienteActualDeIngredientes()
        {
            FrmMessageBox frmMB = new FrmMessageBox("¿Está seguro que desea quitar", "el ingrediente?");
            frmMB.ShowDialog();
            return frmMB.bMessageResponse;
        }

        /// <summary>
        /// On confirmation, adds a "(-)" record for the selected choice under the current
        /// ingredient row, and the caller then removes the grid row. The record has six fields and
        /// no unit. That is enough because both replays read only the package, ingredient, marker
        /// and choice code of a "(-)" record.
        /// </summary>
        private bool EliminaIngredienteActualDeSeleccion()
        {
            bool boolQuitado = false;
            FrmMessageBox frmMB = new FrmMessageBox("¿Está seguro de quitar el","ingrediente intercambiable?");
            frmMB.ShowDialog();
            if (frmMB.bMessageResponse)
            {
                string strRecord =
                    txtCodigo.Text + ";" +
                    dgvIngredientes.Rows[dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    "(-)" + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString();
                // The '|' separator goes before every record except the first, so a log with one
                // record has no separator.
                cmdNuevo.Tag += (cmdNuevo.Tag.ToString().Length > 0 ? "|" : "") + strRecord;
                boolQuitado = true;
            }
            return boolQuitado;   
        }

        private void BuscaProductos()
        {
            // cmdProductos is enabled only for an Intercambiable row, through SelectionChanged or
            // the type combo, so the search runs only for such rows.
            if (!cmdProductos.Enabled) { return; }

            FrmBusqueda frmB = new FrmBusqueda("SELECT COD1_ART AS CODIGO, DES1_ART AS DESCRIPCIÓN "
                 + "FROM tblCatArticulos", PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD));

            // Controls.Find searches the dialog's nested controls by name and [0] takes the first
            // match. The filter starts with whatever text is in column 4 of the current row.
            frmB.Controls.Find("txtFiltro", true)[0].Text =
                this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4].EditedFormattedValue.ToString();

            frmB.ShowDialog();
            if (frmB.idSeleccionado != null && frmB.idSeleccionado != "")
            {
                // Writing the picked code to column 4 raises CellValueChanged. Its column 4 case
                // checks the code and logs a "(+)" record before the list is shown again here.
                dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4].Value = frmB.idSeleccionado;
                this.dgvIngredientes.CurrentCell =
                    this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4];
                MuestraListaIntercambiables(txtCodigo.Text,
                    dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString());
                this.dgvIngredientes.BeginEdit(true);

                // After the edit is started on column 4, the cursor is put back on the cost column
                // 3.
                this.dgvIngredientes.CurrentCell =
                    this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[3];
            }
        }

        /// <summary>
        /// Picking a package clears the pending log before loading it, since the log's records
        /// belong to the package being left.
        /// </summary>
        private void BuscaRecetas()
        {
            FrmBusqueda frmB = new FrmBusqueda("SELECT COD1_PAQ AS CODIGO, DES1_PAQ AS DESCRIPCIÓN "
                 + "FROM tblEncPaquetes", PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD));
            frmB.ShowDialog();
            if (frmB.idSeleccionado != null && frmB.idSeleccionado != "")
            {
                cmdNuevo.Tag = "";
                txtCodigo.Text = frmB.idSeleccionado;
                MostrarPaqueteInformacion(txtCodigo.Text);
                txtCodigo.Focus();
            }
        }
        
        /// <summary>
        /// Checks every ingredient row, applies the logged list changes to the database row by row,
        /// then sends all rows to SetModificadores. Returns false when the grid is empty or a check
        /// fails. List changes already applied for earlier rows then stay in the database and the
        /// log is kept. On success the log and the screen are cleared.
        /// </summary>
        private bool GuardaModificadoresActuales()
        {
            if (this.dgvIngredientes.Rows.Count == 0) { return false; }
            // All six columns are strings, so each value is sent as the text held in the grid
            // cell.
            DataTable dtblModificadoresUpdated = new DataTable();
            dtblModificadoresUpdated.Columns.Add("COD_ART", System.Type.GetType("System.String"));
            dtblModificadoresUpdated.Columns.Add("TIPO_MOD", System.Type.GetType("System.String"));
            dtblModificadoresUpdated.Columns.Add("COSTO_ADI", System.Type.GetType("System.String"));
            dtblModificadoresUpdated.Columns.Add("LISTA", System.Type.GetType("System.String"));
            dtblModificadoresUpdated.Columns.Add("CANT_MAX", System.Type.GetType("System.String"));
            dtblModificadoresUpdated.Columns.Add("ORDEN_MOD", System.Type.GetType("System.String"));
            for (int intRow = 0; intRow < this.dgvIngredientes.Rows.Count; intRow++)
            {
                if (dgvIngredientes.Rows[intRow].Cells[2].Value != null &&
                    dgvIngredientes.Rows[intRow].Cells[2].Value.ToString() == "Seleccionable")
                {
                    // A Seleccionable row needs a cost, a list and a maximum quantity. The cost
                    // check compares text, against "0.0000" (the form the column 3 formatting and
                    // CellLeave give to zero) and against empty.
                    if (dgvIngredientes.Rows[intRow].Cells[3].Value.ToString() == "0.0000"
                        || dgvIngredientes.Rows[intRow].Cells[3].Value.ToString() == "")
                    {
                        FrmMessageBox frmMB3 = new FrmMessageBox("Debe definir un costo para los", "ingredientes seleccionables.", true);
                        frmMB3.ShowDialog();
                        return false;
                    }
                    if (this.dgvIngredientes.Rows[intRow].Cells[5].Value.ToString() == "")
                    {
                        FrmMessageBox frmMB4 = new FrmMessageBox("Debe definir una lista para los", "ingredientes seleccionables.", true);
                        frmMB4.ShowDialog();
                        return false;
                    }
                    if (this.dgvIngredientes.Rows[intRow].Cells[6].Value.ToString() == "")
                    {
                        FrmMessageBox frmMB5 = new FrmMessageBox("Debe definir la cant. máxima de", "ingredientes seleccionables.", true);
                        frmMB5.ShowDialog();
                        return false;
                    }
                }
                // Every type other than Ninguno needs an order. A null type counts as Ninguno here
                // and when the row is stored.
                if (dgvIngredientes.Rows[intRow].Cells[2].Value != null &&
                    dgvIngredientes.Rows[intRow].Cells[2].Value.ToString() != "Ninguno")
                {
                    if (this.dgvIngredientes.Rows[intRow].Cells[7].Value.ToString() == "")
                    {
                        FrmMessageBox frmMB6 = new FrmMessageBox("Debe definir el orden de", "los ingredientes modificables.", true);
                        frmMB6.ShowDialog();
                        return false;
                    }
                }
                // Columns 5 and 6 are cleared to "" for types that do not use them. In that case
                // no list name matches, and strCodLista stays "".
                string strCodLista = "";
                for (int intLista = 0; intLista < arrLista.Length; intLista++)
                {
                    // Names are matched exactly. If two lists share a name, the first one in
                    // arrLista gives the code.
                    if (arrLista[intLista].Name ==
                        this.dgvIngredientes.Rows[intRow].Cells[5].Value.ToString())
                    {
                        strCodLista = arrLista[intLista].ID;
                        break;
                    }
                }

                //APLICA LOS INTERCAMBIABLES
                string strCodPaq = this.txtCodigo.Text;
                string strCodArt = this.dgvIngredientes.Rows[intRow].Cells[0].Value.ToString();
                // A null type is handled like any type other than Intercambiable, so the row's
                // stored choices are deleted.
                if (dgvIngredientes.Rows[intRow].Cells[2].Value == null ||
                    dgvIngredientes.Rows[intRow].Cells[2].Value.ToString() != "Intercambiable")
                {
                    clsDAL.DelTblIntercambiablesListaCompleta(strCodPaq, strCodArt);  //Borrame todo lo que tenga que ver con ese componente que ya no es intercambiable
                }
                else
                {
                    // Replays only the log records whose package and ingredient fields match this
                    // row. They are applied in order: removals go through DelIntercambiablesLista,
                    // and additions go through GuardaListaIntercambiables with record fields 3, 5
                    // and 6.
                    if (cmdNuevo.Tag.ToString() != "")
                    {
                        string strBitacora = cmdNuevo.Tag.ToString();
                        string[] strLines = strBitacora.Split('|');
                        string[] strFields;
                        foreach (string record in strLines)
                        {
                            strFields = record.Split(';');
                            if (strCodPaq == strFields[0] && strCodArt == strFields[1])
                            {
                                if (strFields[2] == "(-)")
                                {
                                    // A failed removal shows a message, but the replay and the
                                    // save go on.
                                    if (!clsBLL.DelIntercambiablesLista(strFields[0], strFields[1], strFields[3]))
                                    {
                                        FrmMessageBox frmMB = new FrmMessageBox("Error: No se pudo quitar el", "ingrediente de Base de Datos.", true);
                                        frmMB.ShowDialog();
                                    }
                                }
                                if (strFields[2] == "(+)")
                                {
                                    // The cost and unit come from fields 5 and 6 of the record.
                                    // GuardaListaIntercambiables stores an empty cost as 0.
                                    GuardaListaIntercambiables(strCodPaq, strCodArt, strFields[3], strFields[5], strFields[6]);
                                }
                            }
                        }
                    }
                    //Verify Listas
                    if (clsBLL.ExecuteSearchQuery("SELECT * FROM tblIntercambiables " +
                                                   "WHERE COD_PAQ = '" + strCodPaq.Replace("'", "''") + "'" +
                                                   " AND COD_ART = '" + strCodArt.Replace("'", "''") + "'").Rows.Count == 0)
                    {
                        // Reached when, after the replay, the database holds no choice for this
                        // package and ingredient. An Intercambiable row must end the save with at
                        // least one stored choice.
                        FrmMessageBox frmMB2 = new FrmMessageBox("Debe seleccionar al menos un", "ingrediente de la lista.", true);
                        frmMB2.ShowDialog();
                        return false;
                    }
                }
                // A null type is stored as "Ninguno". An Intercambiable row stores cost "0"
                // whatever column 3 holds, because that cell only gives the default cost copied
                // into each "(+)" record. The list column gets the code found above, not the name.
                dtblModificadoresUpdated.Rows.Add(
                    new object[] {
                        this.dgvIngredientes.Rows[intRow].Cells[0].Value.ToString(),
                        (dgvIngredientes.Rows[intRow].Cells[2].Value == null ? "Ninguno" : dgvIngredientes.Rows[intRow].Cells[2].Value.ToString()),
                        (Convert.ToString(dgvIngredientes.Rows[intRow].Cells[2].Value) == "Intercambiable" ? "0" : dgvIngredientes.Rows[intRow].Cells[3].Value.ToString()),
                        strCodLista,
                        this.dgvIngredientes.Rows[intRow].Cells[6].Value.ToString(),
                        this.dgvIngredientes.Rows[intRow].Cells[7].Value.ToString() }
                );
            }
            // Reached only when every row passed its checks.
            if (SetModificadores(txtCodigo.Text, dtblModificadoresUpdated))
            {
                cmdNuevo.Tag = "";
                LimpiaPantalla();
                return true;
            }
            else
            {
                FrmMessageBox frmMB = new FrmMessageBox("Ha ocurrido un error al querer", "guardar los datos.", true);
                frmMB.ShowDialog();
                return false;
            }
        }

        private void MostrarAyuda()
        {
        }

        private void closeForm()
        {this.Close();}

        #endregion

        #region SECCION EVENTOS COMPLEJOS

        #region DATAGRID dgvIngredientes

        #region GRID ING CELLS

        /// <summary>
        /// Holds the result of the EsModificador lookup for the current row. RowEnter resets it to
        /// null, so the first change to a type other than Ninguno in a newly entered row runs the
        /// check.
        /// </summary>
        private DataTable dtEsModificador;

        /// <summary>
        /// Handles edits in the ingredients grid by column: 2 is the type, 3 the cost, 4 a choice
        /// code and 5 the list. It also runs when code sets a cell, as
        /// HabilitaCeldasGridIngredientes does when it clears locked cells. Exceptions inside the
        /// switch are caught and dropped, so a failing step leaves the rest of that case undone.
        /// Converting a cost text that is not a number is one such step.
        /// </summary>
        private void dgvIngredientes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int intValueColumn = e.ColumnIndex;
            int intValueRow = e.RowIndex;
            try
            {
                switch (intValueColumn)
                {
                    case 2:  //Modificador (Combobox)
                        // A change on the header row (-1) is ignored.
                        if(intValueRow == -1) return;
                        // The lookup runs only while dtEsModificador is null. Any pass where it is
                        // already set clears it and skips the lookup, but still sets the cells for
                        // the new type. Because of this, the revert to "Ninguno" below does not
                        // repeat the check.
                        if (dtEsModificador == null &&
                            this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value != null &&
                            this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value.ToString() != "Ninguno")
                        {
                            //EVALUA SI EL COMPONENTE A AGREGAR ES UN MODIFICADOR
                            string strCodArt = this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString();
                            dtEsModificador = clsDAL.EsModificador(strCodArt);
                            if (dtEsModificador.Rows.Count > 0)
                            {
                                // Only the first row of the lookup is compared with the ingredient
                                // code.
                                if (dtEsModificador.Rows[0].ItemArray[0].ToString().Equals(strCodArt))
                                {
                                    FrmMessageBox frmMB = new FrmMessageBox("El componente del paquete no", "puede ser un modificador.", true);
                                    frmMB.ShowDialog();
                                    this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value = "Ninguno";
                                    return;
                                }
                            }
                        }
                        else
                        {
                            dtEsModificador = null;
                        }                       
                        // Locks and clears, or unlocks, columns 3 to 7 of the changed row for its
                        // new type.
                        HabilitaCeldasGridIngredientes(intValueRow);
                        // EditedFormattedValue is the text shown in the combo, including a pending
                        // edit. {RIGHT} moves the cursor once from the type column to the cost
                        // column. The flag then blocks further moves until the timer's next tick
                        // clears it.
                        if (!boolMoveOnce && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].EditedFormattedValue.ToString() != "Ninguno")
                        {
                            boolMoveOnce = true;
                            SendKeys.Send("{RIGHT}");
                            timerMoveOnce.Enabled = true;
                        }
                        break;
                    case 3:
                        // The cost is stored as text with four decimals, so "2.5" becomes
                        // "2.5000", with the decimal mark of the current culture. Assigning the
                        // value raises this event again. Whichever pass moves first sets the flag,
                        // which stops a second move.
                        this.dgvIngredientes.Rows[intValueRow].Cells[intValueColumn].Value =
                            String.Format("{0:0.0000}", Convert.ToDouble(this.dgvIngredientes.Rows[intValueRow].Cells[intValueColumn].Value));
                        // Intercambiable moves one cell right, to the code column 4. Seleccionable
                        // moves two cells, past the locked column 4, to the list column 5.
                        // Opcional does not move.
                        if (!boolMoveOnce && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].EditedFormattedValue.ToString() == "Intercambiable")
                        {
                            boolMoveOnce = true;
                            SendKeys.Send("{RIGHT}");
                            timerMoveOnce.Enabled = true;
                        }
                        else if (!boolMoveOnce && this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].EditedFormattedValue.ToString() == "Seleccionable")
                        {
                            boolMoveOnce = true;
                            SendKeys.Send("{RIGHT}{RIGHT}");
                            timerMoveOnce.Enabled = true;
                        }
                        break;
                    case 4:  //Intercambiables (Editbox) 
                        #region intercambiables keyvaluechange
                        
                        // Codes are compared in upper case. An empty value, as when the cell is
                        // locked and cleared, does nothing.
                        string strCodInter =
                            this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[4].Value.ToString().ToUpper();
                        if (strCodInter != "")
                        {
                            if (this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() == strCodInter)
                            {
                                FrmMessageBox frmMB1 = new FrmMessageBox("El ingrediente BASE no puede", "ser parte de la lista.", true);
                                frmMB1.ShowDialog();
                                return;
                            }

                            // A code that this lookup does not return is ignored without a
                            // message.
                            DataTable dtblVerifyInter = 
                                clsBLL.GetIngredienteParaAgregarLista(strCodInter);
                            if (dtblVerifyInter.Rows.Count == 0) { return; }
                            // Duplicates are checked against the choices on screen, which already
                            // include additions from the log.
                            for (int intRow = 0; intRow < this.dgvSelecciones.Rows.Count; intRow++)
                            {
                                if (this.dgvSelecciones.Rows[intRow].Cells[0].Value.ToString() == strCodInter)
                                {
                                    FrmMessageBox frmMB = new FrmMessageBox("El ingrediente ya existe.", "No es posible agregarlo.",true);
                                    frmMB.ShowDialog();
                                    return;
                                }
                            }
                            // The "(+)" record gets its description from tblCatArticulos and its
                            // unit from the tblUndCosPreArt row with EQV_UND = 1. Its cost is the
                            // ingredient row's column 3 value, which becomes the default extra
                            // cost of the new choice. Example: P1;A1;(+);A9;desc;1.5000;U.
                            string strRecord =
                                txtCodigo.Text + ";" +
                                this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                                "(+)" + ";" +
                                strCodInter + ";" +
                                clsBLL.ExecuteSearchQuery("SELECT DES1_ART FROM tblCatArticulos " +
                                                      "WHERE COD1_ART = '" + strCodInter.Replace("'", "''") + "'").Rows[0][0].ToString() + ";" +
                                this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[3].Value.ToString() + ";" +
                                clsBLL.ExecuteSearchQuery("SELECT COD_UND FROM tblUndCosPreArt " +
                                                      "WHERE COD1_ART = '" + strCodInter.Replace("'", "''") + "' AND EQV_UND = 1").Rows[0][0].ToString();
                                
                            cmdNuevo.Tag += (cmdNuevo.Tag.ToString().Length > 0 ? "|" : "") + strRecord;
                            // The list is rebuilt from the database plus the log, so the new
                            // choice shows at once. The flag is then armed with the timer so that
                            // arrow moves stay blocked until the next tick.
                            MuestraListaIntercambiables(txtCodigo.Text,
                               this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString());
                            boolMoveOnce = true;
                            timerMoveOnce.Enabled = true;
                        }
                        #endregion
                        break;
                    case 5:  //Lista (Combobox)  
                        // Moves two cells to the right of the list column, only when the list was
                        // picked in that cell (not when locking clears it). The flag is reset at
                        // once, so no timer is armed.
                        if (this.dgvIngredientes.CurrentCell.ColumnIndex != 5) break;
                        boolMoveOnce = true;                        
                        SendKeys.Send("{RIGHT}{RIGHT}");
                        boolMoveOnce = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A change of current cell or row clears the choices grid. For an Intercambiable row it
        /// reloads that row's list and enables the article search. Other rows leave the choices
        /// grid empty.
        /// </summary>
        private void dgvIngredientes_SelectionChanged(object sender, EventArgs e)
        {
            this.dgvSelecciones.Rows.Clear();
            // Al limpiar el grid no queda renglón actual.
            if (dgvIngredientes.CurrentRow != null &&
                    dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value != null &&
                    this.dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[2].Value.ToString() == "Intercambiable")
            {
                cmdProductos.Enabled = true;
                this.MuestraListaIntercambiables(this.txtCodigo.Text,
                    dgvIngredientes.Rows[this.dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString());
            }
            else
            { cmdProductos.Enabled = false; }
        }

        #endregion

        #region GRID ING USERS

        /// <summary>
        /// With the Delete key in the choices grid, a confirmed removal logs a "(-)" record and
        /// lets the grid remove the row. Declining cancels the removal.
        /// </summary>
        private void dgvSelecciones_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (!EliminaIngredienteActualDeSeleccion()) { e.Cancel = true; }
        }

        /// <summary>
        /// The ingredient row is removed from the grid only. Nothing is logged, and the save sends
        /// just the rows that are left.
        /// </summary>
        private void dgvIngredientes_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (!EliminaIngredienteActualDeIngredientes()) { e.Cancel = true; }
        }

        #endregion

        #region GRID ING OTHERS

        /// <summary>
        /// These tags decide which grid F3 and the Borrar button delete from. A tag keeps its value
        /// after focus leaves its grid.
        /// </summary>
        private void dgvIngredientes_Enter(object sender, EventArgs e)
        {
            cmdBorrar.Tag = "BORRAR EN GRID INGREDIENTES";
        }

        private void dgvSelecciones_Enter(object sender, EventArgs e)
        {
            cmdBorrar.Tag = "BORRAR EN GRID SELECCIONES";
        }

        /// <summary>
        /// A cost cell left empty is set to "0.0000" when the cursor leaves it. The flag is set
        /// first, so the CellValueChanged that follows sends no arrow key. No timer is armed here,
        /// so the flag stays set until another path clears it.
        /// </summary>
        private void dgvIngredientes_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = this.dgvIngredientes.CurrentCell.ColumnIndex;
            switch (columnIndex)
            {
                case 3:
                    if (this.dgvIngredientes.CurrentCell.Value.ToString() == "")
                    { boolMoveOnce = true; this.dgvIngredientes.CurrentCell.Value = "0.0000"; }
                    break;
                default: break;
            }   
        }

        private void dgvIngredientes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int intcolumnIndex = this.dgvIngredientes.CurrentCell.ColumnIndex;
            // El control de edición se reusa entre columnas: se le quitan los filtros de la celda
            // anterior, así cada columna tiene solo el suyo.
            e.Control.KeyPress -= new KeyPressEventHandler(CellKeyPressPREC);
            e.Control.KeyPress -= new KeyPressEventHandler(CellKeyPressCANT);
            // Column 3 accepts digits, '.' and backspace. Columns 6 and 7 accept digits and
            // backspace only. Column 4 is left with no filter.
            switch (intcolumnIndex)
            {
                case 2:
                    ComboBox combo = e.Control as ComboBox;
                    // The editing combo is reused, so the handler is removed before it is attached
                    // and stays attached once.
                    combo.SelectedIndexChanged -= new EventHandler(comboBox_SelectedIndexChanged);
                    combo.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                    break;
                case 3:
                    e.Control.KeyPress += new KeyPressEventHandler(CellKeyPressPREC);
                    break;
                case 6:
                case 7:
                    e.Control.KeyPress += new KeyPressEventHandler(CellKeyPressCANT);
                    break;
                default: break;
            }        
        }

        /// <summary>
        /// Follows the type combo while it is still being edited, before the cell value is
        /// committed, so the article search is enabled as soon as Intercambiable is picked.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            string strSelectedValue = cb.Text;

            switch (strSelectedValue)
            {
                case "Intercambiable": //Si al cambiar de combo es Intercambiable
                    cmdProductos.Enabled = true;
                    break;
                default:
                    cmdProductos.Enabled = false;
                    break;
            }
        }
        #region GRID ING KeyPress
        /// <summary>
        /// Accepts digits and backspace (char 8). A '.' passes the first test but is then marked
        /// handled and dropped, so typing "1.5" leaves "15".
        /// </summary>
        private void CellKeyPressCANT(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) == true || e.KeyChar == '.'
                || e.KeyChar == 8)
            {
                if (e.KeyChar != '.')
                { e.Handled = false; }
                else
                { e.Handled = true; }
            }
            else
            { e.Handled = true; }
        }
        /// <summary>
        /// Attached to the cost editor of either grid. The check lets codes with letters through
        /// in column 4 of the ingredients grid.
        /// </summary>
        private void CellKeyPressPREC(object sender, KeyPressEventArgs e)
        {
            if (sender == this.dgvIngredientes.EditingControl && this.dgvIngredientes.CurrentCell.ColumnIndex == 4)
            { return; }
            if (Char.IsDigit(e.KeyChar) == true || e.KeyChar == '.'
                || e.KeyChar == 8)
            { e.Handled = false; }
            else
            { e.Handled = true; }
        }
        #endregion
        #endregion

        #endregion

        #region DATAGRID MOSTRAR Y ACTUALIZAR DATOS

        /// <summary>
        /// Loads the header, then the rows. The header step writes "Receta no encontrada" when the
        /// code is unknown, and that text is the signal tested here. If rows still came back for
        /// such a code, they are cleared, the edit buttons are disabled and a warning is shown. An
        /// unknown code with no rows only disables the buttons. A found package enables them only
        /// when it has rows; otherwise they keep their state.
        /// </summary>
        private void MostrarPaqueteInformacion(string strCodPaq)
        {
            this.MostrarPaqueteCabecera(strCodPaq);
            this.MostrarPaqueteDetalle(strCodPaq);
            if (txtDescripcion.Text == "Receta no encontrada")
            {
                int intCantReg = dgvIngredientes.Rows.Count;
                dgvIngredientes.Rows.Clear();
                HabilitaBotonesEdicion(false);
                if (intCantReg > 0)
                {
                    FrmMessageBox frmMB1 = new FrmMessageBox("La receta especificada no es una", "receta modificable.", true);
                    frmMB1.ShowDialog();
                }
            }
            else
            {
                if (dgvIngredientes.Rows.Count>0)
                {   
                    HabilitaBotonesEdicion(true); 
                }
            }
            
        }

        private void MostrarPaqueteCabecera(string strCodArt)
        {
            // Column 0 of the first row is the description and column 3 the code. When nothing
            // matches, the code box keeps what was typed.
            DataTable dtblPaqueteDescripcion = GetPaqueteDescripcion(strCodArt);
            //NO EXISTE EL CODIGO
            if (dtblPaqueteDescripcion.Rows.Count == 0)
            {
               txtDescripcion.Text = "Receta no encontrada";
               return;
            }

            //EXISTE EL CODIGO
            txtDescripcion.Text = dtblPaqueteDescripcion.Rows[0][0].ToString();
            txtCodigo.Text = dtblPaqueteDescripcion.Rows[0][3].ToString(); //Refresca por si van por descricion
        }

        /// <summary>
        /// Query columns 0 to 5 and 7 go to grid columns 0 to 3 and 5 to 7: code, name, type, cost,
        /// list, maximum quantity and order. The choice-code column 4 starts empty, and query
        /// column 6 is not shown. An exception stops the loop and is dropped, which leaves the rows
        /// added so far.
        /// </summary>
        private void MostrarPaqueteDetalle(string strCodPaq)
        {
            try
            {
                DataTable dtblModificadores = GetModificadores(strCodPaq);
                dgvIngredientes.Rows.Clear();
                for (int intRow = 0; intRow < dtblModificadores.Rows.Count; intRow++)
                {
                    dgvIngredientes.Rows.Add(
                        new object[] {
                    dtblModificadores.Rows[intRow][0].ToString(),
                    dtblModificadores.Rows[intRow][1].ToString(),
                    dtblModificadores.Rows[intRow][2].ToString(),
                    dtblModificadores.Rows[intRow][3].ToString(),
                    "",
                    dtblModificadores.Rows[intRow][4].ToString(),
                    dtblModificadores.Rows[intRow][5].ToString(),
                    dtblModificadores.Rows[intRow][7].ToString() });
                    // Each row is locked for its loaded type, which clears the columns that type
                    // does not use.
                    HabilitaCeldasGridIngredientes(intRow);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Editable columns per type: Ninguno or null, none; Opcional, cost and order;
        /// Intercambiable, cost, code and order; Seleccionable, cost, list, maximum and order. A
        /// type outside these four leaves the cells as they are. Locking clears the value, so
        /// switching a row's type discards whatever was in the columns it no longer uses.
        /// </summary>
        private void HabilitaCeldasGridIngredientes(int intRow)
        {
            if (dgvIngredientes.Rows[intRow].Cells[2].Value == null ||
                    dgvIngredientes.Rows[intRow].Cells[2].Value.ToString() == "Ninguno")
            {
                EditableCelldgvIngredientes(intRow, 3, false);
                EditableCelldgvIngredientes(intRow, 4, false);
                EditableCelldgvIngredientes(intRow, 5, false);
                EditableCelldgvIngredientes(intRow, 6, false);
                EditableCelldgvIngredientes(intRow, 7, false);
                return;
            }
            switch (dgvIngredientes.Rows[intRow].Cells[2].Value.ToString())
            {
                case "Opcional":
                    this.EditableCelldgvIngredientes(intRow, 3, true);
                    this.EditableCelldgvIngredientes(intRow, 4, false);
                    this.EditableCelldgvIngredientes(intRow, 5, false);
                    this.EditableCelldgvIngredientes(intRow, 6, false);
                    this.EditableCelldgvIngredientes(intRow, 7, true);
                    break;
                case "Intercambiable":
                    this.EditableCelldgvIngredientes(intRow, 3, true);
                    this.EditableCelldgvIngredientes(intRow, 4, true);
                    this.EditableCelldgvIngredientes(intRow, 5, false);
                    this.EditableCelldgvIngredientes(intRow, 6, false);
                    this.EditableCelldgvIngredientes(intRow, 7, true);
                    break;
                case "Seleccionable":
                    this.EditableCelldgvIngredientes(intRow, 3, true);
                    this.EditableCelldgvIngredientes(intRow, 4, false);
                    this.EditableCelldgvIngredientes(intRow, 5, true);
                    this.EditableCelldgvIngredientes(intRow, 6, true);
                    this.EditableCelldgvIngredientes(intRow, 7, true);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Editable cells turn white and keep their value. Locked cells turn gray, become read-only
        /// and are set to "", which raises the grid's CellValueChanged for that column.
        /// </summary>
        private void EditableCelldgvIngredientes(int intRow, int intCol, bool booVal)
        {
            Color argb;
            if (booVal)
            { argb = Color.White; }
            else
            {
                argb = Color.Gray;
                dgvIngredientes.Rows[intRow].Cells[intCol].Value = "";
            }
            this.dgvIngredientes.Rows[intRow].Cells[intCol].Style.BackColor = argb;
            this.dgvIngredientes.Rows[intRow].Cells[intCol].ReadOnly = !booVal;        
        }

        #region GET DATA

        /// <summary>
        /// Thin wrappers over clsBLL for reading the header and rows and for saving the rows.
        /// </summary>
        private DataTable GetPaqueteDescripcion(string strCodPaq)
        { return clsBLL.GetPaqueteNombreYCosto(strCodPaq); }

        private DataTable GetModificadores(string strCodPaq)
        { return clsBLL.GetModificadoresParaEdicion(strCodPaq); }

        private bool SetModificadores(string strCodPaq, DataTable dtblModificadores)
        { return clsBLL.SetModificadoresParaEdicion(strCodPaq,dtblModificadores); }

        #endregion

        #endregion

        #region MOSTRAR LISTA DE INTERCAMBIABLES

        /// <summary>
        /// Builds the choices shown for one package ingredient. It starts from the stored list,
        /// keyed on column 0, the choice code, and lays the log over it.
        /// </summary>
        private void MuestraListaIntercambiables(string strCodPaq, string strCodArt)
        {
            DataColumn[] keysMuestraListaIntercambiables= new DataColumn[1]; 
            DataTable dtblListaIntercambiables = clsBLL.GetIntercambiablesLista(strCodPaq, strCodArt);

            keysMuestraListaIntercambiables[0] =  dtblListaIntercambiables.Columns[0];
            dtblListaIntercambiables.PrimaryKey =  keysMuestraListaIntercambiables;

            // Replays the log in order on top of the stored rows, so the last record for a code
            // wins. Column 0 is the primary key. A "(+)" for a code that is already present, as
            // one stored by a save that stopped on a later row, replaces its row.
            if (cmdNuevo.Tag.ToString() != "")
            {
                string[] strLines;
                string[] strFields;
                string strBitacora = cmdNuevo.Tag.ToString();
                strLines = strBitacora.Split('|');
                foreach (string record in strLines) 
                {
                    strFields = record.Split(';');
                    // A "(-)" is applied only while the table has rows, and is skipped when its
                    // code is not found.
                    if (dtblListaIntercambiables.Rows.Count > 0 &&
                        strFields[0] == strCodPaq && strFields[1] == strCodArt && strFields[2] == "(-)")
                    {
                        DataRow foundRow = dtblListaIntercambiables.Rows.Find(strFields[3]);
                        if (foundRow != null) dtblListaIntercambiables.Rows.Remove(foundRow);
                    }
                    if (strFields[0] == strCodPaq && strFields[1] == strCodArt && strFields[2] == "(+)")
                    {
                        // An empty logged cost is shown as "0.0000".
                        string strCosSel = strFields[5];
                        if (strCosSel == "")
                        { strCosSel = "0.0000"; }

                        dtblListaIntercambiables.LoadDataRow(
                        new object[] {
                    strFields[3],
                    strFields[4],
                    strCosSel,
                    strFields[6]}, false);
                    }
                }
            }
            dgvSelecciones.Rows.Clear();
            // The flag is held while the grid is filled and cleared at the end.
            boolMoveOnce = true;
            for (int intRow = 0; intRow < dtblListaIntercambiables.Rows.Count; intRow++)
            {
                // The cost is rounded to four decimals, so "1.23456" shows as "1.2346".
                this.dgvSelecciones.Rows.Add(
                    new object[] {
                    dtblListaIntercambiables.Rows[intRow][0].ToString(),
                    dtblListaIntercambiables.Rows[intRow][1].ToString(),
                    decimal.Round(Convert.ToDecimal(dtblListaIntercambiables.Rows[intRow][2].ToString()), 4).ToString()});

                //combobox
                DataGridViewComboBoxCell celUnidades = (DataGridViewComboBoxCell)this.dgvSelecciones.Rows[dgvSelecciones.Rows.Count - 1].Cells[3];
                // Each row gets its own unit list. The stored unit is added and selected, then the
                // article's other units from tblUndCosPreArt are added. With Sorted on, the
                // drop-down lists them in text order.
                celUnidades.Sorted = true;
                celUnidades.Items.Add(dtblListaIntercambiables.Rows[intRow][3].ToString());
                celUnidades.Value = dtblListaIntercambiables.Rows[intRow][3].ToString();

                DataTable dtblUnidades = clsBLL.ExecuteSearchQuery(
                    "SELECT COD_UND FROM tblUndCosPreArt WHERE COD1_ART = '" + dtblListaIntercambiables.Rows[intRow][0].ToString().Replace("'", "''") + "'");
                for (int intRowUnidad = 0; intRowUnidad < dtblUnidades.Rows.Count; intRowUnidad++)
                {
                    // The stored unit is skipped here so it is not listed twice.
                    if (dtblUnidades.Rows[intRowUnidad][0].ToString() != dtblListaIntercambiables.Rows[intRow][3].ToString())
                    { celUnidades.Items.Add(dtblUnidades.Rows[intRowUnidad][0].ToString()); }
                }      
            }
            boolMoveOnce = false;
        }
                
        /// <summary>
        /// Logs a change to a choice's cost (column 2) or unit (column 3) as a "(-)" record
        /// followed by a "(+)" record, both with the row's current values. Both replays then remove
        /// the code and add it back with the new values. The column is read from the current cell,
        /// not from the event.
        /// </summary>
        private void dgvSelecciones_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string strRecord = "";
            string strSeleccion = "";

            // Changes on the header row or header column are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
            int columnIndex = dgvSelecciones.CurrentCell.ColumnIndex;
            switch (columnIndex)
            {
                case 2:
                    // Un costo que no es número (dos puntos, o vacío) queda en 0, como un costo
                    // vacío al guardar.
                    double dblCosto;
                    double.TryParse(Convert.ToString(this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentCell.RowIndex].Cells[2].Value), out dblCosto);
                    // The value is rewritten before the records are built, so "3" becomes "3.0000"
                    // and both records carry the new cost.
                    this.dgvSelecciones.Rows[this.dgvSelecciones.CurrentCell.RowIndex].Cells[2].Value =
                        String.Format("{0:0.0000}", dblCosto);
                    strSeleccion =
                    //----DELETE PREVIOUS
                    txtCodigo.Text + ";" +
                    dgvIngredientes.Rows[dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    "(-)" + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();

                    cmdNuevo.Tag += (cmdNuevo.Tag.ToString().Length > 0 ? "|" : "") + strSeleccion;
                    strRecord =
                    //----UPDATE
                    txtCodigo.Text + ";" +
                    dgvIngredientes.Rows[dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    "(+)" + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();

                    cmdNuevo.Tag += (cmdNuevo.Tag.ToString().Length > 0 ? "|" : "") + strRecord;
                    break;
                // For a unit change, both records are built before either is added. The "(-)"
                // record also holds the new unit, which the replays ignore because they read only
                // its code.
                case 3:
                    strSeleccion =
                        //----DELETE PREVIOUS
                        txtCodigo.Text + ";" +
                        dgvIngredientes.Rows[dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                        "(-)" + ";" +
                        dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                        dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" +
                        dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" +
                        dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();

                    strRecord =
                    //----UPDATE
                    txtCodigo.Text + ";" +
                    dgvIngredientes.Rows[dgvIngredientes.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    "(+)" + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[0].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[1].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[2].Value.ToString() + ";" +
                    dgvSelecciones.Rows[dgvSelecciones.CurrentRow.Index].Cells[3].Value.ToString();

                    cmdNuevo.Tag += (cmdNuevo.Tag.ToString().Length > 0 ? "|" : "") + strSeleccion;
                    cmdNuevo.Tag += (cmdNuevo.Tag.ToString().Length > 0 ? "|" : "") + strRecord;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Attaches the cost filter to the editor of column 2, removing it first so that it is
        /// attached only once.
        /// </summary>
        private void dgvSelecciones_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int intcolumnIndex = this.dgvSelecciones.CurrentCell.ColumnIndex;
            switch (intcolumnIndex)
            {
                case 2:
                    e.Control.KeyPress -= new KeyPressEventHandler(CellKeyPressPREC);
                    e.Control.KeyPress += new KeyPressEventHandler(CellKeyPressPREC);
                    break;
                default: break;
            }

        }


        #endregion

        #region DATA RELATED WITH SELECCIONES

        /// <summary>
        /// An empty cost is sent as "0". The arguments come from fields 3, 5 and 6 of a "(+)"
        /// record.
        /// </summary>
        private void GuardaListaIntercambiables(string strCodPaq, string strCodArt, string strCodInt, string strCosAdi, string strUnidad)
        {
            if (strCosAdi == "") { strCosAdi = "0"; }
            clsBLL.SetIntercambiablesLista(strCodPaq, strCodArt, strCodInt, strCosAdi, strUnidad);
        }
        #endregion

        #region Double Clicks

        private void txtCodigo_DoubleClick(object sender, EventArgs e)
        {
            // The on-screen keyboard is limited to the box's MaxLength of 20. Whatever it returns
            // replaces the code.
            txtCodigo.Text = PS_ComponentesNET.Teclados.LlamaTeclado(false, false,
               false, txtCodigo.MaxLength, 0, 0);
            if (txtCodigo.Text.Length > 0)
            {
                // Loads the package as Enter does in txtCodigo_KeyDown.
                MostrarPaqueteInformacion(txtCodigo.Text);
            }
        }

        /// <summary>
        /// Keyboard limits: cost 10 characters, choice code 10, quantity 5, order 2. Other columns,
        /// headers and locked cells open no keyboard.
        /// </summary>
        private void dgvIngredientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string strTecleado = "";
            // Un encabezado o una celda bloqueada (gris) no abren el teclado.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgvIngredientes.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly) { return; }
            switch (e.ColumnIndex)
            {
                case 3:
                    strTecleado = PS_ComponentesNET.Teclados.LlamaTeclado(true, false,
                        true, 10, 0, 0);
                    break;
                case 4:
                    strTecleado = PS_ComponentesNET.Teclados.LlamaTeclado(false, false,
                        false, 10, 0, 0);
                    break;
                case 6:
                    strTecleado = PS_ComponentesNET.Teclados.LlamaTeclado(true, false,
                        false, 5, 0, 0);
                    break;
                case 7:
                    strTecleado = PS_ComponentesNET.Teclados.LlamaTeclado(true, false,
                        false, 2, 0, 0);
                break;
            }
            // Setting the value raises CellValueChanged, so a keyed cost is formatted and a keyed
            // code is checked and logged as if it had been typed. An empty result changes nothing.
            if (strTecleado.Length > 0)
            {
                dgvIngredientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = strTecleado;
                dgvIngredientes.EndEdit();
            }
        }

        #endregion
        #endregion

        #endregion

        private void dgvIngredientes_KeyDown(object sender, KeyEventArgs e)
        {
            // Return is marked as handled when the grid raises KeyDown for it.
            if (e.KeyCode == Keys.Return)
            { e.Handled = true; }
        }

        private void FrmModificadores_Load(object sender, EventArgs e)
        {
            
            // Tooltip texts are set once the form has loaded, and again after most button clicks.
            ActivaToolTips();
        }

        /// <summary>
        /// These eight ToolTip objects are separate from toolTip1, which shows the key names, so
        /// each button can show two tips. No title is set on any of them in this form, so each
        /// check is true on every call, and SetToolTip replaces each text with the same text.
        /// </summary>
        private void ActivaToolTips()
        {
            if (this.toolTipF2.ToolTipTitle == "")
            { this.toolTipF2.SetToolTip(this.cmdNuevo, "Limpiar"); }
            if (this.toolTipF3.ToolTipTitle == "")
            { this.toolTipF3.SetToolTip(this.cmdBorrar, "Borrar"); }
            if (this.toolTipF7.ToolTipTitle == "")
            { this.toolTipF7.SetToolTip(this.cmdProductos, "Buscar Artículos"); }
            if (this.toolTipF9.ToolTipTitle == "")
            { this.toolTipF9.SetToolTip(this.cmdRecetas, "Buscar Paquetes"); }
            if (this.toolTipF10.ToolTipTitle == "")
            { this.toolTipF10.SetToolTip(this.cmdGuardar, "Guardar"); }
            if (this.toolTipF1.ToolTipTitle == "")
            { this.toolTipF1.SetToolTip(this.cmdAyuda, "Ayuda"); }
            if (this.toolTipEsc.ToolTipTitle == "")
            { this.toolTipEsc.SetToolTip(this.cmdSalir, "Salir"); }
            if (this.toolTipListas .ToolTipTitle == "")
            { this.toolTipListas.SetToolTip(this.cmdDefinirListas, "Buscar Listas"); }
        }

        private void timerRemoveLaterBadDesign_Tick(object sender, EventArgs e)
        {
            // Runs each second while enabled. If the flag is set, it clears the flag and stops the
            // timer. If another path has already cleared the flag, the timer stays enabled and
            // checks again on the next tick.
            if (boolMoveOnce) { boolMoveOnce = !boolMoveOnce; timerMoveOnce.Enabled = false; }
        }

        private void dgvIngredientes_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering another row resets the lookup state, so the next type change checks the
            // newly entered ingredient.
            dtEsModificador = null;
        }

    }
}
