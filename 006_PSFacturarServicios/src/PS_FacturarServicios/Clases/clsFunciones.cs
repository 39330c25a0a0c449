/*
 * Looks up service articles and customers, prices a service line for a customer, and saves a
 * service invoice with its lines, tax summary and the customer's charge and payment movements.
 * Every query is built as SQL text and run through one clsBaseDatos instance, and date, time and
 * LIKE literals change form when Globales.bytManejadorBD is 2. Factura and CargoAbonos take folios
 * from clsFolios without advancing them. They retry until an insert lands on a folio that is not
 * yet stored, and only then advance the counters. The static fields are shared state. Factura
 * reads sFormaPago and sReferenciaCFDI, so callers set them first, while dtImpuestos and
 * dtUnidades are filled here for other code to read.
 */
using PS_Folios;
using System;
using System.Data;
using System.Windows.Forms;
using PS_VariablesGlobales;
using PS_FacturarServicios.BaseDatos;

namespace PS_FacturarServicios.Clases
{
    class clsFunciones
        {
            /// <summary>
            /// Every query and command in this class goes through this one instance.
            /// </summary>
            private clsBaseDatos bdFunciones = new clsBaseDatos();
            /// <summary>
            /// Supplies the general and series folios that Factura, CargoAbonos and sFolio read and
            /// advance.
            /// </summary>
            private clsFolios objFolios = new clsFolios();
            /// <summary>
            /// Static, so it is shared by every instance; it stays null until TablaImuestos runs.
            /// </summary>
            public static DataTable dtImpuestos;
            /// <summary>
            /// Replaced on each TablasUnidades call, so it only holds the units of the last article
            /// asked for.
            /// </summary>
            public static DataTable dtUnidades;

            /// <summary>
            /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
            /// becomes O''Neil; null is returned as null.
            /// </summary>
            private static string sComillas(string valor)
            {
                return (valor == null ? valor : valor.Replace("'", "''"));
            }

            /// <summary>
            /// Opens the search box over service articles and returns what sCuadroBusca returns; an
            /// empty filter lists every service.
            /// </summary>
            internal string sCuadroBusquedaArticulo(string articulo)
            {
                string sResultado = "";

                // articulo must not be null, since its Length is read before anything else.
                if (articulo.Length > 0)
                {
                    // Engine 2 takes * as the LIKE wildcard and the others take %, so "tor"
                    // becomes '*tor*' or '%tor%' and matches anywhere in the description.
                    if (Globales.bytManejadorBD == 2)
                        articulo = "'*" + sComillas(articulo) + "*'";
                    else
                        articulo = "'%" + sComillas(articulo) + "%'";

                    // Only rows with a nonzero ES_SERVICIO are offered, and the two fixed codes
                    // are always left out.
                    sResultado = bdFunciones.sCuadroBusca("SELECT COD1_ART AS Código, DES1_ART AS Descripción FROM tblCatArticulos WHERE DES1_ART LIKE " + articulo + "  AND (ES_SERVICIO <> 0) AND (COD1_ART <> 'VTADIA' AND COD1_ART <> 'DEPURADO') ORDER BY COD1_ART", clsBaseDatos.TablaBusqueda.articulos);
                }
                else
                {
                    sResultado = bdFunciones.sCuadroBusca("SELECT COD1_ART AS Código, DES1_ART AS Descripción FROM tblCatArticulos WHERE (ES_SERVICIO <> 0) AND (COD1_ART <> 'VTADIA' AND COD1_ART <> 'DEPURADO') ORDER BY COD1_ART", clsBaseDatos.TablaBusqueda.articulos);
                }

                return (sResultado);
            }

            /// <summary>
            /// Lists every customer except PUBLIC; when one is picked, a second query copies its
            /// name into the label, and on "" the label is left as it was.
            /// </summary>
            internal string sCuadroBusquedaCliente(Label Nombre)
            {
                string sResultado = bdFunciones.sCuadroBusca("SELECT COD_CLI AS Código, NOM_CLI AS Nombre FROM tblCatClientes WHERE COD_CLI <> 'PUBLIC' ORDER BY COD_CLI", clsBaseDatos.TablaBusqueda.clientes);

                if (sResultado != "")
                    Nombre.Text = bdFunciones.sBusca("SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='" + sResultado + "';");

                return (sResultado);
            }

            /// <summary>
            /// Confirms a typed customer code. It returns the stored code and shows the name, or
            /// returns "" after clearing the label and telling the user.
            /// </summary>
            internal string sConfirmaCliente(Label Nombre, string cliente)
            {
                string sResultado = bdFunciones.sBusca("SELECT COD_CLI FROM tblCatClientes WHERE COD_CLI='" + sComillas(cliente) + "';");

                if (sResultado != "")
                {
                    // The name is looked up with the code as stored, not with the typed text.
                    Nombre.Text = bdFunciones.sBusca("SELECT NOM_CLI FROM tblCatClientes WHERE COD_CLI='" + sResultado + "';");
                }
                else
                {
                    Nombre.Text = "";
                    MessageBox.Show("No existe el cliente", "Cliente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return (sResultado);
            }

            /// <summary>
            /// Accepts either an alternate code from tblCodArticuloExtra or a main article code,
            /// and returns the main code only if that article is a service.
            /// </summary>
            internal string sVerificaArticulo(string sArticulo)
            {
                string sResultado = "";
                string Codigo = "";

                sResultado = bdFunciones.sBusca("SELECT COD_ART FROM tblCodArticuloExtra WHERE CODART_EXTRA='" + sComillas(sArticulo) + "';");

                // When the typed text is found as an alternate code, only the article it maps to
                // is checked. If that article is not a service, the typed text is not tried as a
                // main code.
                if (sResultado != "")
                    Codigo = bdFunciones.sBusca("SELECT COD1_ART FROM tblCatArticulos WHERE COD1_ART='" + sResultado + "' AND ES_SERVICIO<>0;");
                else
                    Codigo = bdFunciones.sBusca("SELECT COD1_ART FROM tblCatArticulos WHERE COD1_ART='" + sComillas(sArticulo) + "' AND ES_SERVICIO<>0;");

                // "" means not found or not a service; the caller gets "" after the message.
                if (Codigo == "")
                    MessageBox.Show("El artículo no existe o no es un servicio", "Artículo", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return (Codigo);
            }

            /// <summary>
            /// Reads the FACT series folio and the general folio with Incrementa false, the same
            /// way Factura reads its candidates. The company is fixed at 1 and the per-company flag
            /// at false.
            /// </summary>
            internal string sFolio(out string FOL_GRL)
            {
                string sResultado = "";
                sResultado = objFolios.GeneraFolio(false, "FACT", Globales.sCadenaDeConexionBD, 1, false);
                FOL_GRL = objFolios.RegresaFolioGrl(false, "FACT", Globales.sCadenaDeConexionBD);
                return (sResultado);
            }

            internal static string sFormaPago;
            internal static string sReferencia;
            internal static string sReferenciaCFDI;
            internal static bool bFormaPago;
            internal static string sNumeroReferencia;
            internal static string sTipoReferencia;
            internal static string sNombre;
            internal static double dLimiteCFDI;

            /// <summary>
            /// Loads every tax row, ordered by code, into the shared dtImpuestos.
            /// </summary>
            public void TablaImuestos()
            {
                dtImpuestos = bdFunciones.dtBusca("SELECT * FROM tblImpuestos ORDER BY COD_IMP");
            }

            /// <summary>
            /// Returns true only when the first parameter row has FE_Version above 32. For example,
            /// 33 gives true and 32 gives false, and an empty table gives false.
            /// </summary>
            public bool versionFE()
            {
                bool resultado = false;

                DataTable dtVersionFE = bdFunciones.dtBusca("SELECT FE_Version FROM tblParametrosGenerales");

                if (dtVersionFE.Rows.Count > 0 && Convert.ToInt32(dtVersionFE.Rows[0]["FE_Version"].ToString()) > 32)
                {
                    resultado = true;
                }

                return resultado;
            }

            /// <summary>
            /// Loads every unit, cost and price row of one article into the shared dtUnidades.
            /// </summary>
            public void TablasUnidades(string articulo)
            {
                dtUnidades = bdFunciones.dtBusca("SELECT * FROM tblUndCosPreArt WHERE COD1_ART='" + sComillas(articulo) + "';");
            }

            /// <summary>
            /// Works out the unit price and the amount for one service line. It starts from the
            /// base unit's PRE_UND, replaces it with the customer's list price or else the list 1
            /// price, converts by the article currency's TIP_CAM and applies the customer's
            /// discount. Example: PRE_UND 100, TIP_CAM 1, list price 90 and POR_DES 10 give a
            /// precio of 81; a cantidad of 2 then gives an importe of 162. The customer row and the
            /// base unit row must exist, since row 0 of each is read directly.
            /// </summary>
            public void Importes(string articulo, double cantidad, string cliente, out double precio, out double importe)
            {
                DataTable dtEquivalencia, dtCliente;
                string sResultado, sMoneda;
                double descuento;
                double dTipoCambioMXN;
                articulo = sComillas(articulo);
                // EQV_UND=1 picks the base unit. Its COD_UND is also the unit that the price lists
                // are searched under below.
                dtEquivalencia = bdFunciones.dtBusca("SELECT PRE_UND, COD_UND FROM tblUndCosPreArt WHERE COD1_ART='" + articulo + "' AND EQV_UND=1;");
                dtCliente = bdFunciones.dtBusca("SELECT POR_DES, COD_LISTA FROM tblCatClientes WHERE COD_CLI='" + sComillas(cliente) + "';");

                // POR_DES is a percentage, so 10 means ten percent off.
                descuento = Convert.ToDouble(dtCliente.Rows[0]["POR_DES"].ToString());

                sMoneda = bdFunciones.sBusca("SELECT COD_MON FROM tblCatArticulos WHERE COD1_ART='" + articulo + "';");
                // sMoneda first holds the article's currency code and then that currency's
                // exchange rate. The code goes into the query without quotes, so it must be
                // numeric.
                sMoneda = bdFunciones.sBusca("SELECT TIP_CAM FROM tblMonedas WHERE COD_MON=" + sMoneda + " ;");

                sResultado = "0.00";
                dTipoCambioMXN = Convert.ToDouble(sMoneda);

                // An empty PRE_UND gives a starting price of 0.
                if (dtEquivalencia.Rows[0]["PRE_UND"].ToString().Length > 0)
                    precio = Convert.ToDouble(dtEquivalencia.Rows[0]["PRE_UND"].ToString()) * dTipoCambioMXN; //APLICA CONVERSION DE MONEDAS
                else
                    precio = 0;

                // A price in the customer's own list replaces the base unit price.
                sResultado = bdFunciones.sBusca("SELECT PRE_ART FROM tblPrecios WHERE COD_LISTA=" + dtCliente.Rows[0]["COD_LISTA"].ToString() + " AND COD1_ART='" + articulo + "' AND COD_UND='" + dtEquivalencia.Rows[0]["COD_UND"].ToString() + "';");

                if (sResultado.Length > 0)
                    precio = Convert.ToDouble(sResultado) * dTipoCambioMXN; //APLICA CONVERSION DE MONEDAS
                else
                {
                    // With no row in the customer's list, list 1 is tried. If that has no row
                    // either, the converted PRE_UND price stays.
                    sResultado = bdFunciones.sBusca("SELECT PRE_ART FROM tblPrecios WHERE COD_LISTA=1 AND COD1_ART='" + articulo + "'  AND COD_UND='" + dtEquivalencia.Rows[0]["COD_UND"].ToString() + "';");

                    if (sResultado.Length > 0)
                        precio = Convert.ToDouble(sResultado) * dTipoCambioMXN; //APLICA CONVERSION DE MONEDAS
                }

                // The discount comes after currency conversion, and a zero or negative POR_DES
                // leaves the price alone.
                if (descuento > 0)
                    precio = precio - (precio * (descuento / 100));

                importe = (precio * cantidad);
            }

            /// <summary>
            /// KeyPress filter: digits, '.', ',' and control keys such as backspace get through.
            /// Letters, whitespace, symbols such as '+' and other punctuation such as '-' are
            /// blocked. A key that none of the tests match keeps the Handled value it arrived with.
            /// </summary>
            public void SoloNumerosYSignos(KeyPressEventArgs e)
            {
                if (Char.IsNumber(e.KeyChar)) { e.Handled = false; }
                if (Char.IsLetter(e.KeyChar)) { e.Handled = true; }
                if (Char.IsWhiteSpace(e.KeyChar)) { e.Handled = true; }
                if (Char.IsSymbol(e.KeyChar)) { e.Handled = true; }
                if (Char.IsPunctuation(e.KeyChar) && e.KeyChar != Convert.ToChar(".") && e.KeyChar != Convert.ToChar(",")) { e.Handled = true; }
            }

            /// <summary>
            /// Same filter as SoloNumerosYSignos, except that every punctuation mark is blocked, so
            /// '.' and ',' are blocked too and only digits and control keys get through.
            /// </summary>
            public void SoloNumeros(KeyPressEventArgs e)
            {
                if (Char.IsNumber(e.KeyChar)) { e.Handled = false; }
                if (Char.IsLetter(e.KeyChar)) { e.Handled = true; }
                if (Char.IsPunctuation(e.KeyChar)) { e.Handled = true; }
                if (Char.IsWhiteSpace(e.KeyChar)) { e.Handled = true; }
                if (Char.IsSymbol(e.KeyChar)) { e.Handled = true; }
            }

            /// <summary>
            /// Returns code and description pairs, ordered by code, for forms of payment with
            /// CTE_PTO 0 and CAR_HOT 0 whose payment type is neither 0 nor 3.
            /// </summary>
            public DataTable dtFormasPago(string Cliente)
            {
                DataTable dtFormasPago;
                string sCadena = "SELECT COD_FRP,DES_FRP FROM tblFormasPago INNER JOIN tblTiposPago ON tblFormasPago.COD_PAG=tblTiposPago.COD_PAG WHERE CTE_PTO=0 AND (tblTiposPago.COD_PAG<>0 AND tblTiposPago.COD_PAG<>3) AND (tblTiposPago.CAR_HOT=0) ORDER BY COD_FRP;";
                dtFormasPago = bdFunciones.dtBusca(sCadena);

                return (dtFormasPago);
            }

            /// <summary>
            /// Returns REF_FRP for a form of payment. The code goes into the query unquoted, and an
            /// unknown code yields "", which Convert.ToInt32 rejects with an exception.
            /// </summary>
            public int iFormaPago(string Codigo)
            {
                int Referencia = Convert.ToInt32(bdFunciones.sBusca("SELECT REF_FRP FROM tblFormasPago WHERE COD_FRP=" + Codigo + ";"));
                return (Referencia);
            }

            /// <summary>
            /// Returns 0 when the form of payment is not found or its COD_PAG is not 2. When
            /// COD_PAG is 2, it returns 1 if TC_Servicio is above 0 and 2 otherwise, and it stays 1
            /// when there is no parameter row.
            /// </summary>
            public int VerificarFormaDePagoTC(int CodigoFormaDePago)
            {
                DataTable dtFormaDePago, dtParams;
                int iTipDoc = 0;

                dtFormaDePago = bdFunciones.dtBusca("SELECT COD_FRP,COD_PAG FROM tblFormasPago WHERE tblFormasPago.COD_FRP=" + CodigoFormaDePago + ";");
                if (dtFormaDePago.Rows.Count > 0)
                {
                    if (Convert.ToUInt32(dtFormaDePago.Rows[0]["COD_PAG"].ToString()) != 2)
                        iTipDoc = 0;
                    else
                        iTipDoc = 1;
                }

                if (iTipDoc != 0)
                {
                    dtParams = bdFunciones.dtBusca("SELECT * FROM tblParametrosGenerales;");
                    if (dtParams.Rows.Count > 0)
                    {
                        if (Convert.ToUInt32(dtParams.Rows[0]["TC_Servicio"].ToString()) > 0)
                            iTipDoc = 1;
                        else
                            iTipDoc = 2;
                    }
                }

                return (iTipDoc);
            }

            /// <summary>
            /// Records the invoice as a CCLI charge on the customer's account. When the credit
            /// differs from the sale, it also records an ACLI payment for the difference, and then
            /// updates the customer's dates and balance. Example: a sale of "1000" with 400 on
            /// credit gives a charge with IMP_DOC 1000 and SAL_DOC 400, a payment of 600, and
            /// SAL_CLI raised by 400.
            /// </summary>
            public void CargoAbonos(string sCodigoCliente, double cTotalCredito, string sFolio, string sUsuReg, string cTotalVenta, int iCodCajCA, string sSucCA)
            {
                int Correcto, ContErrores, iPlaCre;
                string sCodigo, sFolioCargo, sFolioAbono;
                string sHora, sFecha;

                sCodigo = bdFunciones.sBusca("SELECT PLA_CRE FROM tblCatClientes WHERE COD_CLI='" + sCodigoCliente + "';");
                // PLA_CRE is the customer's credit term. It is 0 when empty and forced to 0 when
                // nothing is on credit.
                iPlaCre = sCodigo.Length > 0 ? Convert.ToInt32(sCodigo) : 0;
                iPlaCre = cTotalCredito == 0 ? 0 : iPlaCre;

                //INCREMENTAR FOLIO DE CARGO
                Correcto = 0;
                ContErrores = 0;

                // The loop ends only when an insert succeeds. A folio found already stored and an
                // insert that throws both count toward the 20 misses that force the counter
                // forward.
                do
                {
                    // On the 20th miss the read advances the CCLI counter and the count starts
                    // again.
                    if (ContErrores >= 20)
                    {
                        sFolioCargo = this.sFolioCliente(true, "CCLI");
                        ContErrores = 0;
                    }
                    else
                        sFolioCargo = this.sFolioCliente(false, "CCLI");

                    // Date and time are taken on each attempt, and the values from the last
                    // attempt are reused by every later insert and update in this method.
                    sHora = this.sHora();
                    sFecha = this.sFecha();

                    sCodigo = "";
                    // A folio already in tblEncCargosAbonos means another insert took it, so this
                    // attempt only counts a miss.
                    sCodigo = bdFunciones.sBusca("SELECT FOL_GRL FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioCargo + "';");

                    if (sCodigo.Length == 0)
                    {
                        try
                        {
                            // FOL_DOC and FOL_FACT both carry the invoice folio, IMP_DOC the sale
                            // and SAL_DOC the credit amount, and PLA_PAG carries the term worked
                            // out above.
                            bdFunciones.Ejecuta("INSERT INTO tblEncCargosAbonos (FOL_DOC,COD_CLI,COD_USU,COD_STS,FEC_DOC,FEC_REG,HORA_DOC,FOL_GRL,COD_CON,CON_GRL,CON_CEP,IMP_DOC,IVA_DOC,POR_IMP,SAL_DOC,PLA_PAG,COD_CAJ,COD_SUCU,CONTAB,NOTA,FOL_LIQ,ENVIADO,CONF_CFDI,FOL_FACT) VALUES ('" + sFolio + "','" + sCodigoCliente + "','" + sUsuReg + "',1," + sFecha + "," + sFecha + "," + sHora + ",'" + sFolioCargo + "','NCAR','CCLI','NVEN'," + cTotalVenta + ",0,0," + cTotalCredito + "," + iPlaCre + "," + iCodCajCA + ",'" + sSucCA + "',0,'','',0,'" + Globales.sConfirmaCfdi + "','" + sFolio + "');");

                            Correcto = 1;
                        }
                        catch
                        {
                            ContErrores++;
                        }
                    }
                    else
                        ContErrores++; //EL FOLIO YA ESTA GRABADO (OTRA ESTACION): A LOS 20 SE AVANZA
                }
                while (Correcto == 0);

                // Only after the charge is stored is the CCLI counter advanced, so a failed
                // attempt never uses up a folio.
                sFolioCliente(true, "CCLI");

                // The header's NUM_MOV is read back by its folio so the line row can carry the
                // same value.
                sCodigo = bdFunciones.sBusca("SELECT NUM_MOV FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioCargo + "';");

                bdFunciones.Ejecuta("INSERT INTO tblRenCargosAbonos (NUM_MOV,FOL_DOC,FEC_DOC,FOL_GRL,COD_CON,CON_GRL,CON_CEP,IMP_DOC,SAL_DOC,TOT_DOC,COD_CLI,COD_STS,FOL_REF) VALUES (" + sCodigo + ",'" + sFolio + "'," + sFecha + ",'" + sFolioCargo + "','NCAR','CCLI','FACT'," + cTotalVenta + "," + cTotalCredito + "," + cTotalVenta + ",'" + sCodigoCliente + "',1,'" + sFolio + "');");

                // The comparison is textual: 1000 on credit matches "1000" but not "1000.00". A
                // full-credit sale skips the payment and only raises the balance, while zero
                // credit records a payment for the whole sale.
                if (cTotalCredito.ToString() != cTotalVenta)
                {
                    Correcto = 0;
                    ContErrores = 0;

                    // Same retry rule as the charge loop, applied to the ACLI counter.
                    do
                    {
                        if (ContErrores >= 20)
                        {
                            sFolioAbono = this.sFolioCliente(true, "ACLI");
                            ContErrores = 0;
                        }
                        else
                            sFolioAbono = this.sFolioCliente(false, "ACLI");

                        sCodigo = "";
                        sCodigo = bdFunciones.sBusca("SELECT FOL_GRL FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioAbono + "';");

                        if (sCodigo.Length == 0)
                        {
                            try
                            {
                                // The payment's IMP_DOC is the sale minus the credit, e.g. 1000 -
                                // 400 = 600, and it carries no term, caja CFDI confirmation or
                                // invoice link.
                                bdFunciones.Ejecuta("INSERT INTO tblEncCargosAbonos (FOL_DOC,FOL_GRL,COD_CLI,COD_USU,COD_STS,FEC_DOC,FEC_REG,HORA_DOC,COD_CON,CON_GRL,CON_CEP,IMP_DOC,SAL_DOC,IVA_DOC,POR_IMP,PLA_PAG,COD_CAJ,COD_SUCU,CONTAB,NOTA,FOL_LIQ,ENVIADO,CONF_CFDI,FOL_FACT) VALUES ('" + sFolio + "','" + sFolioAbono + "','" + sCodigoCliente + "','" + sUsuReg + "',1," + sFecha + "," + sFecha + "," + sHora + ",'ACLI','ACLI','FACT'," + (Convert.ToDouble(cTotalVenta) - cTotalCredito) + ",0,0,0,0," + iCodCajCA + ",'" + sSucCA + "',0,'','',0,'','');");

                                Correcto = 1;
                            }
                            catch
                            {
                                ContErrores++;
                            }
                        }
                        else
                            ContErrores++; //EL FOLIO YA ESTA GRABADO (OTRA ESTACION): A LOS 20 SE AVANZA
                    }
                    while (Correcto == 0);

                    // The ACLI counter is advanced only after the payment header is stored.
                    sFolioCliente(true, "ACLI");

                    sCodigo = bdFunciones.sBusca("SELECT NUM_MOV FROM tblEncCargosAbonos WHERE FOL_GRL='" + sFolioAbono + "';");

                    // The payment line keeps the credit in SAL_DOC and the paid part in IMP_DOC
                    // and TOT_DOC.
                    bdFunciones.Ejecuta("INSERT INTO tblRenCargosAbonos (NUM_MOV,FOL_DOC,FEC_DOC,FOL_GRL,COD_CON,CON_GRL,CON_CEP,IMP_DOC,SAL_DOC,TOT_DOC,COD_CLI,COD_STS,FOL_REF) VALUES (" + sCodigo + ",'" + sFolio + "'," + sFecha + ",'" + sFolioAbono + "','ACLI','ACLI','NVEN'," + (Convert.ToDouble(cTotalVenta) - cTotalCredito) + "," + cTotalCredito + "," + (Convert.ToDouble(cTotalVenta) - cTotalCredito) + ",'" + sCodigoCliente + "',1,'" + sFolio + "');");

                    // Both the last sale date and the last payment date are set whenever a payment
                    // is recorded.
                    bdFunciones.Ejecuta("UPDATE tblCatClientes SET FEC_UVEN=" + sFecha + ",FEC_UPAG=" + sFecha + " WHERE COD_CLI='" + sCodigoCliente + "';");

                    // The balance only rises when part of the sale is on credit.
                    if (cTotalCredito > 0)
                        bdFunciones.Ejecuta("UPDATE tblCatClientes SET SAL_CLI=SAL_CLI+" + cTotalCredito + ",FEC_UVEN=" + sFecha + " WHERE COD_CLI='" + sCodigoCliente + "';");
                    
                }
                else
                    bdFunciones.Ejecuta("UPDATE tblCatClientes SET SAL_CLI=SAL_CLI+" + cTotalCredito + ",FEC_UVEN=" + sFecha + " WHERE COD_CLI='" + sCodigoCliente + "';");
            }

            /// <summary>
            /// Reads the general folio for a concept. Callers pass false to read a candidate and
            /// true once that candidate has been used.
            /// </summary>
            internal string sFolioCliente(bool Incrementa, string Concepto)
            {
                string sResultado = "";
                sResultado = objFolios.RegresaFolioGrl(Incrementa, Concepto, Globales.sCadenaDeConexionBD);
                return (sResultado);
            }

            /// <summary>
            /// Gives today's date as a ready SQL literal: #yyyy/MM/dd# for engine 2, 'yyyyMMdd' for
            /// the others.
            /// </summary>
            private string sFecha()
            {
                string sCampo = "";

                if (Globales.bytManejadorBD == 2)
                    sCampo = "#" + DateTime.Today.ToString("yyyy/MM/dd") + "#";
                else
                    sCampo = "'" + DateTime.Today.ToString("yyyyMMdd") + "'";

                return (sCampo);
            }

            /// <summary>
            /// Gives the current time, 24-hour HH:mm:ss, with the same delimiters as sFecha.
            /// </summary>
            private string sHora()
            {
                string sCampo = "";

                if (Globales.bytManejadorBD == 2)
                    sCampo = "#" + DateTime.Now.ToString("HH:mm:ss") + "#";
                else
                    sCampo = "'" + DateTime.Now.ToString("HH:mm:ss") + "'";

                return (sCampo);
            }

            /// <summary>
            /// Saves a service invoice: header, one line per grid row with its description and
            /// optional reference, then the tax summary row. It returns false with sFolioGrabado ""
            /// when no series folio is available or the header insert fails, and in both cases
            /// nothing is written. Otherwise it returns true with the series folio in
            /// sFolioGrabado.
            /// </summary>
            public bool Factura(string COD1_IMP, decimal IMP1_ART, int iEsCredito, string sSucFact, string sCodUsu, double cTotalFac, double cImpuesto, 
                                double cSubTotal, string sCodigoCliente, string sSerieFactura, short iCodEmpresa, bool bFactPorEmp,
													 System.Windows.Forms.DataGridView dgArticulos, double dPorRentIva, decimal dMontRentIva, double dPorRentIsr, decimal dMontRentIsr,
													 out string sFolioGrabado, string COD2_IMP, double cImpuesto2, decimal dPorIva2, string sUsoCfdi, string sConfirmaCfdi, string sFacturaSustituida)
            {
                int Correcto, ContErrores;
                string sCodigo, sFolio, sFolioDos, sHora, sFecha;
                double dCredito = 0;

                // The credit amount is the whole invoice total when iEsCredito is nonzero, and 0
                // otherwise.
                if (iEsCredito != 0)
                    dCredito = cTotalFac;

                //INCREMENTAR FOLIO DE VENTA
                Correcto = 0;
                ContErrores = 0;

                do
                {
                    // On the 50th miss both the general FACT counter and the series counter are
                    // advanced before reading again.
                    if (ContErrores >= 50)
                    {
                        sFolio = sFolioFactura(true, "FACT");
                        sFolioDos = sFolioFacturaG(true, sSerieFactura, iCodEmpresa,bFactPorEmp);
                        ContErrores = 0;
                    }
                    else
                    {
                        sFolio = sFolioFactura(false, "FACT");
                        sFolioDos = sFolioFacturaG(false, sSerieFactura, iCodEmpresa,bFactPorEmp);
                    }

                    sHora = this.sHora();
                    sFecha = this.sFecha();

                    // An empty series folio stops the save before anything is written.
                    if (sFolioDos.Length == 0)
                    {
                        sFolioGrabado = "";
                        return false;
                    }

                    string sVendedor = "";

                    //OBTIENE VENDEDOR DEL CLIENTE EN LA CXC
                    sVendedor = bdFunciones.sBusca("SELECT DP_CLI FROM tblCatClientes WHERE COD_CLI='" + sCodigoCliente + "';");

                    string sFormaPagoRef = "";

                    // sFormaPago must not be null. When it is empty, the payment key written to
                    // the header is left empty.
                    if (sFormaPago.Length > 0)
                    {
                        sFormaPagoRef = bdFunciones.sBusca("SELECT CLAVE_SAT FROM tblFormasPago WHERE COD_FRP=" + sFormaPago + ";");
                    }


                    sCodigo = "";
                    // The series folio is tested against tblFacturasEnc; a folio already there
                    // only counts a miss.
                    sCodigo = bdFunciones.sBusca("SELECT FOLIO_FAC FROM tblFacturasEnc WHERE FOLIO_FAC='" + sFolioDos + "';");

                    if (sCodigo.Length == 0)
                    {
                        try
                        {
                            //UN INSERT QUE FALLA (DATOS O CONEXION) NO SE REINTENTA: SE AVISA Y LA FACTURA NO SE GRABA
                            if (!bdFunciones.Ejecuta("INSERT INTO tblFacturasEnc (FOLIO_FAC,FEC_FAC,COD_CLI,SUB_DOC,IVA_DOC,TOT_DOC,STS_DOC,COD_CON,FOL_GRL,COD_USU,DES_CLI,CAR1_VEN,COD_SUCU,NOTA,IMPTO_IMPTOT,IMPTO_INT,IMPORTE_CRED,COD_EMPRESA,FEC_VENC,CREDITO,TOTAL_TIP,ENVIADO,HORA_FAC,FOLIO_DIG,SAT_MPAGO,CTA_PAGO,DP_DESTINO,DP_ENTREGA,USO_CFDI,CONF_CFDI,SUSTIT_FACT) VALUES ('" + sFolioDos + "'," + sFecha + ",'" + sCodigoCliente + "'," + cSubTotal + "," + cImpuesto + "," + cTotalFac + "," + 1 + ",'" + sSerieFactura + "','" + sFolio + "','" + sCodUsu + "', 0, 0,'" + sSucFact + "','', 0, 0," + dCredito + "," + iCodEmpresa + "," + sFecha + "," + iEsCredito + ", 0, 0," + sHora + ",'','" + sFormaPagoRef + "','" + sComillas(sReferenciaCFDI) + "','" + sVendedor + "',0,'" + sUsoCfdi + "','" + sConfirmaCfdi + "','" + sFacturaSustituida + "');"))
                                throw new Exception("No se pudo grabar la factura " + sFolioDos + ".");

                            Correcto = 1;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Factura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            sFolioGrabado = "";
                            return false;
                        }
                    }
                    else
                        ContErrores++; //EL FOLIO YA ESTA GRABADO (OTRA ESTACION): A LOS 50 SE AVANZA
                }
                while (Correcto == 0);

                // Both counters are advanced only once the header is stored, the series folio
                // first and the general FACT folio second.
                sFolioFacturaG(true, sSerieFactura, iCodEmpresa,bFactPorEmp);
                sFolioFactura(true, "FACT");
                string regimenFiscal = "";
                string claveUnidad = "";

                // Stops one short of Rows.Count, so the grid's last row is never saved. c1 is the
                // quantity, c2 the article, c3 the description, c4 the unit, c5 the price, c6 the
                // taxable amount, and c7 to c9 hold the reference. NUM_MOV i+1 ties a line to its
                // description and reference rows.
                for (int i = 0; i < dgArticulos.Rows.Count - 1; i++)
                {
                    decimal decImpuesto = 0, decImpuestoDos = 0, importe = 0;
                    string sArticuloRen = sComillas(dgArticulos.Rows[i].Cells["c2"].Value.ToString());
                    string sUnidadRen = sComillas(dgArticulos.Rows[i].Cells["c4"].Value.ToString());
                    double dCantidadRen = Convert.ToDouble(dgArticulos.Rows[i].Cells["c1"].Value.ToString());
                    string equivalencia = bdFunciones.sBusca("SELECT EQV_UND FROM tblUndCosPreArt WHERE COD1_ART='" + sArticuloRen + "' AND COD_UND='" + sUnidadRen + "'");
                    // Taxes are rates applied to c6. Example: IMP1_ART 16 on a c6 of 500 gives 80,
                    // and dPorIva2 0 gives 0.
                    decImpuesto = (IMP1_ART / 100) * Convert.ToDecimal(dgArticulos.Rows[i].Cells["c6"].Value.ToString());
                    decImpuestoDos = (dPorIva2 / 100) * Convert.ToDecimal(dgArticulos.Rows[i].Cells["c6"].Value.ToString());
                    // Amount before discount is quantity times price, e.g. 2 × 250 = 500, written
                    // with two decimals.
                    importe = Convert.ToDecimal(dgArticulos.Rows[i].Cells["c1"].Value.ToString()) * Convert.ToDecimal(dgArticulos.Rows[i].Cells["c5"].Value.ToString());

                    claveUnidad = bdFunciones.sBusca("SELECT CVE_CFDI FROM tblCatUnidades WHERE COD_UND='" + sUnidadRen + "'");
                    regimenFiscal = bdFunciones.sBusca("SELECT CVE_CFDI FROM tblCatArticulos WHERE COD1_ART='" + sArticuloRen + "'");
                    // Currency and exchange rate are fixed at 1, and the unit and article CFDI
                    // keys looked up above go into UND_CFDI and CVEART_CFDI.
                    bdFunciones.Ejecuta("INSERT INTO tblFacturasRen (FOLIO_FAC,COD1_ART,CAN_ART,PCIO_VEN,COD_UND,POR_DES,IMP1_ART,IMP2_ART,EQV_UND,DECTO_ADI,COD_MON,IMP1_REG,IMP2_REG,COD1_IMP,COD2_IMP,IMPTO_IMP,TIP_CAM,NUM_MOV, IMP_SINDESC, DCTO_GRAL, PCIO_UNI, NUM_LOT, FEC_CAD, UND_CFDI, FOLIO_NV, CVEART_CFDI, COD0_IMP, IMP0_ART, IMP0_REG) VALUES ('" + sFolioDos + "','" + sArticuloRen + "'," + dCantidadRen + "," + Convert.ToDouble(dgArticulos.Rows[i].Cells["c5"].Value.ToString()) + ",'" + sUnidadRen + "', 0," + IMP1_ART + ", " + dPorIva2 + "," + equivalencia + ",0,1," + Convert.ToDouble(decImpuesto) + ", " + Convert.ToDouble(decImpuestoDos) + "," + COD1_IMP + ", " + COD2_IMP + ", 0, 1,"+(i+1)+"," + importe.ToString("#0.00") + ",0," + Convert.ToDouble(dgArticulos.Rows[i].Cells["c5"].Value.ToString()) + ",'','18000101','" + claveUnidad + "','','"+ regimenFiscal +"',0,0,0);");

                    //INSERT PARA LA DESCRIPCION DEL ARTICULO
                    bdFunciones.Ejecuta("INSERT INTO tblFEDescripciones(FOLIO, COD_ART, NUM_MOV, DESC_ART) VALUES ('" + sFolioDos + "', '" + sArticuloRen + "', " + (i + 1) + ", '" + sComillas(dgArticulos.Rows[i].Cells["c3"].Value.ToString()) + "');");

                    // A reference row is written only when c7 holds text. c9 must then be an
                    // integer and c8 holds the reference text.
                    if (dgArticulos.Rows[i].Cells["c7"].Value != null && dgArticulos.Rows[i].Cells["c7"].Value.ToString().Length > 0)
                    {
                        bdFunciones.Ejecuta("INSERT INTO tblReferencias(TIPO_DOC, FOLIO_DOC, NUM_MOV, TIPO_REF, REFER_DOC) VALUES ('FACT','" + sFolioDos + "', " + (i + 1) + ", " + Convert.ToInt32(dgArticulos.Rows[i].Cells["c9"].Value.ToString()) + ", '" + sComillas(dgArticulos.Rows[i].Cells["c8"].Value.ToString()) + "');");
                    }
                }

                // A non-numeric or empty sFormaPago leaves the payment method as 0, and "03"
                // becomes 3.
                int iMetPag = 0;

                if(sFormaPago.Length > 0 && !int.TryParse(sFormaPago, out iMetPag))
                    iMetPag = 0;

                // One summary row per invoice holds both taxes and the VAT and income tax
                // withholdings, keyed by the series folio.
                GrabaFacturaServ(sFolioDos, Convert.ToInt32(COD1_IMP), IMP1_ART, Convert.ToDecimal(cImpuesto),
                    Convert.ToDecimal(dPorRentIva), dMontRentIva, Convert.ToDecimal(dPorRentIsr), dMontRentIsr, iMetPag, sReferenciaCFDI, Convert.ToInt32(COD2_IMP),
                    Convert.ToDecimal(cImpuesto2), dPorIva2);

                sFolioGrabado = sFolioDos;

                return true;
            }

            /// <summary>
            /// Same as sFolioCliente; used for the general FACT folio.
            /// </summary>
            internal string sFolioFactura(bool Incrementa, string Concepto)
            {
                string sResultado = "";
                sResultado = objFolios.RegresaFolioGrl(Incrementa, Concepto, Globales.sCadenaDeConexionBD);
                return (sResultado);
            }

            /// <summary>
            /// Reads or advances the series folio for the given series, company and per-company
            /// flag.
            /// </summary>
            internal string sFolioFacturaG(bool Incrementa, string Concepto, short iCodEmpresa, bool bFactPorEmp)
            {
                string sResultado = "";
                sResultado = objFolios.GeneraFolio(Incrementa, Concepto, Globales.sCadenaDeConexionBD, iCodEmpresa, bFactPorEmp);
                return (sResultado);
            }

            /// <summary>
            /// Writes the tax and withholding summary of one invoice. CTA is quoted through
            /// sComillas, and the three extra tax columns are always 0.
            /// </summary>
            public void GrabaFacturaServ(string sFolio, int iCodigoImpuesto, decimal dPorcentajeImpuesto, decimal dImporteImpuesto, decimal dPorcentajeRetencionIva, 
                                            decimal dImporteRentencionIva, decimal dPorcentajeRetencionIsr, decimal dImporteRentencionIsr, int iMetodoPago, string CTA, int iCodigoImpuesto2,
                                            decimal dImporteImpuesto2, decimal dPorcentajeImpuesto2)
            {
                bdFunciones.Ejecuta("INSERT INTO tblFacturasServ (FOLIO_FAC, COD_IMPTO, PORC_IMPTO, IMP_IMPTO, PORC_RETIVA, IMP_RETIVA, PORC_RETISR, IMP_RETISR, MET_PAGO, NUM_CTA, COD_IMPTO2, PORC_IMPTO2, IMP_IMPTO2, COD_IMPTO0, PORC_IMPTO0, IMP_IMPTO0) VALUES ('" + sFolio + "', " + iCodigoImpuesto + ", " + dPorcentajeImpuesto + ", " + dImporteImpuesto + ", " + dPorcentajeRetencionIva + ", " + dImporteRentencionIva + ", " + dPorcentajeRetencionIsr + ", " + dImporteRentencionIsr + ", " + iMetodoPago + ", '" + sComillas(CTA) + "', " + iCodigoImpuesto2 + ", " + dPorcentajeImpuesto2 + ", " + dImporteImpuesto2 + ",0,0,0)");
            }

            /// <summary>
            /// Does nothing unless the invoice exists. It sets the invoice to status 4 and logs the
            /// cancellation with Total, which is inserted unquoted and so must be numeric text. For
            /// a credit invoice it also subtracts the charge's SAL_DOC from the customer's balance,
            /// e.g. 1500 - 400 = 1100, sets the charge to status 2 and clears FOL_FACT on every
            /// movement linked to the invoice.
            /// </summary>
            internal void bCancelaFE(string sFolio, string sCodigoUsuario, string Total)
            {
                DataTable dtVenta;
                dtVenta = bdFunciones.dtBusca("SELECT FOLIO_FAC,FEC_FAC,COD_CON,COD_USU,TOT_DOC,FOL_GRL,CREDITO FROM tblFacturasEnc WHERE FOLIO_FAC='" + sFolio + "';");
                if (dtVenta.Rows.Count > 0)
                {
                    bdFunciones.Ejecuta("UPDATE tblFacturasEnc SET STS_DOC=4 WHERE FOLIO_FAC='" + sFolio + "';");

                    string sHora = this.sHora();
                    string sFecha = this.sFecha();

                    string sConsulta;
                    sConsulta = "INSERT INTO tblBitacora (CON_CEP,CON_GRL,FOL_CON,FOL_GRL,USU_REG,FEC_INI,FEC_FIN,HORA,FEC_REG,TIP_OPE,MA_ORIGEN,MA_DESTINO,IMP_MOV,MODULO) VALUES ('FACT','FACT','" + sFolio + "','" + dtVenta.Rows[0]["FOL_GRL"].ToString() + "','" + sCodigoUsuario + "', " + sFecha + ", " + sFecha + ", " + sHora + ", " + sFecha + ", 1, '', '', " + Total + ", 1);";
                    bdFunciones.Ejecuta(sConsulta);

                    if (Convert.ToInt32(dtVenta.Rows[0]["CREDITO"].ToString()) != 0)
                    {
                        //EL CARGO (CCLI) GUARDA EN SAL_DOC EL CREDITO QUE SE SUMO AL SALDO DEL CLIENTE
                        sConsulta = "SELECT COD_CLI, SAL_DOC FROM tblEncCargosAbonos WHERE FOL_DOC='" + sFolio + "' AND CON_GRL='CCLI'";
                        DataTable dtConsulta = bdFunciones.dtBusca(sConsulta);
                        // With no charge row for the invoice, the balance and the movements are
                        // left as they were.
                        if (dtConsulta.Rows.Count > 0)
                        {
                            sConsulta = "SELECT SAL_CLI FROM tblCatClientes WHERE COD_CLI='" + dtConsulta.Rows[0]["COD_CLI"].ToString() + "';";
                            decimal dSaldoCliente = Convert.ToDecimal(bdFunciones.sBusca(sConsulta));
                            dSaldoCliente -= Convert.ToDecimal(dtConsulta.Rows[0]["SAL_DOC"].ToString());
                            sConsulta = "UPDATE tblCatClientes SET SAL_CLI=" + dSaldoCliente + " WHERE COD_CLI='" + dtConsulta.Rows[0]["COD_CLI"].ToString() + "'";
                            bdFunciones.Ejecuta(sConsulta);
                            sConsulta = "UPDATE tblEncCargosAbonos SET COD_STS=2 WHERE FOL_DOC='" + sFolio + "' AND CON_GRL='CCLI';";
                            bdFunciones.Ejecuta(sConsulta);
                            sConsulta = "UPDATE tblEncCargosAbonos SET FOL_FACT='' WHERE FOL_FACT='" + sFolio + "';";
                            bdFunciones.Ejecuta(sConsulta);
                        }
                    }
                }
            }
            
            private void regresaMovimiento(string sfolio)
            {
                bdFunciones.dtBusca("");
            }
            /// <summary>
            /// Returns the code and description of every reference type, in no set order.
            /// </summary>
            public DataTable dtTipoReferencia()
            {
                DataTable dtTipoRef;
                string sCadena = "SELECT COD_REF, DES_REF FROM tblTiposReferencia;";
                dtTipoRef = bdFunciones.dtBusca(sCadena);

                return dtTipoRef;
            }
        }
}
