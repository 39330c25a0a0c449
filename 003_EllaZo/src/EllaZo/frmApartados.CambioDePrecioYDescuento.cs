/*
 * Reprices one line of the dgvArticulos grid, either through a typed price change or through a
 * discount, and then recomputes the form's subtotal, tax and total from every row. The two button
 * handlers check that the grid has rows and then call CambiarPrecio or Descuento, which work on
 * the row under the current cell. Those two methods read flags from Delfin.ini under AUTORIZACION,
 * may ask for an authorizing user and an amount, check discount permission, and get the prices
 * without and with tax and the cost from clsPrecios. Unless the price is rejected as below cost,
 * they write the tax amounts, prices and line amount into the row, re-sum Impuesto, Subtotal and
 * TOTAL, and show the totals in the three text boxes. CambiarPrecio1 and Descuento1 run the same
 * calculation on a given row index with a given amount and show no prompts, and a "D" in a row
 * header marks a row that a discount method has processed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PS_PoliticasPrecios;
using PS_Mensajes;
using PS_ArchivosTexto;

namespace EllaZo
{
    public partial class frmApartados : Form
    {
        /// <summary>
        /// Changes the price of the row under the grid's current cell to an amount the user types.
        /// It may first ask for an authorizing user, and it treats a new price below the old one as
        /// a discount that needs permission. Every check that fails returns before any grid cell is
        /// written, so the row and the totals keep their old values.
        /// </summary>
        void CambiarPrecio()
        {
            bool bAutorizacionExitosa;
            decimal dCosto, dExento, dCambioPrecioAntes,
                dPrecioConImpuesto = 0,
                dPrecioSinImpuesto = 0,
                dImporte1, dImporte2;
            string sUsuarioAutor = "", sCveArticulo, sUserM, sCodUnidad;
            decimal dimp1res, dimp2res, dImporteRenglon, dimp1art, dimp2art;
            int iRenglon;
            decimal dCifra = 0, dCambioPrecioDespues, dImporteTotalFactura;

            // These are the item's tax rates as percentages, and each tax amount below divides
            // them by 100. They are read before any prompt, so a row whose IMP1_ART or IMP2_ART
            // text can't be converted throws before a dialog opens.
            dimp1art = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_ART"].Value.ToString());
            dimp2art = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_ART"].Value.ToString());

            // Delfin Ini
            int IndexInicio = 4;
            bool GuardarCambios = false;
            string sImportes = "";

            PS_FormasVB.clsFormsAutorizaciones ObjAutorizacion = new PS_FormasVB.clsFormsAutorizaciones();  //CA2345
            PS_FormasVB.clsFrmPtoImporte ObjFrmPtoImporte = new PS_FormasVB.clsFrmPtoImporte();
            PS_FormasVB.PSProyectos PacProyecto = PS_FormasVB.PSProyectos.PS_PacificRetailSW;

            // The authorization prompt runs when the CAMBIO_DE_PRECIO key reads "1" or the literal
            // "(error)". Any other value skips the prompt and leaves sUsuarioAutor empty. The file
            // is read once for each comparison.
            if (ArchivosTexto.LeerArchivoINI("AUTORIZACION", "CAMBIO_DE_PRECIO", Apartado.sRutaApp + "\\Delfin.ini") == "1" || ArchivosTexto.LeerArchivoINI("AUTORIZACION", "CAMBIO_DE_PRECIO", Apartado.sRutaApp + "\\Delfin.ini") == "(error)")
            {

                // A failed authorization ends the method with nothing changed. On success, the
                // authorizing user is kept so that the permission and price checks below run under
                // that user.
                ObjAutorizacion.MostrarPasswordAutorizacion(Apartado.sCadenaConexion, false, PacProyecto, PS_FormasVB.PSOpcionesDeAutorizacion.PV_CambiarPreciosVenta);   //CA2345
                bAutorizacionExitosa = ObjAutorizacion.AutorizacionExitosa;  //CA2345
                sUsuarioAutor = ObjAutorizacion.UsuarioAutoriza;    //CA2345
                if (bAutorizacionExitosa == false)
                {
                    sUsuarioAutor = "";
                    return;
                }
            }

            // Option 3 is passed to the amount dialog here, whereas Descuento passes 4.
            IndexInicio = 3;

            ObjFrmPtoImporte.Show(Apartado.sCadenaConexion, Convert.ToInt16(IndexInicio), 0, ref GuardarCambios, ref sImportes);
            // dCifra holds the amount entered, which is compared with the row's c3 and handed to
            // the price calculation. A NumOpcion of 0 ends the method without changes.
            dCifra = ObjFrmPtoImporte.ImporteTotal;
            IndexInicio = ObjFrmPtoImporte.NumOpcion;

            if (IndexInicio == 0)
            {
                sUsuarioAutor = "";
                return;
            }

            /*override de seguridad*/
            IndexInicio = 98;

            // The row's current c3, the price with tax according to the note where c3 is written,
            // is the reference for deciding whether the change is a discount.
            dCambioPrecioAntes = Convert.ToDecimal((dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c3"].Value));
            // The permission and price checks use the logged user unless an authorizer signed in
            // above, and sUsuarioAutor is cleared afterwards.
            sUserM = Apartado.sCodUsuario;

            if (sUsuarioAutor.Length > 0)
            {
                sUserM = sUsuarioAutor;
            }

            sUsuarioAutor = "";

            bool bPermisoDescuento = false;
            // Lowering the price counts as a discount. For example, a c3 of 120.0000 and a typed
            // 100 set bPermisoDescuento and require PermitirDescuento to pass for sUserM. Raising
            // the price or keeping it equal skips this check.
            if (dCambioPrecioAntes > dCifra)
            {
                bPermisoDescuento = true;

                PS_PoliticasPrecios.clsDescuentos Descuento = new clsDescuentos();

                // sUserM is passed by reference, so the user handed to the price call below may be
                // the one this check leaves in it.
                if (Descuento.PermitirDescuento(Apartado.sCadenaConexion, ref sUserM) == false)
                    return;

            }

            // aqui se capturan las propiedades del los textbox
            sCveArticulo = dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value.ToString();       // clave del articulo
            // The item key, unit, exempt amount and current price without tax (PCIO_VEN) are the
            // inputs PrecioModificadoConImpuesto needs, and all of them are passed by reference.
            sCodUnidad = dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c4"].Value.ToString();      // unidad
            dExento = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["Exento"].Value.ToString());   // esto era prop11
            dCambioPrecioDespues = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value.ToString());      // esto era prop4

            // The typed amount reaches the price call, which takes it by reference, through this
            // copy.
            dImporteTotalFactura = dCifra;
            // llamada al objeto que regresa el precio de venta con impuesto
            PS_PoliticasPrecios.clsPrecios Precio = new PS_PoliticasPrecios.clsPrecios();
            PS_PoliticasPrecios.clsArticulo ObjArticulo = new PS_PoliticasPrecios.clsArticulo();
            bool bValidaPrecio;

            // Cost validation is on only when VALIDA_PCIO reads exactly "1". Unlike
            // CAMBIO_DE_PRECIO, a "(error)" value here turns it off.
            if (ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1")
            {
                bValidaPrecio = true;
            }
            else
            {
                bValidaPrecio = false;
            }

            // A false result ends the method before the grid is written. On success, the call's
            // PrecioSinImpuesto, PrecioConImpuesto and CostoArticulo hold the results read next.
            if (Precio.PrecioModificadoConImpuesto(ref Apartado.sCadenaConexion, ref sUserM, ref sCveArticulo, ref sCodUnidad, ref dCambioPrecioDespues, ref dExento, ref dImporteTotalFactura, ref bPermisoDescuento, ref bValidaPrecio) == false)
            {
                return;
            }

            dPrecioSinImpuesto = Precio.PrecioSinImpuesto;
            dPrecioConImpuesto = Precio.PrecioConImpuesto;
            dCosto = Precio.CostoArticulo;


            PS_Mensajes.clsMensajes Msjs = new clsMensajes();

            // bValidaPrecio is tested after the call, which received it by reference, so the value
            // it holds now is the one that decides. A price without tax below cost shows message
            // 904 and leaves the row as it was.
            if (bValidaPrecio == true)
            {
                if (dPrecioSinImpuesto < dCosto)
                {
                    Msjs.MensajePS(904, TipoIdiomaPacific.Idioma_Spanish, "", 0,
                    PS_Mensajes.IconosMensaje.Icono_Exclamacion);
                    return;
                }
            }

            // The first tax per unit is the price without tax minus the row's c7, times the
            // IMP1_ART percentage, rounded to 4 decimals. For example, a price of 100, c7 of 0 and
            // IMP1_ART of 8 give 8.0000.
            dimp1res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (dimp1art / 100)), 4);

            // The second tax is charged on top of the first only for a Gravable row with a nonzero
            // IMP2_ART. Continuing the example with IMP2_ART 16, a Gravable row gives (100 + 8) ×
            // 0.16 = 17.2800 and any other row gives 100 × 0.16 = 16.0000. When IMP2_ART is 0,
            // both formulas give 0.
            if (Convert.ToBoolean(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["Gravable"].Value.ToString()) == false || dimp2art == 0)
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (dimp2art / 100)), 4);
            }
            else
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString()) + dimp1res) * (dimp2art / 100)), 4);
            }

            // Row tax amounts are the unit amounts times the quantity in c2. With a quantity of 2,
            // the Gravable example stores 16.0000 in IMP1_REG and 34.5600 in IMP2_REG.
            dImporte1 = dimp1res * Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_REG"].Value = dImporte1.ToString("#,##0.0000");
            dImporte2 = dimp2res * Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_REG"].Value = dImporte2.ToString("#,##0.0000");
            // c3 and PCIO_VEN take the new prices with and without tax at 4 decimals, and c5 takes
            // quantity times price with tax at 2 decimals. The values are stored as text with
            // group separators, and the totals loop parses them back with the same current culture
            // that formatted them.
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c3"].Value = dPrecioConImpuesto.ToString("#,##0.0000");    //Precio de Venta
            dImporteRenglon = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString()) * dPrecioConImpuesto;
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value = dImporteRenglon.ToString("#,##0.00");
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value = dPrecioSinImpuesto.ToString("#,##0.0000");
            // A price change stores 0 in cTotFactura, whereas the discount methods store the
            // amount returned by their price call.
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["cTotFactura"].Value = "0";

            // The form-level totals are reset and summed again over every row rather than adjusted
            // by the difference. Each row adds quantity × (c3 − PCIO_VEN) to Impuesto, quantity ×
            // PCIO_VEN to Subtotal and quantity × c3 to TOTAL. For quantity 2, c3 of 116 and
            // PCIO_VEN of 100, the row adds 32, 200 and 232.
            Impuesto = 0; Subtotal = 0; TOTAL = 0;

            // A row whose c2, c3 or PCIO_VEN text can't be converted makes this loop throw after
            // the edited row has already been rewritten.
            for (iRenglon = 0; iRenglon < dgvArticulos.Rows.Count; iRenglon++)
            {
                Impuesto = Impuesto + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()) - Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString())));
                Subtotal = Subtotal + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString()));
                TOTAL = TOTAL + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()));
            }
            // Totals are shown at 2 decimals, although the row prices are kept at 4.
            txtSubT.Text = Subtotal.ToString("#,##0.00");
            txtImp.Text = Impuesto.ToString("#,##0.00");
            txtTotal.Text = TOTAL.ToString("#,##0.00");

            txtCodigo.Focus();
        }

        /// <summary>
        /// El cambio de precio se abre, como el descuento, solo cuando el grid tiene renglones.
        /// </summary>
        private void btnCambiarPrecio_Click(object sender, EventArgs e)
        {
            // Only the first row's C1 is checked, yet CambiarPrecio acts on the row holding the
            // current cell. The && order matters, because it keeps the C1 test from running on an
            // empty grid.
            if (dgvArticulos.Rows.Count > 0 && dgvArticulos.Rows[0].Cells["C1"].Value.ToString() != "")
            {
                CambiarPrecio();
            }
        }

        /// <summary>
        /// This is the same guard as the price-change button, written as nested ifs: Descuento runs
        /// only when rows exist and the first row's C1 is non-empty.
        /// </summary>
        private void btnDescuento_Click(object sender, EventArgs e)
        {
            if (dgvArticulos.Rows.Count > 0)
            {
                if (dgvArticulos.Rows[0].Cells["C1"].Value.ToString() != "")
                {
                    Descuento();
                }
            }

        }

        /// <summary>
        /// Applies a discount to the row under the current cell. Unlike CambiarPrecio, it refuses a
        /// row already marked "D", always requires discount permission, and stops on a zero amount.
        /// After success it marks the row "D", so this path can't discount the same row twice.
        /// </summary>
        private void Descuento()
        {
            bool bAutorizacionExitosa;
            decimal dexento, dCosto, dimp1res, dimp2res, dImporteRenglon, dimp1art, dimp2art, dprecio;
            int iRenglon;
            string sUsuarioAutor = "", sCveArticulo, sUserM;
            decimal dCifra = 0, dImporteTotal;
            decimal dPrecioConImpuesto = 0, dPrecioSinImpuesto = 0;
            decimal dImporte1, dImporte2;
            int indexinicio;
            string sCodUnidad;

            dimp1art = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_ART"].Value.ToString());
            dimp2art = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_ART"].Value.ToString());

            //Delfin Ini

            PS_FormasVB.clsFormsAutorizaciones ObjAutorizacion = new PS_FormasVB.clsFormsAutorizaciones();  //CA2345
            PS_FormasVB.clsFrmPtoImporte ObjFrmPtoImporte = new PS_FormasVB.clsFrmPtoImporte();
            PS_FormasVB.PSProyectos PacProyecto = PS_FormasVB.PSProyectos.PS_PacificRetailSW;
            PS_Mensajes.clsMensajes Msjs = new clsMensajes();

            // Se agrega el caso de la factura
            string sIndexRenglonDescuento = dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].HeaderCell.Value.ToString();
            // The header reads "D" once Descuento or Descuento1 has run on the row, and such a row
            // gets message 1004 with title 100 and nothing more. Neither CambiarPrecio nor
            // CambiarPrecio1 touches the header, so the mark stays after a later price change.
            if (sIndexRenglonDescuento == "D")
            {
                 MessageBox.Show(Msjs.RecursosDeMensajes(1004, TipoIdiomaPacific.Idioma_Spanish),
                 Msjs.RecursosDeMensajes(100, TipoIdiomaPacific.Idioma_Spanish),
                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Authorization here follows the DESCUENTO key and is asked for only when it reads
            // exactly "1". It uses the same PV_CambiarPreciosVenta option as the price change.
            if (ArchivosTexto.LeerArchivoINI("AUTORIZACION", "DESCUENTO", Apartado.sRutaApp + "\\Delfin.ini") == "1")
            {
                ObjAutorizacion.MostrarPasswordAutorizacion(Apartado.sCadenaConexion, false, PacProyecto, PS_FormasVB.PSOpcionesDeAutorizacion.PV_CambiarPreciosVenta);     // min
                bAutorizacionExitosa = ObjAutorizacion.AutorizacionExitosa;    // min
                sUsuarioAutor = ObjAutorizacion.UsuarioAutoriza;    // min
                if (bAutorizacionExitosa == false)
                {
                    sUsuarioAutor = "";
                    return;
                }
            }
            // Option 4 is passed to the amount dialog here, whereas CambiarPrecio passes 3.
            indexinicio = 4;

            bool GuardarCambios = false;
            string sImportes = "";
            ObjFrmPtoImporte.Show(Apartado.sCadenaConexion, Convert.ToInt16(indexinicio), 0, ref GuardarCambios, ref sImportes);
            dCifra = ObjFrmPtoImporte.ImporteTotal;
            indexinicio = ObjFrmPtoImporte.NumOpcion;

            // Either a NumOpcion of 0 or an entered amount of 0 ends the method with no change.
            if (indexinicio == 0)
            {
                sUsuarioAutor = "";
                return;
            }

            if (dCifra == 0)
            {
                sUsuarioAutor = "";
                return;
            }

            /*override de seguridad*/
            if (sUsuarioAutor.Length > 0)
                sUserM = sUsuarioAutor;
            else
                sUserM = Apartado.sCodUsuario;

            sUsuarioAutor = "";

            // Permission is checked on every discount, for the authorizer if one signed in and for
            // the logged user otherwise. sUserM goes by reference and may be replaced.
            PS_PoliticasPrecios.clsDescuentos Descuento = new clsDescuentos();

            if (Descuento.PermitirDescuento(Apartado.sCadenaConexion, ref sUserM) == false)
            {
                return;
            }


            //'Delfin Fin


            // aqui se capturan las propiedades del los textbox
            sCveArticulo = dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c6"].Value.ToString();       // clave del articulo
            sCodUnidad = dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c4"].Value.ToString();      // unidad
            dexento = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["Exento"].Value.ToString());   // esto era prop11
            // The current PCIO_VEN is passed as the price to discount from, and the entered amount
            // is copied into dImporteTotal for the call.
            dprecio = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value.ToString());      // esto era prop4

            dImporteTotal = dCifra;
            // llamada al objeto que regresa el precio de venta con impuesto
            PS_PoliticasPrecios.clsPrecios Precio = new PS_PoliticasPrecios.clsPrecios();
            bool bValidaPrecio;



            if (ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1")
            {
                bValidaPrecio = true;
            }
            else
            {
                bValidaPrecio = false;
            }

            // PrecioDescuentoConImpuesto returning false leaves the row and totals unchanged.
            if (Precio.PrecioDescuentoConImpuesto(ref Apartado.sCadenaConexion, ref sCveArticulo, ref sCodUnidad, ref dprecio, ref dexento, ref dImporteTotal, ref bValidaPrecio) == false)
            {
                return;
            }
            // These properties hold the discounted prices and the item cost from the successful
            // call.
            dPrecioSinImpuesto = Precio.PrecioSinImpuesto;
            dPrecioConImpuesto = Precio.PrecioConImpuesto;
            dCosto = Precio.CostoArticulo;

            // The below-cost rule is the same as in CambiarPrecio: when validation is still on
            // after the call, the method shows message 904 and makes no change.
            if (bValidaPrecio == true)
            {
                if (dPrecioSinImpuesto < dCosto)
                {
                    Msjs.MensajePS(904, TipoIdiomaPacific.Idioma_Spanish, "", 0,
                    PS_Mensajes.IconosMensaje.Icono_Exclamacion);
                    return;
                }

            }



            // The tax amounts, row cells and totals follow the same formulas and the same Gravable
            // rule as in CambiarPrecio.
            dimp1res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (dimp1art / 100)), 4);
            if (Convert.ToBoolean(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["Gravable"].Value.ToString()) == false || dimp2art == 0)
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString())) * (dimp2art / 100)), 4);
            }
            else
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c7"].Value.ToString()) + dimp1res) * (dimp2art / 100)), 4);
            }
            dImporte1 = dimp1res * Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP1_REG"].Value = dImporte1.ToString("#,##0.0000");
            dImporte2 = dimp2res * Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["IMP2_REG"].Value = dImporte2.ToString("#,##0.0000");
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c3"].Value = dPrecioConImpuesto.ToString("#,##0.0000");    //Precio de Venta
            dImporteRenglon = Convert.ToDecimal(dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c2"].Value.ToString()) * dPrecioConImpuesto;
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["c5"].Value = dImporteRenglon.ToString("#,##0.00");
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["PCIO_VEN"].Value = dPrecioSinImpuesto.ToString("#,##0.0000");
            // cTotFactura keeps dImporteTotal as the call returned it, stored as unformatted text,
            // instead of the 0 that a price change writes.
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].Cells["cTotFactura"].Value = dImporteTotal.ToString();

            Impuesto = 0; Subtotal = 0; TOTAL = 0;

            for (iRenglon = 0; iRenglon < dgvArticulos.Rows.Count; iRenglon++)
            {
                Impuesto = Impuesto + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()) - Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString())));
                Subtotal = Subtotal + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString()));
                TOTAL = TOTAL + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()));
            }

            // Se agrega el caso de la factura
            dgvArticulos.Rows[dgvArticulos.CurrentCellAddress.Y].HeaderCell.Value = "D";

            // The "D" mark is set only after the totals are summed, so any earlier return leaves
            // the row unmarked and open to another discount.
            txtSubT.Text = Subtotal.ToString("#,##0.00");
            txtImp.Text = Impuesto.ToString("#,##0.00");
            txtTotal.Text = TOTAL.ToString("#,##0.00");

            txtCodigo.Focus();
        }

        /// <summary>
        /// Reprices the row at index renglon without any prompt: there is no authorization, no
        /// amount dialog and no permission check, and bPermisoDescuento is passed as false. The
        /// given cTotFactura takes the place of the typed amount. Because sUsuarioAutor is empty
        /// when tested, the logged user is passed. It writes the same cells and totals as
        /// CambiarPrecio but doesn't move focus.
        /// </summary>
        private void CambiarPrecio1(decimal cTotFactura, int renglon)
        {
            decimal dCosto, dCambioPrecioAntes,
            dPrecioConImpuesto = 0, dPrecioSinImpuesto = 0,
            dImporte1, dImporte2;
            string sUsuarioAutor = "", sCveArticulo, sUserM, sCodUnidad;
            decimal dExento, dimp1res, dimp2res, dImporteRenglon, dimp1art, dimp2art;
            int iRenglon;
            decimal dCambioPrecioDespues;
            bool bValidaPrecio;


            // renglon must be a valid row index, because every cell is read from that row directly
            // rather than from the current cell.
            dimp1art = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["IMP1_ART"].Value.ToString());
            dimp2art = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["IMP2_ART"].Value.ToString());

            // Delfin Ini

            PS_FormasVB.clsFormsAutorizaciones ObjAutorizacion = new PS_FormasVB.clsFormsAutorizaciones();  //CA2345
            PS_FormasVB.clsFrmPtoImporte ObjFrmPtoImporte = new PS_FormasVB.clsFrmPtoImporte();

            //'override de seguridad

            dCambioPrecioAntes = Convert.ToDecimal((dgvArticulos.Rows[renglon].Cells["c3"].Value));
            sUserM = Apartado.sCodUsuario;

            if (sUsuarioAutor.Length > 0)
            {
                sUserM = sUsuarioAutor;
            }

            sUsuarioAutor = "";

            //'Delfin fin

            // Captura de las propiedades del los textbox

            bool bPermisoDescuento = false;

            sCveArticulo = dgvArticulos.Rows[renglon].Cells["c6"].Value.ToString();       // clave del articulo
            sCodUnidad = dgvArticulos.Rows[renglon].Cells["c4"].Value.ToString();      // unidad
            dExento = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["Exento"].Value.ToString());   // esto era prop11
            dCambioPrecioDespues = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value.ToString());      // esto era prop4


            // llamada al objeto que regresa el precio de venta con impuesto
            PS_PoliticasPrecios.clsPrecios Precio = new PS_PoliticasPrecios.clsPrecios();

            if (ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1")
            {
                bValidaPrecio = true;
            }
            else
            {
                bValidaPrecio = false;
            }

            // cTotFactura is a by-value parameter, so any change the call makes through ref stays
            // local to this method.
            if (Precio.PrecioModificadoConImpuesto(ref Apartado.sCadenaConexion, ref sUserM, ref sCveArticulo, ref sCodUnidad, ref dCambioPrecioDespues, ref dExento, ref cTotFactura, ref bPermisoDescuento, ref bValidaPrecio) == false)
            {
                return;
            }

            dPrecioSinImpuesto = Precio.PrecioSinImpuesto;
            dPrecioConImpuesto = Precio.PrecioConImpuesto;
            dCosto = Precio.CostoArticulo;

            PS_Mensajes.clsMensajes Msjs = new clsMensajes();

            if (bValidaPrecio == true)
            {
                if (dPrecioSinImpuesto < dCosto)
                {
                    Msjs.MensajePS(904, TipoIdiomaPacific.Idioma_Spanish, "", 0,
                    PS_Mensajes.IconosMensaje.Icono_Exclamacion);
                    return;
                }

            }

            dimp1res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (dimp1art / 100)), 4);

            if (Convert.ToBoolean(dgvArticulos.Rows[renglon].Cells["Gravable"].Value.ToString()) == false || dimp2art == 0)
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (dimp2art / 100)), 4);
            }
            else
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString()) + dimp1res) * (dimp2art / 100)), 4);
            }

            dImporte1 = dimp1res * Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[renglon].Cells["IMP1_REG"].Value = dImporte1.ToString("#,##0.0000");
            dImporte2 = dimp2res * Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[renglon].Cells["IMP2_REG"].Value = dImporte2.ToString("#,##0.0000");
            dgvArticulos.Rows[renglon].Cells["c3"].Value = dPrecioConImpuesto.ToString("#,##0.0000");    //Precio de Venta
            dImporteRenglon = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString()) * dPrecioConImpuesto;
            dgvArticulos.Rows[renglon].Cells["c5"].Value = dImporteRenglon.ToString("#,##0.00");
            dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value = dPrecioSinImpuesto.ToString("#,##0.0000");
            // As with CambiarPrecio, cTotFactura is set to "0" after a price change.
            dgvArticulos.Rows[renglon].Cells["cTotFactura"].Value = "0";

            Impuesto = 0; Subtotal = 0; TOTAL = 0;

            for (iRenglon = 0; iRenglon < dgvArticulos.Rows.Count; iRenglon++)
            {
                Impuesto = Impuesto + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()) - Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString())));
                Subtotal = Subtotal + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString()));
                TOTAL = TOTAL + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()));
            }

            txtSubT.Text = Subtotal.ToString("#,##0.00");
            txtImp.Text = Impuesto.ToString("#,##0.00");
            txtTotal.Text = TOTAL.ToString("#,##0.00");
        }


        /// <summary>
        /// Discounts the row at index renglon with the given amount and no prompts or permission
        /// check, and marks the row "D" like Descuento does. It doesn't read the header first, so a
        /// row already marked is processed again from its current PCIO_VEN.
        /// </summary>
        private void Descuento1(decimal cTotFactura, int renglon)
        {
            decimal dexento, dCosto, dimp1res, dimp2res, dImporteRenglon, dimp1art, dimp2art, dprecio;
            int iRenglon;
            string sUsuarioAutor = "", sCveArticulo, sUserM;
            decimal dImporteTotal;
            decimal dPrecioConImpuesto = 0, dPrecioSinImpuesto = 0;
            decimal dImporte1, dImporte2;
            string sCodUnidad;
            bool bValidaPrecio;

            dimp1art = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["IMP1_ART"].Value.ToString());
            dimp2art = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["IMP2_ART"].Value.ToString());

            //Delfin Ini
            PS_FormasVB.clsFormsAutorizaciones ObjAutorizacion = new PS_FormasVB.clsFormsAutorizaciones();  //CA2345
            PS_FormasVB.clsFrmPtoImporte ObjFrmPtoImporte = new PS_FormasVB.clsFrmPtoImporte();
            PS_Mensajes.clsMensajes Msjs = new clsMensajes();

            if (sUsuarioAutor.Length > 0)
            {
                sUserM = sUsuarioAutor;
            }
            else
            {
                sUserM = Apartado.sCodUsuario;
            }
            sUsuarioAutor = "";

            // aqui se capturan las propiedades del los textbox
            sCveArticulo = dgvArticulos.Rows[renglon].Cells["c6"].Value.ToString();       // clave del articulo
            sCodUnidad = dgvArticulos.Rows[renglon].Cells["c4"].Value.ToString();      // unidad
            dexento = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["Exento"].Value.ToString());   // esto era prop11
            dprecio = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value.ToString());      // esto era prop4

            // aqui se calcula el importe total de la factura
            dImporteTotal = cTotFactura;
            // llamada al objeto que regresa el precio de venta con impuesto
            PS_PoliticasPrecios.clsPrecios Precio = new PS_PoliticasPrecios.clsPrecios();

            if (ArchivosTexto.LeerArchivoINI("AUTORIZACION", "VALIDA_PCIO", Apartado.sRutaApp + "\\Delfin.ini") == "1")
            {
                bValidaPrecio = true;
            }
            else
            {
                bValidaPrecio = false;
            }

            if (Precio.PrecioDescuentoConImpuesto(ref Apartado.sCadenaConexion, ref sCveArticulo, ref sCodUnidad, ref dprecio, ref dexento, ref dImporteTotal, ref bValidaPrecio) == false)
            {
                return;
            }
            // The results come from the successful PrecioDescuentoConImpuesto call, and the cost
            // is checked against the price without tax only while bValidaPrecio is still true.
            dPrecioSinImpuesto = Precio.PrecioSinImpuesto;
            dPrecioConImpuesto = Precio.PrecioConImpuesto;
            dCosto = Precio.CostoArticulo;

            if (bValidaPrecio == true)
            {
                if (dPrecioSinImpuesto < dCosto)
                {
                    Msjs.MensajePS(904, TipoIdiomaPacific.Idioma_Spanish, "", 0,
                    PS_Mensajes.IconosMensaje.Icono_Exclamacion);
                    return;
                }

            }

            // The tax formulas match CambiarPrecio: IMP1_ART applies to the price without tax
            // minus c7, and IMP2_ART also includes the first tax only on a Gravable row.
            dimp1res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (dimp1art / 100)), 4);
            if (Convert.ToBoolean(dgvArticulos.Rows[renglon].Cells["Gravable"].Value.ToString()) == false || dimp2art == 0)
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString())) * (dimp2art / 100)), 4);
            }
            else
            {
                dimp2res = Math.Round(((Precio.PrecioSinImpuesto - Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c7"].Value.ToString()) + dimp1res) * (dimp2art / 100)), 4);
            }
            dImporte1 = dimp1res * Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[renglon].Cells["IMP1_REG"].Value = dImporte1.ToString("#,##0.0000");
            dImporte2 = dimp2res * Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString());
            dgvArticulos.Rows[renglon].Cells["IMP2_REG"].Value = dImporte2.ToString("#,##0.0000");
            dgvArticulos.Rows[renglon].Cells["c3"].Value = dPrecioConImpuesto.ToString("#,##0.0000");    //Precio de Venta
            dImporteRenglon = Convert.ToDecimal(dgvArticulos.Rows[renglon].Cells["c2"].Value.ToString()) * dPrecioConImpuesto;
            dgvArticulos.Rows[renglon].Cells["c5"].Value = dImporteRenglon.ToString("#,##0.00");
            dgvArticulos.Rows[renglon].Cells["PCIO_VEN"].Value = dPrecioSinImpuesto.ToString("#,##0.0000");
            dgvArticulos.Rows[renglon].Cells["cTotFactura"].Value = dImporteTotal.ToString();

            Impuesto = 0; Subtotal = 0; TOTAL = 0;

            for (iRenglon = 0; iRenglon < dgvArticulos.Rows.Count; iRenglon++)
            {
                Impuesto = Impuesto + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()) - Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString())));
                Subtotal = Subtotal + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["PCIO_VEN"].Value.ToString()));
                TOTAL = TOTAL + (Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c2"].Value.ToString()) * Convert.ToDecimal(dgvArticulos.Rows[iRenglon].Cells["c3"].Value.ToString()));
            }

            // The mark is set after the totals, so a failed price call or a below-cost rejection
            // returns before the row is marked.
            dgvArticulos.Rows[renglon].HeaderCell.Value = "D";

            // Subtotal is replaced by TOTAL − Impuesto. Each row adds quantity × c3 to TOTAL and
            // quantity × (c3 − PCIO_VEN) to Impuesto, so the difference equals the summed
            // Subtotal, for example 232 − 32 = 200.
            Subtotal = TOTAL - Impuesto;

            txtSubT.Text = Subtotal.ToString("#,##0.00");
            txtImp.Text = Impuesto.ToString("#,##0.00");
            txtTotal.Text = TOTAL.ToString("#,##0.00");

        }
    }
}
