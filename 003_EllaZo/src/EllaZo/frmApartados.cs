/*
 * Builds the lines of an apartado from article codes and reprices or discounts lines already in
 * dgvAbonoCancelar, keeping running totals in the form's fields. A code entered in txtCodigo goes
 * to ArticuloCancelacion. It checks that the article exists and belongs to the company fixed by
 * the first article, prices it through DevuelvePrecios for the customer's price list, backs the
 * taxes out of the taxed amount and appends a 25-value row to the grid it is given.
 * CambiarPrecio1Cancelar and Descuento1Cancelar take a row index of dgvAbonoCancelar, get a new
 * price through clsPrecios, rewrite that row's price and tax cells and rebuild Subtotal, Impuesto
 * and TOTAL from every row. SQL text is built by concatenation, with each value passed through
 * ValorSql.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using PS_Conexiones;
using PS_Mensajes;
using PS_PoliticasPrecios;
using PS_PreciosImportes;
using PS_Libreria;
using PS_Registros;
using PS_ArchivosTexto;
using PS_Permisos;
using PacificSoftDLL;
using PS_FormasVB;
using PS_DevolucionesImpresion;

namespace EllaZo
{
    public partial class frmApartados : Form
    {
        /// <summary>
        /// Customer code; ArticuloCancelacion reads it on every call to find the customer's price
        /// list.
        /// </summary>
        private TextBox txtClaveC;
        private TextBox txtCodigo;
        /// <summary>
        /// Both buttons are enabled by ArticuloCancelacion as soon as it is called, before the code
        /// is checked or priced, so they stay on even for an empty or unknown code.
        /// </summary>
        private Button btnDescuento;
        private Button btnCambiarPrecio;

        /// <summary>
        /// Grid edited by row index by the price and discount methods. They read cc2 as the
        /// quantity, cc3 as the unit price with tax, cPCIO_VEN as the net unit price, cc7 as the
        /// amount-based tax per unit and cIMP1_ART and cIMP2_ART as the tax rates.
        /// </summary>
        private DataGridView dgvAbonoCancelar;
        private DataGridViewTextBoxColumn cC1;
        private DataGridViewTextBoxColumn cc2;
        private DataGridViewTextBoxColumn cc3;
        private DataGridViewTextBoxColumn cc4;
        private DataGridViewTextBoxColumn cc5;
        private DataGridViewTextBoxColumn cc6;
        private DataGridViewTextBoxColumn cc7;
        private DataGridViewTextBoxColumn cPCIO_VEN;
        private DataGridViewTextBoxColumn cIMP1_ART;
        private DataGridViewTextBoxColumn cIMP2_ART;
        private DataGridViewTextBoxColumn cIMP1_REG;
        private DataGridViewTextBoxColumn cIMP2_REG;
        private DataGridViewTextBoxColumn cExento;
        private DataGridViewTextBoxColumn cGravable;
        private DataGridViewTextBoxColumn ccTotFactura;
        private DataGridViewTextBoxColumn IMP2_ART;
        private DataGridViewTextBoxColumn EQV_UND;
        private DataGridViewTextBoxColumn COD_MON;
        private DataGridViewTextBoxColumn TIP_CAM;
        private DataGridViewTextBoxColumn IMPTO_IMP;
        private DataGridViewTextBoxColumn cTotFactura;

        /// <summary>
        /// Running totals. ArticuloCancelacion adds each new line to them, while the price and
        /// discount methods recompute all three from dgvAbonoCancelar's rows. Subtotal includes the
        /// amount-based tax, so Impuesto holds only the percentage taxes.
        /// </summary>
        internal decimal Subtotal;
        internal decimal Impuesto;
        internal decimal TOTAL;
        /// <summary>
        /// Sum of the tax integrated in the price of each line ArticuloCancelacion has added; the
        /// price and discount methods leave it unchanged.
        /// </summary>
        internal decimal cImpInt;
        /// <summary>
        /// Both counters go up by one for each line ArticuloCancelacion adds, whatever that line's
        /// quantity.
        /// </summary>
        internal int CantidadArt;
        internal int CantidadRen;
        /// <summary>
        /// Company of the apartado. Zero means not yet fixed; the first article added sets it, and
        /// articles of any other company are then refused.
        /// </summary>
        internal int COD_Empresa;

        /// <summary>
        /// Verdadero: se vende sin revisar la existencia (el cambio de unidad no la valida).
        /// </summary>
        internal bool VentaSinExistencia;

        /// <summary>
        /// Copies of Subtotal, Impuesto and TOTAL formatted with two decimals, refreshed by each
        /// method that changes the totals.
        /// </summary>
        string ctxtSubT;
        string ctxtImp;
        string ctxtTotal;

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is pasted
        /// into. Null passes through, and concatenating null into a string adds nothing.
        /// </summary>
        private static string ValorSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Enter en el código agrega el artículo al apartado con la cantidad escrita; con el código
        /// vacío abre la búsqueda de artículos.
        /// </summary>
        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // An empty code opens the search over the article catalogue. The connection is
                // closed once the dialog returns, and the chosen code is put in the text box.
                if (txtCodigo.Text == "")
                {
                    DbConnection cnxBusqueda = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                    FrmBusqueda frmBusca = new FrmBusqueda("SELECT COD1_ART AS Código, DES1_ART AS Nombre FROM tblCatArticulos ORDER BY COD1_ART", cnxBusqueda);
                    frmBusca.ShowDialog();
                    cnxBusqueda.Close();
                    txtCodigo.Text = frmBusca.idSeleccionado;
                }
                // Checked again so a search closed without a choice adds nothing. The totals shown
                // come from the fields, not from the ctxt strings, and the quantity goes back to
                // one for the next article.
                if (txtCodigo.Text != "")
                {
                    ArticuloCancelacion(txtCodigo.Text, txtCantidad.Text, dgvArticulos);
                    txtSubT.Text = Subtotal.ToString("#,##0.00");
                    txtImp.Text = Impuesto.ToString("#,##0.00");
                    txtTotal.Text = TOTAL.ToString("#,##0.00");
                    txtCodigo.Text = "";
                    txtCantidad.Text = "1.0000";
                }
                // Marks the key as handled so the Enter does not go on to the text box as a key
                // press.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Renglones del apartado para el motor de precios: clave (c6), unidad (c4) y cantidad (c2).
        /// </summary>
        private Array LlenaArregloPartidas()
        {
            // One row per grid line and three columns, so two lines give a 2 by 3 array. Cell
            // values are copied as the cells hold them, without conversion.
            object[,] arrPartidas = new object[dgvArticulos.Rows.Count, 3];

            for (int i = 0; i < dgvArticulos.Rows.Count; i++)
            {
                arrPartidas[i, 0] = dgvArticulos.Rows[i].Cells["c6"].Value;
                arrPartidas[i, 1] = dgvArticulos.Rows[i].Cells["c4"].Value;
                arrPartidas[i, 2] = dgvArticulos.Rows[i].Cells["c2"].Value;
            }
            return arrPartidas;
        }

        /// <summary>
        /// Tasa el artículo y lo agrega como renglón del grid dado (dgvArticulos o dgvAbonoCancelar,
        /// que llevan las mismas 25 columnas en el mismo orden).
        /// </summary>
        private void ArticuloCancelacion(string Codigo, string Cantidad, DataGridView dgvRenglones)
        {
            DbConnection cnx;

            btnCambiarPrecio.Enabled = true;
            btnDescuento.Enabled = true;
            // An empty code does nothing more. An unknown code only closes the connection, with no
            // message.
            if (Codigo != "")
            {
                cnx = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                if (Convert.ToInt32(Conexiones.DevuelveValorConSentencia(cnx, "SELECT COUNT(COD1_ART) FROM tblCatArticulos WHERE COD1_ART='" + ValorSql(Codigo) + "'")) > 0)
                {
                    String swValorBD;

                    // Only the first article fixes the company; a blank COD_EMPRESA counts as
                    // company 1.
                    if (COD_Empresa == 0)
                    {
                        swValorBD = Conexiones.DevuelveValorConSentencia(cnx, "SELECT COD_EMPRESA FROM tblCatArticulos WHERE COD1_ART='" + ValorSql(Codigo) + "'");

                        if (swValorBD.Length == 0)
                        {
                            swValorBD = "1";
                        }
                        COD_Empresa = Convert.ToInt16(swValorBD);
                    }

                    decimal dcBaseImpuestos;
                    decimal dcImpIntegrado;
                    decimal dcImpuesto1;
                    decimal dcImpuesto2;
                    decimal dcImporteConImpuestos;

                    // Index 22 is not assigned below and stays null in the added row.
                    object[] arrRenglon = new object[25];

                    PacificSoft objPacificSoft = new PacificSoftClass();

                    Int32 intLista;

                    // This must be read every time, even once the company is known, because it is
                    // compared against the company fixed by the first item. A blank company is 1 here too.
                    swValorBD = Conexiones.DevuelveValorConSentencia(cnx, "SELECT COD_EMPRESA FROM tblCatArticulos WHERE COD1_ART='" + ValorSql(Codigo) + "'");
                    short H1_COD_EMPRESA = Convert.ToInt16(swValorBD.Length == 0 ? "1" : swValorBD);
                    DataTable dtListaPrecio = new DataTable();
                    String sCadenaConexion = Apartado.sCadenaConexion;
                    String sCodCliente = txtClaveC.Text;
                    objPacificSoft.EvalInicia();

                    dcImpIntegrado = 0;
                    dcImpuesto1 = 0;
                    dcImpuesto2 = 0;
                    // The customer's COD_LISTA picks the price list; when the customer is not
                    // found, list 1 is used.
                    dtListaPrecio = Conexiones.DevuelveDataTable(cnx, "SELECT COD_LISTA FROM tblCatClientes WHERE COD_CLI='" + ValorSql(sCodCliente) + "';");
                    if (dtListaPrecio.Rows.Count == 0)
                    {
                        intLista = 1;
                    }
                    else
                    {
                        intLista = Convert.ToInt32(dtListaPrecio.Rows[0]["COD_LISTA"].ToString());
                    }

                    // On a company mismatch the method shows a warning, clears the code and
                    // returns focus to it without adding a row.
                    if (H1_COD_EMPRESA == COD_Empresa)
                    {
                        // Only articles whose ART_CAD reads "0" are priced. For any other value
                        // nothing is added and no message is shown.
                        if (Conexiones.DevuelveValorConSentencia(cnx, "SELECT ART_CAD FROM tblCatArticulos WHERE COD1_ART='" + ValorSql(Codigo) + "';") == "0")
                        {
                            String TmpCampoI, TmpCampoI2;

                            // The article's two tax codes are read, then each is replaced by that
                            // tax's INTEGRA_IMP flag. A flag of "1" means that tax's amount is
                            // counted into dcImpIntegrado.
                            TmpCampoI = Conexiones.DevuelveValorConSentencia(cnx, "SELECT COD_IMP FROM tblCatArticulos WHERE COD1_ART='" + ValorSql(Codigo) + "'");
                            TmpCampoI2 = Conexiones.DevuelveValorConSentencia(cnx, "SELECT IMP2_ART FROM tblCatArticulos WHERE COD1_ART='" + ValorSql(Codigo) + "'");

                            TmpCampoI = Conexiones.DevuelveValorConSentencia(cnx, "SELECT INTEGRA_IMP FROM tblImpuestos WHERE COD_IMP=" + Convert.ToInt16(TmpCampoI) + ";");
                            TmpCampoI2 = Conexiones.DevuelveValorConSentencia(cnx, "SELECT INTEGRA_IMP FROM tblImpuestos WHERE COD_IMP=" + Convert.ToInt16(TmpCampoI2) + ";");

                            decimal dcImpUnitario;
                            decimal dcImpIntegradoXReng;
                            decimal dcCantidadRenglon;
                            // The base unit of the article, the one whose EQV_UND is 1, is the
                            // unit that is priced and stored on the row.
                            String TmpClaveEmpaque = Conexiones.DevuelveValorConSentencia(cnx, "SELECT COD_UND FROM tblUndCosPreArt WHERE COD1_ART = '" + ValorSql(Codigo) + "' AND EQV_UND = 1");

                            dcImpIntegradoXReng = 0;

                            Boolean bMoneda = false;
                            // The pricing call always receives the lines already in dgvArticulos,
                            // whichever grid the new row goes to.
                            Array ArrPMult = LlenaArregloPartidas();

                            // Only a return of 0 builds the row; any other result leaves the grid
                            // and totals as they were. The call loads the DevuelvePrecios values
                            // that the accessors below read.
                            if (DevuelvePrecios.DevuelvePrecio(ref sCodCliente, Codigo, Convert.ToDecimal(Cantidad), TmpClaveEmpaque, intLista, ref objPacificSoft, ref sCadenaConexion, Apartado.bytManejadorBD, ArrPMult, ref bMoneda) == 0)
                            {
                                String TmpTC;
                                String TmpCodImp;
                                String TmpCodImp2;

                                // The unit price with taxes is cut to four decimals by formatting
                                // and parsing it back before it is multiplied by the quantity.
                                dcImporteConImpuestos = Convert.ToDecimal(DevuelvePrecios.PrecioConImpuestos().ToString("#,##0.0000")) * Convert.ToDecimal(Cantidad);

                                // The amount-based tax of every unit on the line is taken off the
                                // line amount before the percentage taxes are backed out.
                                dcBaseImpuestos = dcImporteConImpuestos - DevuelvePrecios.ImpuestoEnImporte() * Convert.ToDecimal(Cantidad);

                                // When tax 1 is not taxable by tax 2, or tax 2 is zero, both rates
                                // are backed out at once. For example, 116.00 at 16% and 0% gives
                                // a base of 100.00, and if tax 1 is integrated, 16.00 of
                                // integrated tax.
                                if (!DevuelvePrecios.Impuesto1Gravable() || DevuelvePrecios.PorcentajeImpuesto2() == 0)
                                {
                                    dcBaseImpuestos /= 1 + ((DevuelvePrecios.PorcentajeImpuesto1() + DevuelvePrecios.PorcentajeImpuesto2()) / 100);

                                    if (TmpCampoI == "1")
                                    {
                                        dcImpIntegrado = dcBaseImpuestos * (DevuelvePrecios.PorcentajeImpuesto1() / 100);
                                    }
                                    if (TmpCampoI2 == "1")
                                    {
                                        dcImpIntegrado = dcImpIntegrado + (dcBaseImpuestos * (DevuelvePrecios.PorcentajeImpuesto2() / 100));
                                    }
                                }
                                else
                                {
                                    // Otherwise tax 2 was charged on the price plus tax 1, so it
                                    // is backed out first. For example, 115.50 at 10% and 5% is
                                    // divided by 1.05 to give 110.00, with 5.50 of tax 2, and then
                                    // by 1.10 to give 100.00, with 10.00 of tax 1.
                                    dcBaseImpuestos /= 1 + (DevuelvePrecios.PorcentajeImpuesto2() / 100);
                                    if (TmpCampoI2 == "1")
                                    {
                                        dcImpIntegrado = dcBaseImpuestos * (DevuelvePrecios.PorcentajeImpuesto2() / 100);
                                    }
                                    dcBaseImpuestos /= 1 + (DevuelvePrecios.PorcentajeImpuesto1() / 100);
                                    if (TmpCampoI == "1")
                                    {
                                        dcImpIntegrado = dcImpIntegrado + (dcBaseImpuestos * (DevuelvePrecios.PorcentajeImpuesto1() / 100));
                                    }
                                }
                                // dcImpIntegrado is reset to zero on each call, so both the line
                                // figure and cImpInt grow only by this line's integrated tax.
                                dcImpIntegradoXReng = dcImpIntegradoXReng + dcImpIntegrado;
                                cImpInt = cImpInt + dcImpIntegrado;

                                // The subtotal holds the amount-based tax, as PrecioSinImpuestos does.
                                Subtotal = Subtotal + dcBaseImpuestos + DevuelvePrecios.ImpuestoEnImporte() * Convert.ToDecimal(Cantidad);
                                // Per-unit taxes are worked from the net price less its
                                // amount-based tax and rounded to four places. Tax 2 also falls on
                                // tax 1 under the same condition as above; for a net 100.00 at 10%
                                // and 5% cascaded, tax 1 is 10.0000 and tax 2 is 5.5000.
                                dcImpuesto1 = Math.Round((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) * (DevuelvePrecios.PorcentajeImpuesto1() / 100), 4);

                                if (!DevuelvePrecios.Impuesto1Gravable() || DevuelvePrecios.PorcentajeImpuesto2() == 0)
                                {
                                    dcImpuesto2 = Math.Round((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) * (DevuelvePrecios.PorcentajeImpuesto2() / 100), 4);
                                }
                                else
                                {
                                    dcImpuesto2 = Math.Round((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte() + dcImpuesto1) * (DevuelvePrecios.PorcentajeImpuesto2() / 100), 4);
                                }

                                // The exchange rate and the two tax codes come from the article
                                // joined with its currency and its base-unit row.
                                TmpTC = Conexiones.DevuelveValorConSentencia(cnx, "SELECT TIP_CAM FROM (tblCatArticulos INNER JOIN tblMonedas ON tblCatArticulos.COD_MON=tblMonedas.COD_MON) INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART WHERE (tblCatArticulos.COD1_ART='" + ValorSql(Codigo) + "' AND tblUndCosPreArt.COD_UND='" + ValorSql(TmpClaveEmpaque) + "');");
                                TmpCodImp = Conexiones.DevuelveValorConSentencia(cnx, "SELECT COD_IMP FROM (tblCatArticulos INNER JOIN tblMonedas ON tblCatArticulos.COD_MON=tblMonedas.COD_MON) INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART WHERE (tblCatArticulos.COD1_ART='" + ValorSql(Codigo) + "' AND tblUndCosPreArt.COD_UND='" + ValorSql(TmpClaveEmpaque) + "');");
                                TmpCodImp2 = Conexiones.DevuelveValorConSentencia(cnx, "SELECT IMP2_ART FROM (tblCatArticulos INNER JOIN tblMonedas ON tblCatArticulos.COD_MON=tblMonedas.COD_MON) INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART WHERE (tblCatArticulos.COD1_ART='" + ValorSql(Codigo) + "' AND tblUndCosPreArt.COD_UND='" + ValorSql(TmpClaveEmpaque) + "');");
                                // Clears dgvAbonoCancelar first when its first row is blank.
                                ValidaDataGridCancelar();

                                // The values follow the grid's column order: description, quantity
                                // text, unit price with taxes, unit, line amount and code,
                                // followed by the tax and pricing data.
                                arrRenglon[0] = DevuelvePrecios.Descripcion1Articulo();
                                arrRenglon[1] = Cantidad;
                                arrRenglon[2] = DevuelvePrecios.PrecioConImpuestos().ToString("#,##0.0000");
                                arrRenglon[3] = TmpClaveEmpaque;

                                // The line amount uses the unrounded price with taxes, not the
                                // four-decimal figure used for the base above, so the two can
                                // differ in the last places.
                                dcImpUnitario = DevuelvePrecios.PrecioConImpuestos() * Convert.ToDecimal(Cantidad);

                                arrRenglon[4] = dcImpUnitario.ToString("#,##0.00");
                                arrRenglon[5] = Codigo;
                                arrRenglon[6] = DevuelvePrecios.ImpuestoEnImporte().ToString();
                                arrRenglon[7] = dcImpIntegrado.ToString();
                                arrRenglon[8] = DevuelvePrecios.PrecioSinImpuestos().ToString();
                                arrRenglon[9] = DevuelvePrecios.PorcentajeImpuesto1().ToString();
                                arrRenglon[10] = DevuelvePrecios.PorcentajeImpuesto2().ToString();
                                arrRenglon[11] = Conexiones.DevuelveValorConSentencia(cnx, "SELECT EQV_UND FROM tblUndCosPreart WHERE (COD_UND='" + ValorSql(TmpClaveEmpaque) + "') AND (COD1_ART='" + ValorSql(Codigo) + "');");
                                arrRenglon[12] = Conexiones.DevuelveValorConSentencia(cnx, "SELECT COD_MON FROM tblCatArticulos WHERE (COD1_ART='" + ValorSql(Codigo) + "');");

                                // Columns 13 and 14 hold each per-unit tax multiplied by the
                                // quantity.
                                dcImpUnitario = dcImpuesto1 * Convert.ToDecimal(Cantidad);
                                arrRenglon[13] = dcImpUnitario.ToString("#,##0.0000");

                                dcImpUnitario = dcImpuesto2 * Convert.ToDecimal(Cantidad);
                                arrRenglon[14] = dcImpUnitario.ToString("#,##0.0000");
                                arrRenglon[15] = TmpTC;
                                arrRenglon[16] = TmpCodImp;
                                arrRenglon[17] = TmpCodImp2;

                                // dcImpIntegrado is reused here for the quantity times the unit's
                                // IMPTO_IMP. Column 7 already holds the integrated tax, and column
                                // 19 holds the same figure again from dcImpIntegradoXReng.
                                dcCantidadRenglon = Convert.ToDecimal(Cantidad);
                                dcImpIntegrado = dcCantidadRenglon * Convert.ToDecimal(Conexiones.DevuelveValorConSentencia(cnx, "SELECT IMPTO_IMP FROM tblundCosPreArt WHERE (COD1_ART='" + ValorSql(Codigo) + "') AND (COD_UND='" + ValorSql(TmpClaveEmpaque) + "');"));
                                arrRenglon[18] = dcImpIntegrado.ToString("#,##0.0000");
                                arrRenglon[19] = dcImpIntegradoXReng;

                                dcImpUnitario = DevuelvePrecios.ImpuestoEnImporte() * Convert.ToDecimal(Cantidad);

                                arrRenglon[20] = dcImpUnitario.ToString();
                                // Column 21 keeps, as a boolean, whether tax 1 is taxable by tax
                                // 2.
                                arrRenglon[21] = DevuelvePrecios.Impuesto1Gravable();
                                arrRenglon[23] = 0;
                                arrRenglon[24] = DevuelvePrecios.PrecioConImpuestos().ToString("#,##0.0000");
                                // Add returns the new row's index, and that row's header is set to
                                // a blank. In dgvAbonoCancelar, Descuento1Cancelar later writes
                                // "D" there.
                                dgvRenglones.Rows[dgvRenglones.Rows.Add(arrRenglon)].HeaderCell.Value = " ";

                                dcImpUnitario = DevuelvePrecios.ImpuestoEnImporte();
                                // TOTAL grows by the unrounded price with taxes times the
                                // quantity. Impuesto is whatever the total holds beyond the
                                // subtotal: with 232.00 in total and 200.00 in subtotal, Impuesto
                                // is 32.00.
                                TOTAL = TOTAL + (Convert.ToDecimal(Cantidad) * DevuelvePrecios.PrecioConImpuestos());
                                Impuesto = TOTAL - Subtotal;
                                ctxtSubT = Subtotal.ToString("#,##0.00");
                                ctxtImp = Impuesto.ToString("#,##0.00");
                                ctxtTotal = TOTAL.ToString("#,##0.00");
                                CantidadArt = CantidadArt + 1;
                                CantidadRen = CantidadRen + 1;

                            }
                            // Selects the last row and makes its first cell current. When pricing
                            // fails, this is the row that was already last.
                            dgvRenglones.Rows[dgvRenglones.Rows.Count - 1].Selected = true;
                            dgvRenglones.CurrentCell = dgvRenglones.Rows[dgvRenglones.Rows.Count - 1].Cells[0];
                        } //ART_CAD
                    }
                    else
                    {
                        MessageBox.Show("El artículo no pertenece a la misma empresa", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCodigo.Text = "";
                        txtCodigo.Focus();
                    }
                }
                // Closed whether or not the article was found, matched the company or was added.
                cnx.Close();
            }
        }

        /// <summary>
        /// Empties dgvAbonoCancelar when its first row has an empty cC1, so that row does not stay
        /// ahead of the line about to be added. A grid whose first row holds data is kept whole.
        /// </summary>
        private void ValidaDataGridCancelar()
        {
            if (dgvAbonoCancelar.Rows.Count > 0 && dgvAbonoCancelar.Rows[0].Cells["cC1"].Value.ToString() == "")
            {
                dgvAbonoCancelar.Rows.Clear();
            }
        }

        /// <summary>
        /// Gets a new price for one dgvAbonoCancelar row through clsPrecios, rewrites that row's
        /// tax and price cells and recomputes the totals from all rows. cTotFactura goes to the
        /// pricing call as it is.
        /// </summary>
        private void CambiarPrecio1Cancelar(decimal cTotFactura, int renglon)
        {
            int lIdUsuario;
            decimal dcPrecio;
            decimal dcPrecioConImpuesto;
            decimal dcPrecioSinImpuesto;
            decimal dcImpuestoNew;
            String Cifra = "";
            decimal dcCosto;
            decimal dcImpuesto1;
            decimal dcImpuesto2;
            decimal dcExento;
            decimal dcTotal;

            //Impuestos
            dcImpuesto1 = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cIMP1_ART"].Value.ToString());
            // Both rates are percentages as stored on the row, where 16 means 16%, and are divided
            // by 100 below.
            dcImpuesto2 = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cIMP2_ART"].Value.ToString());

            //Acceso a Objetos
            clsFormsAutorizaciones objForms = new clsFormsAutorizaciones();
            clsFrmPtoImporte objForm = new clsFrmPtoImporte();

            lIdUsuario = 1;

            if (lIdUsuario != 0)
            {
                lIdUsuario = 98;

                // dcCosto starts as the row's price with tax but is replaced by the article cost
                // from clsPrecios before it is compared.
                dcCosto = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc3"].Value);

                // The current user's code is passed as the login for the price change.
                string sLogin = Apartado.sCodUsuario;
                if (Cifra.Length > 0)
                {
                    sLogin = Cifra;
                }
                Cifra = "";

                Boolean swValidaPrecio = false;
                string swClave = dgvAbonoCancelar.Rows[renglon].Cells["cc6"].Value.ToString();
                string swCodUnidad;

                swCodUnidad = dgvAbonoCancelar.Rows[renglon].Cells["cc4"].Value.ToString();
                dcExento = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cExento"].Value.ToString());

                // The price argument is the row's net price, as in CambiarPrecio, and the call may
                // overwrite it.
                dcPrecio = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cPCIO_VEN"].Value.ToString());

                clsPrecios objNetPrecios = new clsPrecios();
                // Cost checking is on only when the VALIDA_PCIO key under AUTORIZACION in the
                // application's INI file reads "1". The flag is passed by reference, so the value
                // left by the pricing call is the one tested afterwards.
                Boolean bValidaCosto = PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1";

                // A false return leaves the row and the totals untouched.
                if (objNetPrecios.PrecioModificadoConImpuesto(ref Apartado.sCadenaConexion, ref sLogin, ref swClave, ref swCodUnidad, ref dcPrecio, ref dcExento, ref cTotFactura, ref swValidaPrecio, ref bValidaCosto) == false)
                {
                    return;
                }

                dcPrecioSinImpuesto = objNetPrecios.PrecioSinImpuesto;
                dcPrecioConImpuesto = objNetPrecios.PrecioConImpuesto;
                dcCosto = objNetPrecios.CostoArticulo;

                clsMensajes Mensajes = new clsMensajes();

                // A net price below cost shows message 904 and returns before any cell is changed.
                if (bValidaCosto == true && dcPrecioSinImpuesto < dcCosto)
                {
                    Mensajes.MensajePS(904, TipoIdiomaPacific.Idioma_Spanish, "", 0, IconosMensaje.Icono_Exclamacion);
                    return;
                }

                // New per-unit taxes are worked as in ArticuloCancelacion: from the new net price
                // less cc7's amount-based tax, rounded to four places.
                dcImpuestoNew = Math.Round((objNetPrecios.PrecioSinImpuesto - Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc7"].Value.ToString())) * (dcImpuesto1 / 100), 4);

                decimal NewImpuesto2;

                // cGravable and a zero tax 2 decide whether tax 2 also falls on tax 1.
                if (!Convert.ToBoolean(dgvAbonoCancelar.Rows[renglon].Cells["cGravable"].Value.ToString()) || dcImpuesto2 == 0)
                {
                    NewImpuesto2 = Math.Round((objNetPrecios.PrecioSinImpuesto - Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc7"].Value.ToString())) * (dcImpuesto2 / 100), 4);
                }
                else
                {
                    NewImpuesto2 = Math.Round((objNetPrecios.PrecioSinImpuesto - Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc7"].Value.ToString()) + dcImpuestoNew) * (dcImpuesto2 / 100), 4);
                }
                // Each per-unit tax is multiplied by the quantity in cc2 and written to the row's
                // tax columns.
                dcTotal = dcImpuestoNew * Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc2"].Value.ToString());
                dgvAbonoCancelar.Rows[renglon].Cells["cIMP1_REG"].Value = dcTotal.ToString("#,##0.0000");
                dcTotal = NewImpuesto2 * Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc2"].Value.ToString());
                dgvAbonoCancelar.Rows[renglon].Cells["cIMP2_REG"].Value = dcTotal.ToString("#,##0.0000");
                // cc3 takes the new unit price with tax and cc5 the line amount, so the totals below
                // use the new price.
                dgvAbonoCancelar.Rows[renglon].Cells["cc3"].Value = dcPrecioConImpuesto.ToString("#,##0.0000");
                dgvAbonoCancelar.Rows[renglon].Cells["cc5"].Value = (Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc2"].Value.ToString()) * dcPrecioConImpuesto).ToString("#,##0.00");
                dgvAbonoCancelar.Rows[renglon].Cells["cPCIO_VEN"].Value = dcPrecioSinImpuesto.ToString("#,##0.0000");
                // Set to "0" here, whereas a discount stores the cTotFactura it received.
                dgvAbonoCancelar.Rows[renglon].Cells["ccTotFactura"].Value = "0";

                // The totals are rebuilt from every row rather than adjusted. For example, a row
                // of 2 at 116.0000 with tax and 100.0000 net adds 32 to Impuesto, 200 to Subtotal
                // and 232 to TOTAL. cImpInt is not changed.
                Impuesto = 0;
                Subtotal = 0;
                TOTAL = 0;

                for (int i = 0; i < dgvAbonoCancelar.Rows.Count; i++)
                {
                    Impuesto = Impuesto + (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc2"].Value.ToString()) * (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc3"].Value.ToString()) - Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cPCIO_VEN"].Value.ToString())));
                    Subtotal = Subtotal + (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc2"].Value.ToString()) * Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cPCIO_VEN"].Value.ToString()));
                    TOTAL = TOTAL + (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc2"].Value.ToString()) * Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc3"].Value.ToString()));
                }
                // Only the formatted strings are refreshed; no text box is written here.
                ctxtSubT = Subtotal.ToString("#,##0.00");
                ctxtImp = Impuesto.ToString("#,##0.00");
                ctxtTotal = TOTAL.ToString("#,##0.00");
            }
            else
            {
                Cifra = "";
                return;
            }

        }

        /// <summary>
        /// Applies a discount to one dgvAbonoCancelar row through clsPrecios, following the same
        /// steps as CambiarPrecio1Cancelar but sending no login, and marks the row with "D".
        /// </summary>
        private void Descuento1Cancelar(decimal cTotFactura, int renglon)
        {
            decimal dcCosto;
            String Cifra = "";
            decimal dcPrecioDesc;
            decimal dcImpuestoNew;
            decimal dcPreciosConDesc;
            decimal dcTotalDesc;
            decimal dcExento;

            decimal dcImpuesto1;
            decimal dcImpuesto2;

            //Impuestos
            dcImpuesto1 = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cIMP1_ART"].Value.ToString());
            dcImpuesto2 = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cIMP2_ART"].Value.ToString());

            //Acceso a Objetos
            clsFormsAutorizaciones objForms = new clsFormsAutorizaciones();
            clsFrmPtoImporte objForm = new clsFrmPtoImporte();
            clsMensajes Msj = new clsMensajes();
            if (Cifra.Length <= 0)
            {
                String sCodigo = Apartado.sCodUsuario;
            }
            Cifra = "";

            string swClave = dgvAbonoCancelar.Rows[renglon].Cells["cc6"].Value.ToString();
            string swCodUnidad;

            swCodUnidad = dgvAbonoCancelar.Rows[renglon].Cells["cc4"].Value.ToString();

            dcExento = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cExento"].Value.ToString());
            // dcCosto first carries the row's net price into the discount call, which may change
            // it, and afterwards holds the article cost.
            dcCosto = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cPCIO_VEN"].Value.ToString());

            clsPrecios objNetPrecios = new clsPrecios();
            Boolean bValidaCosto = PS_ArchivosTexto.ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1";

            // A false return (the article has no such unit) leaves the row and the totals untouched.
            if (objNetPrecios.PrecioDescuentoConImpuesto(ref Apartado.sCadenaConexion, ref swClave, ref swCodUnidad, ref dcCosto, ref dcExento, ref cTotFactura, ref bValidaCosto) == false)
            {
                return;
            }

            // dcPreciosConDesc takes the new net price and dcPrecioDesc the new price with tax.
            dcPreciosConDesc = objNetPrecios.PrecioSinImpuesto;
            dcPrecioDesc = objNetPrecios.PrecioConImpuesto;
            dcCosto = objNetPrecios.CostoArticulo;

            // Same cost check as for a price change: with checking on, a net price below cost
            // shows message 904 and leaves the row unchanged.
            if (bValidaCosto == true && dcPreciosConDesc < dcCosto)
            {
                Msj.MensajePS(904, TipoIdiomaPacific.Idioma_Spanish, "", 0, IconosMensaje.Icono_Exclamacion);
                return;
            }

            // Per-unit taxes are rebuilt exactly as in CambiarPrecio1Cancelar, from the new net
            // price less cc7.
            dcImpuestoNew = Math.Round((objNetPrecios.PrecioSinImpuesto - Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc7"].Value.ToString())) * (dcImpuesto1 / 100), 4);

            decimal NewImpuesto2;

            if (!Convert.ToBoolean(dgvAbonoCancelar.Rows[renglon].Cells["cGravable"].Value.ToString()) || dcImpuesto2 == 0)
            {
                NewImpuesto2 = Math.Round((objNetPrecios.PrecioSinImpuesto - Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc7"].Value.ToString())) * (dcImpuesto2 / 100), 4);
            }
            else
            {
                NewImpuesto2 = Math.Round((objNetPrecios.PrecioSinImpuesto - Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc7"].Value.ToString()) + dcImpuestoNew) * (dcImpuesto2 / 100), 4);
            }
            dgvAbonoCancelar.Rows[renglon].Cells["cIMP1_REG"].Value = (dcImpuestoNew * Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc2"].Value.ToString())).ToString("#,##0.0000");
            dgvAbonoCancelar.Rows[renglon].Cells["cIMP2_REG"].Value = (NewImpuesto2 * Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc2"].Value.ToString())).ToString("#,##0.0000");

            // cc3 and cc5 receive the discounted unit price with tax and the line amount, and
            // cPCIO_VEN receives the net price.
            dgvAbonoCancelar.Rows[renglon].Cells["cc3"].Value = dcPrecioDesc.ToString("#,##0.0000");

            dcTotalDesc = Convert.ToDecimal(dgvAbonoCancelar.Rows[renglon].Cells["cc2"].Value.ToString()) * dcPrecioDesc;
            dgvAbonoCancelar.Rows[renglon].Cells["cc5"].Value = dcTotalDesc.ToString("#,##0.00");

            dgvAbonoCancelar.Rows[renglon].Cells["cPCIO_VEN"].Value = dcPreciosConDesc.ToString("#,##0.0000");
            // The row keeps the cTotFactura value the discount was worked with.
            dgvAbonoCancelar.Rows[renglon].Cells["ccTotFactura"].Value = cTotFactura.ToString();

            // Totals are rebuilt from all rows, as for a price change.
            Impuesto = 0;
            Subtotal = 0;
            TOTAL = 0;

            for (int i = 0; i < dgvAbonoCancelar.Rows.Count; i++)
            {
                Impuesto = Impuesto + (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc2"].Value.ToString()) * (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc3"].Value.ToString()) - Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cPCIO_VEN"].Value.ToString())));
                Subtotal = Subtotal + (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc2"].Value.ToString()) * Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cPCIO_VEN"].Value.ToString()));
                TOTAL = TOTAL + (Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc2"].Value.ToString()) * Convert.ToDecimal(dgvAbonoCancelar.Rows[i].Cells["cc3"].Value.ToString()));
            }
            // "D" in the row header marks the row as discounted.
            dgvAbonoCancelar.Rows[renglon].HeaderCell.Value = "D";
            // The subtotal is set again as TOTAL less Impuesto instead of keeping the loop's sum;
            // with TOTAL 232 and Impuesto 32, it is 200.
            Subtotal = TOTAL - Impuesto;
            // As with a price change, only the formatted strings are refreshed.
            ctxtSubT = Subtotal.ToString("#,##0.00");
            ctxtImp = Impuesto.ToString("#,##0.00");
            ctxtTotal = TOTAL.ToString("#,##0.00");


        }
    }
}
