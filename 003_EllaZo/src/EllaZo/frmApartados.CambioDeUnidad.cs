/*
 * Lets the user change the unit of an article line in the layaway grid by double-clicking its unit
 * column, then reprices every line. Unless VentaSinExistencia allows selling without stock, the
 * chosen unit is checked against warehouse stock through ValidaExisten, and a refused change keeps
 * the old unit and skips repricing. Repricing takes the client's price list and the
 * DevuelvePrecios routines for each row, rewrites the price, tax and equivalence cells and
 * rebuilds Subtotal, Impuesto and TOTAL. CambiaUnidad and ValidaExisten each open their own
 * connection from Apartado's connection string and close it before returning.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using PS_Conexiones;
using PacificSoftDLL;

namespace EllaZo
{
    public partial class frmApartados : Form
    {
        /// <summary>
        /// Acts only on a real cell in column c4; header double-clicks arrive with negative
        /// indices, and other columns are ignored.
        /// </summary>
        private void CambiaUnidad(int renglon, int columna)
        {
            // Stays true unless the stock check refuses the unit, so closing the unit dialog
            // without a unit still reprices all lines.
            bool validaChange = true;
            if (renglon >= 0 && columna >= 0 && dgvArticulos.Columns[columna].Name == "c4")
            {
                DbConnection Conexion = null;
                Conexion = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
                // An empty unit cell opens no dialog, but the connection is still closed below.
                if (dgvArticulos.Rows[renglon].Cells[columna].Value.ToString().Length > 0)
                {
                    frmUnidades frmU = new frmUnidades(Conexion);
                    frmU.unidad = dgvArticulos.Rows[renglon].Cells[columna].Value.ToString();
                    frmU.codArt = dgvArticulos.Rows[renglon].Cells["c6"].Value.ToString();
                    frmU.ShowDialog();

                    // An empty unit returned by frmUnidades leaves the cell unchanged.
                    if (frmU.unidad.Length > 0)
                    {
                        if (VentaSinExistencia)
                        {
                            dgvArticulos.Rows[renglon].Cells[columna].Value = frmU.unidad;
                        }
                        else
                        {

                            // Checks stock for the quantity in c2 expressed in the new unit,
                            // passing the row so its old unit is not counted as well.
                            if (ValidaExisten(frmU.codArt, frmU.unidad, Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c2"].Value), renglon))
                            {
                                dgvArticulos.Rows[renglon].Cells[columna].Value = frmU.unidad;
                            }
                            else
                            {
                                MessageBox.Show("No se puede cambiar la unidad ya que no hay existencia suficiente.", "Apartado",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                validaChange = false;
                            }
                        }
                    }
                    // Prices depend on the unit, so every line is repriced, not only the edited
                    // one.
                    if (validaChange)
                    {



                        PacificSoft SDK = new PacificSoftDLL.PacificSoftClass();
                        int nListaPrecio;
                        DataTable dtListaPrecio = new DataTable();
                        string sCadena = Apartado.sCadenaConexion;
                        string sCodCliente = txtClaveC.Text;
                        SDK.EvalInicia();
                        //******************BUSCA LA LISTA DE PRECIO DEL CLIENTE
                        dtListaPrecio = Conexiones.DevuelveDataTable(Conexion, "SELECT COD_LISTA FROM tblCatClientes WHERE COD_CLI='" + sCodCliente.Replace("'", "''") + "';");
                        // A client code with no catalogue row falls back to price list 1.
                        if (dtListaPrecio.Rows.Count == 0)
                        {
                            nListaPrecio = 1;
                        }
                        else
                        {
                            nListaPrecio = Convert.ToInt32(dtListaPrecio.Rows[0]["COD_LISTA"].ToString());
                        }
                        // Totals restart at zero and are summed only over rows whose
                        // DevuelvePrecio call returns 0; other rows keep their old cells and add
                        // nothing.
                        Subtotal = 0;
                        Impuesto = 0;
                        TOTAL = 0;
                        String unidadValidar;
                        bool bMoneda = false;
                        // The line array is built once from the grid before the loop and passed to
                        // every price call.
                        Array arPartidaArt = LlenaArregloPartidas();
                        for (int i = 0; i < dgvArticulos.Rows.Count; i++)
                        {
                            unidadValidar = dgvArticulos.Rows[i].Cells["c4"].Value.ToString();
                            if (DevuelvePrecios.DevuelvePrecio(ref sCodCliente, dgvArticulos.Rows[i].Cells["c6"].Value.ToString(), Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()),
                                unidadValidar, nListaPrecio, ref SDK, ref sCadena, Apartado.bytManejadorBD,
                                arPartidaArt, ref bMoneda) == 0)
                            {
                                // Tax 1 applies to the price without taxes less the
                                // ImpuestoEnImporte amount, rounded to four places.
                                decimal Imp1 = Math.Round((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) * (DevuelvePrecios.PorcentajeImpuesto1() / 100),4);
                                decimal Imp2 = 0;
                                // Tax 2 uses the same base unless tax 1 is taxable and tax 2 is
                                // non-zero, in which case Imp1 joins the base. Example: base 100,
                                // tax 1 at 10% and tax 2 at 5% give Imp1 = 10, with Imp2 = 5 when
                                // tax 1 is not taxable and (100 + 10) × 0.05 = 5.5 when it is.
                                if ((DevuelvePrecios.Impuesto1Gravable() == false) || DevuelvePrecios.PorcentajeImpuesto2() == 0)
                                {
                                    Imp2 = Math.Round((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) * (DevuelvePrecios.PorcentajeImpuesto2() / 100),4);
                                    
                                }
                                else
                                {
                                    Imp2 = Math.Round(((DevuelvePrecios.PrecioSinImpuestos() - DevuelvePrecios.ImpuestoEnImporte()) + Imp1) * (DevuelvePrecios.PorcentajeImpuesto2() / 100),4);
                                    
                                }


                                // c5 is the line amount, quantity c2 times the price with taxes;
                                // c3 is the unit price with taxes.
                                dgvArticulos.Rows[i].Cells["c5"].Value = (Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * DevuelvePrecios.PrecioConImpuestos()).ToString("#,##0.0000");
                                dgvArticulos.Rows[i].Cells["c3"].Value = DevuelvePrecios.PrecioConImpuestos().ToString("#,##0.0000");
                                dgvArticulos.Rows[i].Cells["c7"].Value = DevuelvePrecios.ImpuestoEnImporte().ToString();
                                dgvArticulos.Rows[i].Cells["PCIO_VEN"].Value = DevuelvePrecios.PrecioSinImpuestos().ToString();
                                // EQV_UND holds the conversion stored for the article in the row's
                                // unit.
                                dgvArticulos.Rows[i].Cells["EQV_UND"].Value = Conexiones.DevuelveValorConSentencia(Conexion, "SELECT EQV_UND FROM tblUndCosPreart WHERE (COD_UND='" + unidadValidar.Replace("'", "''") + "') AND (COD1_ART='"
                                                                            + dgvArticulos.Rows[i].Cells["c6"].Value.ToString().Replace("'", "''") + "');");
                                // Per-unit taxes are multiplied by the quantity to give line
                                // totals.
                                dgvArticulos.Rows[i].Cells["IMP1_REG"].Value = (Imp1 * Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString())).ToString("#,##0.0000");
                                dgvArticulos.Rows[i].Cells["IMP2_REG"].Value = (Imp2 * Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString())).ToString("#,##0.0000");
                                // IMPTO_IMP is the per-unit figure stored for the article and
                                // unit, times the quantity.
                                dgvArticulos.Rows[i].Cells["IMPTO_IMP"].Value = (Convert.ToDecimal( Conexiones.DevuelveValorConSentencia(Conexion, "SELECT IMPTO_IMP FROM tblundCosPreArt WHERE (COD1_ART='" + dgvArticulos.Rows[i].Cells["c6"].Value.ToString().Replace("'", "''") +
                                    "') AND (COD_UND='" + unidadValidar.Replace("'", "''") + "');") ) * Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString())).ToString("#,##0.0000");
                                dgvArticulos.Rows[i].Cells["Exento"].Value = (DevuelvePrecios.ImpuestoEnImporte() * Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString())).ToString("#,##0.0000");
                                dgvArticulos.Rows[i].Cells["PCIO_ORIG"].Value = DevuelvePrecios.PrecioConImpuestos().ToString("#,##0.0000");
                                // Impuesto is the gap between prices with and without taxes, so
                                // Subtotal plus Impuesto equals TOTAL before display rounding.
                                // Example: quantity 2 at 100 without and 116 with taxes adds 200,
                                // 32 and 232.
                                Impuesto += (Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (DevuelvePrecios.PrecioConImpuestos() - DevuelvePrecios.PrecioSinImpuestos()));
                                Subtotal += (Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * (DevuelvePrecios.PrecioSinImpuestos()));
                                TOTAL += (Convert.ToDecimal(dgvArticulos.Rows[i].Cells["c2"].Value.ToString()) * DevuelvePrecios.PrecioConImpuestos());
                                // The boxes refresh after each priced row; the quantity entry
                                // resets to 1 and focus returns to the code field.
                                txtSubT.Text = Subtotal.ToString("#,##0.00");
                                txtImp.Text = Impuesto.ToString("#,##0.00");
                                txtTotal.Text = TOTAL.ToString("#,##0.00");
                                txtCantidad.Text = "1.0000";
                                txtCodigo.Focus();
                            }
                        }
                    }

                }
                // Closes the connection opened above whether or not the dialog was shown.
                Conexion.Close();

            }
        }
        /// <summary>
        /// Returns true when the warehouse stock of CodArt covers, in base units, cantidadArt in
        /// the given unit plus every other grid line of the same article in its own unit. Row
        /// renglonEditado is skipped because its quantity is already counted in the new unit.
        /// Example: stock 30, a new unit worth 12 and quantity 2 give 24; another line of 1 in a
        /// unit worth 1 makes 25, so it returns true.
        /// </summary>
        private bool ValidaExisten(string CodArt,string unidad, decimal cantidadArt, int renglonEditado)
        {
            DbConnection Conexion = null;
            Conexion = Conexiones.Conexion(Apartado.sCadenaConexion, Apartado.bytManejadorBD);
            bool boValidaExisten = false;
            String sql;
            DataTable dtdatosExistencia;

            decimal dcCantidadExisten;
            decimal dcCantidadArtDocu;
            decimal dcConversionUnidad;
            int renglon;
            // Stock is read for the warehouse in Apartado.sAlmacenMercancia, from EXI_ALM of the
            // first matching row.
            sql = "SELECT * FROM tblExiPorAlmacen WHERE COD1_ART = '" + CodArt.Replace("'", "''") + "' AND COD_ALM = '" + Apartado.sAlmacenMercancia.Replace("'", "''") + "' ";
            dtdatosExistencia = Conexiones.DevuelveDataTable(Conexion,sql);
            // An article with no stock row for the goods warehouse has no stock, so the change is
            // refused.
            dcCantidadExisten = dtdatosExistencia.Rows.Count == 0 ? 0 : Convert.ToDecimal(dtdatosExistencia.Rows[0]["EXI_ALM"].ToString());
            dcCantidadArtDocu = 0;
            sql = "SELECT EQV_UND FROM tblundcospreart WHERE COD1_ART = '" + CodArt.Replace("'", "''") + "' AND COD_UND = '" + unidad.Replace("'", "''") + "'";
            dtdatosExistencia = Conexiones.DevuelveDataTable(Conexion,sql);
            dcConversionUnidad = 0;
            

	
            // Without an equivalence for the requested unit, the change is refused after a
            // message.
            if (dtdatosExistencia.Rows.Count > 0)
            {
                dcConversionUnidad = Convert.ToDecimal( dtdatosExistencia.Rows[0]["EQV_UND"].ToString());
                dcCantidadArtDocu = dcConversionUnidad * cantidadArt;
                // renglon counts rows in grid order, so it matches the index passed as
                // renglonEditado.
                renglon=0;
                foreach (DataGridViewRow row in dgvArticulos.Rows)
                {
		            // Rows whose article cell is null are skipped.
		            if (renglon != renglonEditado && row.Cells["c6"].Value != null && (row.Cells["c6"].Value.ToString() == CodArt) )
		            {
			            sql = "SELECT EQV_UND FROM tblundcospreart WHERE COD1_ART = '" + CodArt.Replace("'", "''") + "' AND COD_UND = '" + row.Cells["c4"].Value.ToString().Replace("'", "''") + "';";
                        dtdatosExistencia = Conexiones.DevuelveDataTable(Conexion,sql);
                        // Another line in a unit without equivalence refuses the change as well.
                        if (dtdatosExistencia.Rows.Count == 0)
                        {
                            MessageBox.Show("No existe equivalencia para la unidad " + row.Cells["c4"].Value + " para el artículo " + CodArt, "Apartado",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Conexion.Close();
                            return false;
                        }
                        dcCantidadArtDocu += Convert.ToDecimal(row.Cells["c2"].Value.ToString()) * Convert.ToDecimal(dtdatosExistencia.Rows[0]["EQV_UND"].ToString());
		            }
		            renglon++;
	            }
                // Stock equal to demand is enough.
                if (dcCantidadExisten >= dcCantidadArtDocu)
	            {
		            boValidaExisten = true;
	            }
            }
            else
            {
		        MessageBox.Show("No existe equivalencia para la unidad " + unidad + " para el artículo " + CodArt,"Apartado",
		        MessageBoxButtons.OK,MessageBoxIcon.Information);
	            Conexion.Close();
	            return boValidaExisten;
            }
	            Conexion.Close();
	            return boValidaExisten;
        }
        /// <summary>
        /// Returns true when any grid row's c6 equals codArt; rows with a null code cell are
        /// skipped.
        /// </summary>
        private bool buscaArt(string codArt)
        {
            bool bEncontrado=false;
            foreach (DataGridViewRow row in dgvArticulos.Rows)
            {
                if (row.Cells["c6"].Value != null && row.Cells["c6"].Value.ToString() == codArt)
                {
                    bEncontrado = true;
                    break;
                }
            }
            return bEncontrado;
        }

        private void dgvArticulos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            CambiaUnidad(e.RowIndex, e.ColumnIndex);
        }
    }
}
