/*
 * Keeps per-article cost layers in tblCostos, where rows with TIP_MOV 'EALM' hold entry stock and
 * rows with 'SALM' hold output quantities still to be costed. Output quantities are matched
 * against entry layers oldest first: both rows are reduced through SAL_ART and EXI_ART, each match
 * is logged in tblAdicionalCapas, and rows left at zero or below are deleted once matching ends.
 * Weighted averages of the remaining entry stock are written per unit to tblUndCosPreArt and per
 * date to tblPromedios, and a changed unit cost is spread to the article's other units by their
 * EQV_UND ratios. Every public method is a separate static entry point that opens its own
 * connection through Conexiones and closes it at the end. SQL is built by concatenation, with text
 * values passed through EscaparComillas and decimals written in invariant culture so the separator
 * is always a dot.
 */
using PS_Conexiones;
using PS_Formatos;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace PS_Costos
{
    /// <summary>
    /// Has no fields, so the public methods share no in-memory state; they affect each other only
    /// through the tables they read and write.
    /// </summary>
    public class Costos
    {
        private void Class_Initialize()
        {
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null comes back as null and is not replaced with an empty
        /// string.
        /// </summary>
        private static string EscaparComillas(string sTexto)
        {
            return sTexto == null ? null : sTexto.Replace("'", "''");
        }

        /// <summary>
        /// Consumes the output rows whose REF_MOV equals sFolioDeSalida against the warehouse's
        /// entry layers, oldest first, and returns the cost of the consumed units through
        /// cCostoPEPS. Each match reduces the entry row and the output row by the same quantity and
        /// writes a tblAdicionalCapas record. Rows that drop to zero or below are collected and
        /// deleted only after every layer has been processed.
        /// </summary>
        public static void CosteoSalidaPromedio(string sCadenaDeConexionPS, byte bytManejadorBD, String sCodigoAlmacen, String sFolioDeSalida, String sCodigoArticulo, ref Decimal cCostoPEPS)
        {
            Int64 lMovimientoEntrada = 0;
            Int64 lMovimientoSalida = 0;
            Decimal cExistenciaArticuloComprado = 0;
            Decimal cUnidadEquivalenteEntrada = 0;
            Decimal cExistenciaSalidas = 0;
            String sSentencia = "";
            String sSentenciaSalida = "";
            String sReferenciaEntrada = "";
            System.Data.Common.DbConnection DbCnn;
            System.Data.DataTable dtbEntCaps, dtbSalCaps, dtbExistencia, dtbEntradasEliminadas;
            // Collects the NUM_MOV of every exhausted row, whether entry or output, so the rows
            // can be deleted after both loops finish.
            dtbEntradasEliminadas = new System.Data.DataTable();
            Decimal cCostoUnitarioEntrada = 0;
            Decimal cAmortizacion = 0;
            Decimal cCostoReferencia = 0;
            String sFechaComoString;
            DateTime dFecha;

            DbCnn = Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);
            dtbEntradasEliminadas.Columns.Add("NUM_ES", typeof(string));

            // The ref value is reset here, so any value the caller passes in is discarded and the
            // result only ever holds this call's total.
            cCostoPEPS = 0;

            // Only entry layers that still have stock are read, oldest FEC_MOV first with NUM_MOV
            // as the tie-break, so the earliest stock is consumed first.
            sSentencia = "SELECT NUM_MOV,EXI_ART,COS_UNI,REF_MOV,EQV_UND FROM tblCostos WHERE (COD1_ART='" +
                         EscaparComillas(sCodigoArticulo) + "' AND TIP_MOV='EALM' AND COD_ALM='" +
            EscaparComillas(sCodigoAlmacen) + "' AND EXI_ART>0) ORDER BY FEC_MOV,NUM_MOV;";

            dtbEntCaps = Conexiones.DevuelveDataTable(DbCnn, sSentencia);

            foreach (DataRow drwEntCaps in dtbEntCaps.Rows)
            {
                lMovimientoEntrada = Convert.ToInt64(drwEntCaps["NUM_MOV"].ToString());
                cExistenciaArticuloComprado = Convert.ToDecimal(drwEntCaps["EXI_ART"].ToString());
                sReferenciaEntrada = drwEntCaps["REF_MOV"].ToString();
                cUnidadEquivalenteEntrada = Convert.ToDecimal(drwEntCaps["EQV_UND"].ToString());
                cCostoUnitarioEntrada = Convert.ToDecimal(drwEntCaps["COS_UNI"].ToString());

                // The reference cost logged in tblAdicionalCapas is the entry's raw COS_UNI, not
                // the per-unit cost that is divided by EQV_UND further down.
                cCostoReferencia = 0;
                cCostoReferencia = Convert.ToDecimal(drwEntCaps["COS_UNI"].ToString());

                // The output rows are read again for each entry layer and are not filtered by
                // warehouse or TIP_MOV. This way their EXI_ART already reflects what earlier
                // layers consumed through the UPDATE further down.
                sSentenciaSalida = "SELECT NUM_MOV,EXI_ART,COS_UNI,EQV_UND FROM tblCostos WHERE (REF_MOV='" +
                                   EscaparComillas(sFolioDeSalida) + "' AND COD1_ART='" +
                    EscaparComillas(sCodigoArticulo) + "');";
                dtbSalCaps = Conexiones.DevuelveDataTable(DbCnn, sSentenciaSalida);

                foreach (DataRow drwSalCaps in dtbSalCaps.Rows)
                {
                    if (Convert.ToDecimal(drwEntCaps["EXI_ART"].ToString()) > 0)
                    {
                        cExistenciaSalidas = Convert.ToDecimal(drwSalCaps["EXI_ART"].ToString());
                        // Takes whichever is smaller, the remaining layer stock or the output
                        // quantity. For example, a layer with 5 and an output with 8 gives an
                        // amortization of 5 and leaves the layer at 0, while an output with 3
                        // gives 3 and leaves 2.
                        if (cExistenciaSalidas >= cExistenciaArticuloComprado)
                        {
                            cAmortizacion = cExistenciaArticuloComprado;
                            cExistenciaArticuloComprado = 0;
                        }
                        else
                        {
                            cAmortizacion = cExistenciaSalidas;
                            cExistenciaArticuloComprado = cExistenciaArticuloComprado - cExistenciaSalidas;
                        }
                    }
                    // Adds the amortized quantity times the layer's cost per base unit, and an
                    // EQV_UND of 0 is treated as 1. For example, 4 units from a layer with COS_UNI
                    // 30 and EQV_UND 3 add 4 × 10 = 40.
                    cCostoPEPS = cCostoPEPS + (cAmortizacion * (cCostoUnitarioEntrada / (cUnidadEquivalenteEntrada == 0 ? 1 : cUnidadEquivalenteEntrada)));

                    // The date logged for the match is the output document's FEC_MOV in
                    // tblGralAlmacen. When that lookup comes back empty, today's date is used
                    // instead, and GenerarFecha then turns the value into the literal the selected
                    // database manager expects.
                    sFechaComoString = Conexiones.DevuelveValorConSentencia(DbCnn,
                                                                            "SELECT FEC_MOV FROM tblGralAlmacen WHERE (REF_MOV='" +
                                                                            EscaparComillas(sFolioDeSalida) + "');");
                    if (sFechaComoString.Length == 0)
                    {
                        dFecha = DateTime.Now;
                        sFechaComoString = dFecha.Date.ToString();
                    }

                    sFechaComoString = Formatos.GenerarFecha(Convert.ToDateTime(sFechaComoString), bytManejadorBD);

                    // Moves the amortized quantity from EXI_ART to SAL_ART on the entry row. The
                    // row's SAL_ART plus EXI_ART is unchanged by this step.
                    Conexiones.EjecutaSentencia(DbCnn,
                                                "UPDATE tblCostos SET SAL_ART=SAL_ART + " + cAmortizacion.ToString(CultureInfo.InvariantCulture) +
                                                ",EXI_ART=EXI_ART - " + cAmortizacion.ToString(CultureInfo.InvariantCulture) +
                                                " WHERE NUM_MOV=" + lMovimientoEntrada + ";");

                    // Records which entry layer covered how much of this output, and at what date
                    // and reference cost.
                    Conexiones.EjecutaSentencia(DbCnn,
                                                "INSERT INTO tblAdicionalCapas (NUM_ENT,REF_ENT,CAN_SAL,REF_SAL,COD1_ART,FEC_SAL,COS_REF) VALUES (" +
                                                lMovimientoEntrada + ",'" + EscaparComillas(sReferenciaEntrada) + "'," + cAmortizacion.ToString(CultureInfo.InvariantCulture) +
                                                ",'" + EscaparComillas(sFolioDeSalida) + "','" + EscaparComillas(sCodigoArticulo) + "'," + sFechaComoString +
                                                "," + cCostoReferencia.ToString(CultureInfo.InvariantCulture) + ");");

                    // Reads the entry row again from the database, because only the stored value
                    // shows the result of the UPDATE; a layer at zero or below is queued for
                    // deletion.
                    sSentencia =
                        "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" +
                        lMovimientoEntrada + ");";

                    dtbExistencia = Conexiones.DevuelveDataTable(DbCnn, sSentencia);

                    foreach (DataRow drw in dtbExistencia.Rows)
                    {
                        if (Convert.ToDecimal(drw["EXI_ART"].ToString()) <= 0)
                        {
                            dtbEntradasEliminadas.Rows.Add(lMovimientoEntrada.ToString());
                        }
                    }

                    // Applies the same quantity to the output row itself, so later layers see less
                    // still to cover when the output rows are read again.
                    lMovimientoSalida = Convert.ToInt64(drwSalCaps["NUM_MOV"].ToString());
                    Conexiones.EjecutaSentencia(DbCnn,
                                                "UPDATE tblCostos SET SAL_ART=SAL_ART + " + cAmortizacion.ToString(CultureInfo.InvariantCulture) +
                                                ",EXI_ART=EXI_ART - " + cAmortizacion.ToString(CultureInfo.InvariantCulture) +
                                                " WHERE NUM_MOV=" +
                                                lMovimientoSalida + ";");

                    sSentencia =
                        "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" +
                        lMovimientoSalida + ");";

                    dtbExistencia = Conexiones.DevuelveDataTable(DbCnn, sSentencia);

                    foreach (DataRow drw in dtbExistencia.Rows)
                    {
                        if (Convert.ToDecimal(drw["EXI_ART"].ToString()) <= 0)
                        {
                            dtbEntradasEliminadas.Rows.Add(lMovimientoSalida.ToString());
                        }
                    }
                }
            }

            // The list can hold the same NUM_MOV more than once, because a row is queued every
            // time it is found exhausted. A repeated DELETE matches no rows and has no effect.
            foreach (DataRow drwElim in dtbEntradasEliminadas.Rows)
            {
                Conexiones.EjecutaSentencia(DbCnn,
                                            "DELETE FROM tblCostos WHERE (NUM_MOV=" + drwElim["NUM_ES"].ToString() +
                                            ");");
            }
            DbCnn.Close();
        }


        /// <summary>
        /// Computes the weighted average cost per base unit of all entry stock still on hand for
        /// the article. It writes that average scaled by each unit's EQV_UND to tblUndCosPreArt
        /// and, when the date yields a literal, stores the plain average in tblPromedios for that
        /// date.
        /// </summary>
        public static void CalcularCostoPromedio(string sCadenaDeConexionPS, byte bytManejadorBD, String sCodigoArticulo, DateTime dFecha)
        {
            Decimal cExist = 0, cTotal = 0;
            String sFecha = Formatos.GenerarFecha(dFecha, bytManejadorBD);
            System.Data.Common.DbConnection DbCnn;
            System.Data.DataTable dtbMovimientos;
            DbCnn = Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);

            // No COD_ALM condition is applied, so the average covers entry layers from every
            // warehouse.
            dtbMovimientos =
                Conexiones.DevuelveDataTable(DbCnn,
                                             "SELECT EXI_ART,EQV_UND,COS_UNI FROM tblCostos WHERE ((COD1_ART='" +
                                             EscaparComillas(sCodigoArticulo) + "' AND TIP_MOV='EALM') AND EXI_ART>0);");

            foreach (DataRow drwMov in dtbMovimientos.Rows)
            {
                cExist = cExist + Convert.ToDecimal(drwMov["EXI_ART"].ToString());

                // A layer's value is its stock converted to base units times COS_UNI, and EQV_UND
                // 0 counts as 1. For example, a layer with EXI_ART 6, EQV_UND 3 and COS_UNI 30
                // adds 60, and a layer with EXI_ART 4, EQV_UND 0 and COS_UNI 5 adds 20. That gives
                // cExist 10, cTotal 80 and an average of 8.
                if (Convert.ToDecimal(drwMov["EQV_UND"].ToString()) == 0)
                {
                    cTotal = cTotal +
                             (Convert.ToDecimal(drwMov["EXI_ART"].ToString()) *
                              Convert.ToDecimal(drwMov["COS_UNI"].ToString()));
                }
                else
                {
                    cTotal = cTotal +
                             (Convert.ToDecimal(drwMov["EXI_ART"].ToString()) /
                              Convert.ToDecimal(drwMov["EQV_UND"].ToString()) *
                              Convert.ToDecimal(drwMov["COS_UNI"].ToString()));
                }
            }

            // Every row read has EXI_ART above zero, so either sum being non-zero means at least
            // one row was read and cExist is positive. The divisions below therefore never divide
            // by zero.
            if (cExist != 0 || cTotal != 0)
            {
                dtbMovimientos =
                    Conexiones.DevuelveDataTable(DbCnn,
                                                 "SELECT COS_PRO,COD_UND,EQV_UND FROM tblUndCosPreArt WHERE (COD1_ART='" +
                                                 EscaparComillas(sCodigoArticulo) + "');");
                foreach (DataRow drwMov in dtbMovimientos.Rows)
                {
                    // Scales the base-unit average by the unit's equivalence. With the average of
                    // 8 above, a unit with EQV_UND 12 gets COS_PRO 96.
                    Conexiones.EjecutaSentencia(DbCnn,
                                                "UPDATE tblUndCosPreArt SET COS_PRO=" +
                                                (cTotal / cExist * Convert.ToDecimal(drwMov["EQV_UND"].ToString())).ToString(CultureInfo.InvariantCulture) +
                                                " WHERE (COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND COD_UND='" +
                                                EscaparComillas(drwMov["COD_UND"].ToString()) + "');");
                }

                // An empty date literal skips the history table but keeps the unit costs already
                // written above.
                if (sFecha.Length > 0)
                {
                    dtbMovimientos =
                        Conexiones.DevuelveDataTable(DbCnn, "SELECT * FROM tblPromedios WHERE COD1_ART='" + EscaparComillas(sCodigoArticulo) +
                                                        "' AND FEC_PROM=" + sFecha + ";");
                    if (dtbMovimientos.Rows.Count > 0)
                    {
                        // The same UPDATE runs once for each matching row, and each run sets every
                        // row for that article and date to the same average.
                        foreach (DataRow drwMov in dtbMovimientos.Rows)
                        {
                            Conexiones.EjecutaSentencia(DbCnn,
                                                        "UPDATE tblPromedios SET COS_PROM=" +
                                                        (cTotal / cExist).ToString(CultureInfo.InvariantCulture) + " WHERE COD1_ART='" + EscaparComillas(sCodigoArticulo) +
                                                        "' AND FEC_PROM=" + sFecha + ";");
                        }
                    }
                    else
                    {
                        // No row exists yet for this article and date, so one is created with the
                        // current average.
                        Conexiones.EjecutaSentencia(DbCnn,
                                                    "INSERT INTO tblPromedios (COD1_ART,FEC_PROM,COS_PROM) VALUES ('" +
                                                    EscaparComillas(sCodigoArticulo) + "'," + sFecha + "," + (cTotal / cExist).ToString(CultureInfo.InvariantCulture) +
                                                    ");");
                    }
                }
            }
            DbCnn.Close();
        }


        /// <summary>
        /// Covers every pending output row (SALM) of the article in the warehouse with entry layers
        /// (EALM), oldest first, or by expiry first when bArticuloCaduca is set. Each application
        /// is logged in tblAdicionalCapas, and rows left at zero or below are deleted at the end.
        /// </summary>
        public static void AplicarSalidas(string sCadenaDeConexionPS, byte bytManejadorBD, String sCodigoArticulo, String sCodigoAlmacen, Boolean bArticuloCaduca)
        {
            Boolean bInFIFO = false;
            Int64 lCodMovSalida = 0, lCodMovEntrada = 0;
            Decimal cCantidadSalida = 0, cCantidadAAplicar = 0, cCostoReferencia = 0;
            System.DateTime dFecha = System.DateTime.Now;
            String sReferenciaSalida = "", sReferenciaEntrada = "", sSentencia = "", sCampoFecha = "", sOrden = "";
            System.Data.Common.DbConnection DbCnn;
            System.Data.DataTable dtbMovimientosEliminados, dtbSalidas, dtbEntradas, dtbMod;
            DbCnn = Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);

            dtbMovimientosEliminados = new System.Data.DataTable();
            dtbMovimientosEliminados.Columns.Add("NUM_ES", typeof(string));

            sSentencia =
                    "SELECT REF_MOV,COD1_ART,CAN_ART,SAL_ART,EXI_ART,NUM_MOV,EQV_UND,NUM_LOT,FEC_CAD FROM tblCostos WHERE ((COD1_ART='" +
                    EscaparComillas(sCodigoArticulo) + "') AND (TIP_MOV='SALM' AND COD_ALM='" + EscaparComillas(sCodigoAlmacen) + "' AND EXI_ART>0))";
            // For perishable articles the earliest FEC_CAD comes first. The same ORDER BY is
            // reused for the entry query, so outputs and entries are paired in the same order.
            if (bArticuloCaduca)
            {
                sCampoFecha = "FEC_CAD,";
            }
            sOrden = " ORDER BY " + sCampoFecha + "FEC_MOV,NUM_MOV;";
            sSentencia = sSentencia + sOrden;
            // Once an output finds no entry stock at all, the flag stops the remaining outputs
            // from being processed.
            bInFIFO = true;
            dtbSalidas = Conexiones.DevuelveDataTable(DbCnn, sSentencia);
            foreach (DataRow drwMov in dtbSalidas.Rows)
            {
                if (bInFIFO == false)
                {
                    break;
                }
                sReferenciaSalida = drwMov["REF_MOV"].ToString();
                lCodMovSalida = Convert.ToInt64(drwMov["NUM_MOV"].ToString());
                // cCantidadAAplicar is what will be applied to the current layer, and
                // cCantidadSalida is what is still uncovered for this output.
                cCantidadAAplicar = Convert.ToDecimal(drwMov["EXI_ART"].ToString());
                cCantidadSalida = cCantidadAAplicar;

                Decimal cExistenciaArticuloComprado = 0;
                String sFechaComoString = "";
                // The entries are read again for each output, so layers used up by earlier outputs
                // are left out by the EXI_ART>0 filter.
                dtbEntradas =
                    Conexiones.DevuelveDataTable(DbCnn,
                                                 "SELECT NUM_MOV,EXI_ART,REF_MOV,NUM_LOT,FEC_CAD FROM tblCostos WHERE ((COD1_ART='" +
                                                 EscaparComillas(sCodigoArticulo) + "') AND TIP_MOV='EALM' AND COD_ALM='" +
                                                 EscaparComillas(sCodigoAlmacen) + "' AND EXI_ART>0)" + sOrden);

                if (dtbEntradas.Rows.Count == 0)
                {
                    bInFIFO = false;
                }
                else
                {
                    foreach (DataRow drwEnt in dtbEntradas.Rows)
                    {
                        // Stops as soon as the output is fully covered, so later layers are left
                        // untouched.
                        if (cCantidadSalida <= 0)
                        {
                            break;
                        }
                        cExistenciaArticuloComprado = Convert.ToDecimal(drwEnt["EXI_ART"].ToString());
                        if (cExistenciaArticuloComprado <= 0)
                        {
                            bInFIFO = false;
                        }
                        else
                        {
                            // Caps the application at the layer's stock. For example, an output of
                            // 10 against layers of 4 and 8 applies 4 and then 6.
                            if (cCantidadAAplicar > cExistenciaArticuloComprado)
                            {
                                cCantidadAAplicar = cExistenciaArticuloComprado;
                            }
                            cCostoReferencia = 0;
                            dFecha = System.DateTime.Now;
                            sReferenciaEntrada = drwEnt["REF_MOV"].ToString();
                            lCodMovEntrada = Convert.ToInt64(drwEnt["NUM_MOV"].ToString());
                            // The reference cost logged is the entry's COS_UNI, read directly from
                            // tblCostos by its NUM_MOV.
                            cCostoReferencia =
                                Convert.ToDecimal(Conexiones.DevuelveValorConSentencia(DbCnn,
                                                                                       "SELECT COS_UNI FROM tblCostos WHERE (NUM_MOV=" +
                                                                                       lCodMovEntrada +
                                                                                       ") AND (COD1_ART='" +
                                                                                       EscaparComillas(sCodigoArticulo) + "');"));
                            sFechaComoString =
                                Conexiones.DevuelveValorConSentencia(DbCnn,
                                                                     "SELECT FEC_MOV FROM tblGralAlmacen WHERE REF_MOV='" +
                                                                     EscaparComillas(sReferenciaSalida) + "';");
                            // Without a FEC_MOV for the output document in tblGralAlmacen, the
                            // match is dated with the current time taken at the start of this
                            // step.
                            if (sFechaComoString.Length > 0)
                            {
                                dFecha = System.Convert.ToDateTime(sFechaComoString);
                            }

                            // The output row and the entry row each receive the same quantity,
                            // moved from EXI_ART to SAL_ART.
                            Conexiones.EjecutaSentencia(DbCnn,
                                                        "UPDATE tblCostos SET SAL_ART=SAL_ART + " + cCantidadAAplicar.ToString(CultureInfo.InvariantCulture) +
                                                        ",EXI_ART=EXI_ART - " + cCantidadAAplicar.ToString(CultureInfo.InvariantCulture) +
                                                        " WHERE NUM_MOV=" + lCodMovSalida + ";");
                            sFechaComoString = Formatos.GenerarFecha(dFecha, bytManejadorBD);

                            Conexiones.EjecutaSentencia(DbCnn,
                                                        "INSERT INTO tblAdicionalCapas (NUM_ENT,REF_ENT,CAN_SAL,REF_SAL,COD1_ART,FEC_SAL,COS_REF) VALUES (" +
                                                        lCodMovEntrada + ",'" + EscaparComillas(sReferenciaEntrada) + "'," +
                                                        cCantidadAAplicar.ToString(CultureInfo.InvariantCulture) + ",'" + EscaparComillas(sReferenciaSalida) + "','" +
                                                        EscaparComillas(sCodigoArticulo) + "'," + sFechaComoString + ","
                                                        + cCostoReferencia.ToString(CultureInfo.InvariantCulture) + ");");
                            Conexiones.EjecutaSentencia(DbCnn,
                                                        "UPDATE tblCostos SET SAL_ART=SAL_ART + " + cCantidadAAplicar.ToString(CultureInfo.InvariantCulture) +
                                                        ",EXI_ART=EXI_ART - " + cCantidadAAplicar.ToString(CultureInfo.InvariantCulture) +
                                                        " WHERE NUM_MOV=" + lCodMovEntrada + ";");

                            // In the 10-against-4-and-8 example, 6 is left after the first layer
                            // and 0 after the second.
                            cCantidadSalida = cCantidadSalida - cCantidadAAplicar;

                            // Stored EXI_ART values decide which rows are queued for deletion, and
                            // the deletions themselves run only after every output has been
                            // processed.
                            dtbMod =
                                Conexiones.DevuelveDataTable(DbCnn,
                                                             "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" +
                                                             lCodMovSalida + ");");
                            foreach (DataRow drwMod in dtbMod.Rows)
                            {
                                if (Convert.ToDecimal(drwMod["EXI_ART"].ToString()) <= 0)
                                {
                                    dtbMovimientosEliminados.Rows.Add(lCodMovSalida.ToString());
                                }
                            }
                            dtbMod.Clear();

                            dtbMod =
                                Conexiones.DevuelveDataTable(DbCnn,
                                                             "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" +
                                                             lCodMovEntrada + ");");
                            foreach (DataRow drwMod in dtbMod.Rows)
                            {
                                if (Convert.ToDecimal(drwMod["EXI_ART"].ToString()) <= 0)
                                {
                                    dtbMovimientosEliminados.Rows.Add(lCodMovEntrada.ToString());
                                }
                            }
                        }
                        // The next layer starts from the full amount still uncovered, not from the
                        // cap applied to this layer.
                        cCantidadAAplicar = cCantidadSalida;
                    }
                }
            }
                // As in CosteoSalidaPromedio, a NUM_MOV queued more than once only causes DELETE
                // statements that match nothing.
                foreach (DataRow drwElim in dtbMovimientosEliminados.Rows)
                {
                    Conexiones.EjecutaSentencia(DbCnn,
                                                "DELETE FROM tblCostos WHERE (NUM_MOV=" + drwElim["NUM_ES"].ToString() + ");");
                }
                DbCnn.Close();
        }

        /// <summary>
        /// Recomputes COS_UCO for every unit of the article except sUnidadModificada, in proportion
        /// to the units' EQV_UND values. The row of the modified unit is not updated here.
        /// </summary>
        public static void ActualizarCostosOtrasUnidades(string sCadenaDeConexionPS, byte bytManejadorBD, String sCodigoArticulo, String sUnidadModificada, Decimal cCostoUnidadModificada)
        {

            Decimal cEquivalente = 0, cEquivalenteAlm = 0, cCosto = 0;
            String sUnidad = "", sEquivalenteAlmacen = "";
            System.Data.Common.DbConnection DbCnn;
            System.Data.DataTable dtbUnidades;
            DbCnn = Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);

            sEquivalenteAlmacen =
                    Conexiones.DevuelveValorConSentencia(DbCnn,
                                                         "SELECT EQV_UND FROM tblUndCosPreArt WHERE COD1_ART='" +
                                                         EscaparComillas(sCodigoArticulo) + "' AND COD_UND='" +
                                                         EscaparComillas(sUnidadModificada) + "';");
            // An article with no row for the modified unit gets an equivalence of 1. An
            // equivalence of 0 is also treated as 1 in the ratio below.
            cEquivalenteAlm = Convert.ToDecimal(sEquivalenteAlmacen == "" ? "1" : sEquivalenteAlmacen);

                dtbUnidades =
                    Conexiones.DevuelveDataTable(DbCnn,
                                                 "SELECT EQV_UND,COD_UND FROM tblUndCosPreArt WHERE (COD1_ART='" +
                                                 EscaparComillas(sCodigoArticulo) + "') AND (COD_UND<>'" +
                                                 EscaparComillas(sUnidadModificada) + "');");
                foreach (DataRow drwUnidades in dtbUnidades.Rows)
                {
                    sUnidad = drwUnidades["COD_UND"].ToString();
                    cEquivalente = Convert.ToDecimal(drwUnidades["EQV_UND"].ToString());
                    // The new cost is the given cost times the unit's equivalence over the
                    // modified unit's equivalence. For example, a cost of 10 for a unit with
                    // EQV_UND 1 gives a unit with EQV_UND 12 a cost of 120.
                    cCosto = cCostoUnidadModificada * (cEquivalente / (cEquivalenteAlm == 0 ? 1 : cEquivalenteAlm));

                    Conexiones.EjecutaSentencia(DbCnn,
                                                "UPDATE tblUndCosPreArt SET COS_UCO=" + cCosto.ToString(CultureInfo.InvariantCulture) +
                                                " WHERE (COD1_ART='" + EscaparComillas(sCodigoArticulo) +
                                                "' AND COD_UND='" + EscaparComillas(sUnidad) + "');");
                }

            DbCnn.Close();

        }
    }
}
