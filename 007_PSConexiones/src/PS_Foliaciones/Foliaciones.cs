using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows;
using PS_Conexiones;
using PS_Formatos;

namespace PS_Foliaciones
{
    public class Foliaciones
    {

        #region " Funciones de Foliacion y Consecutivos para los Modulos de Procesos del Sistema "

        /// <summary>
        /// Función para devolver el folio a utilizar por concepto. Punto de Venta.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bytManejadorBD">Manejador de la Base de Datos Seleccionada.</param>
        /// <param name="tipoFoliacion">Tipo del Módulo del que proviene la solicitud del folio.</param>
        /// <param name="sCodConcepto">Código del Concepto a Foliar.</param>
        /// <param name="bIncrementa">Indica si debe incrementar el consecutivo.</param>
        /// <returns>Retorna el Folio Armado del Concepto.</returns>
        public static string DevuelveFolioGeneral(string sCadenaDeConexion, byte bytManejadorBD, Foliaciones.TipoDeFoliacion tipoFoliacion, string sCodConcepto, bool bIncrementa, ref string sMensajeError)
        {
            string sSentencia = "";
            string sFolioActual = "";
            string sCodSucursal = "";
            string sCampoCodigo = "";
            string sCampoFolio = "";
            string sTabla = "";
            string sFoliosAcumulados = "";
            string sFolExtra = "";
            string sFolioCompleto = "";

            sMensajeError = "";

            DbConnection cnxBD;
            #region Seleccionando la Tabla y Campo a utilizar segun el Módulo.
            switch (tipoFoliacion)
            {
                case TipoDeFoliacion.Modulo_PuntoDeVenta:
                    sTabla = "tblTipoConcepto";
                    sCampoCodigo = "COD_TIP";
                    sCampoFolio = "FOL_TIP";
                    break;
                case TipoDeFoliacion.Modulo_ComprasPresupuestos:
                    sTabla = "tblFolioGralesCom";
                    sCampoCodigo = "COD_FOL";
                    sCampoFolio = "FOL_FOL";
                    break;
                case TipoDeFoliacion.Modulo_GastosTesoreria:
                    sTabla = "tblFolioGralesGyT";
                    sCampoCodigo = "COD_FOL";
                    sCampoFolio = "FOL_FOL";
                    break;
                default:
                    break;
            }
            #endregion

            // A failed open returns null, so the reads below would throw NullReferenceException.
            cnxBD = Conexiones.Conexion(sCadenaDeConexion, bytManejadorBD);

            #region Extrayendo el Código de la Sucursal relacionada.
            sSentencia = "SELECT COD_SUCU FROM tblParametrosGenerales;";
            sCodSucursal = Conexiones.DevuelveValorConSentencia(cnxBD, sSentencia);
            
            // Si está vacía la sucursal obtenida, el codigo de sucursal por default es "PS1".
            if (sCodSucursal.Length == 0)
            {
                sCodSucursal = "PS1";
            }
            #endregion

            #region Extrayendo el Folio Acumulado del Concepto.
            //Extrayendo Folios del Concepto.
            sSentencia = "SELECT " + sCampoFolio + " FROM " + sTabla + " WHERE " + sCampoCodigo + "='" + ValorSql(sCodConcepto) + "';";
            sFoliosAcumulados = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
            
            if (sFoliosAcumulados.Length > 0)
            {
                sFolioActual = sFoliosAcumulados;

                if (bIncrementa)
                {
                    // A counter that would grow in length on increment is treated as exhausted and
                    // switches to FOL_EXTRA instead.
                    if (RevisarConsecutivo(sCadenaDeConexion, bytManejadorBD, sCodConcepto, sCampoCodigo, sCampoFolio, sTabla))
                    {
                        // Example: "A0099" becomes "A0100"; width is kept.
                        sFolioActual = SumaFolio(sFolioActual, 1);
                    }
                    else
                    {
                        sSentencia = "SELECT FOL_EXTRA FROM " + sTabla + " WHERE " + sCampoCodigo + "='" + ValorSql(sCodConcepto) + "';";
                        sFolExtra = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
                        
                        if (sFolExtra.Length > 0)
                        {
                            sFolioActual = sFolExtra;
                        }
                        else
                        {
                            sFolioActual = "";
                        }
                    }

                    // An empty value here means both the series and FOL_EXTRA ran out, so the
                    // concept is flagged AGOTADO.
                    if (sFolioActual.Length > 0)
                    {
                        Conexiones.EjecutaSentencia(cnxBD, "UPDATE " + sTabla + " SET " + sCampoFolio + "='" + sFolioActual + "' WHERE " + sCampoCodigo + "='" + ValorSql(sCodConcepto) + "';");
                    }
                    else
                    {
                        Conexiones.EjecutaSentencia(cnxBD, "UPDATE " + sTabla + " SET AGOTADO=1 WHERE " + sCampoCodigo + "='" + ValorSql(sCodConcepto) + "';");
                    }
                    
                }
            }
            #endregion

            // Closed before the result is built; nothing after this touches the database.
            cnxBD.Close();

            #region Armando la Nomenclatura correspondiente del Folio del Concepto a Utilizar.
            if (sFolioActual.Length > 0)
            {
                sFolioCompleto = sCodSucursal + sCodConcepto + sFolioActual;
            }
            else
            {
                sFolioCompleto = "";
                sMensajeError = "Inválido folio para el concepto " + sCodConcepto + ". Favor de avisar al supervisor.";
            } 
            #endregion

            return sFolioCompleto;
        }


        /// <summary>
        /// Función para devolver el folio a utilizar por concepto. Punto de Venta.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bytManejadorBD">Manejador de la Base de Datos Seleccionada.</param>
        /// <param name="tipoFoliacion">Tipo del Módulo del que proviene la solicitud del folio.</param>
        /// <param name="sCodConcepto">Código del Concepto a Foliar.</param>
        /// <param name="bIncrementa">Indica si debe incrementar el consecutivo.</param>
        /// <returns>Retorna el Folio Armado del Concepto.</returns>
        public static string DevuelveFolioConcepto(string sCadenaDeConexion, byte bytManejadorBD, Foliaciones.TipoDeFoliacion tipoFoliacion, string sCodConcepto, bool bIncrementa, ref string sMensajeError)
        {
            string sFolio = "";

            // Passes company 1 with per-company invoicing off, so FACT goes through the concept
            // table and only NVEN uses tblEmpresa.
            sFolio = DevuelveFolioConcepto(sCadenaDeConexion, bytManejadorBD, tipoFoliacion, sCodConcepto, bIncrementa, 1, false, ref sMensajeError);

            return sFolio;

        }


        /// <summary>
        /// Función para devolver el folio a utilizar por concepto. Punto de Venta.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bytManejadorBD">Manejador de la Base de Datos Seleccionada.</param>
        /// <param name="tipoFoliacion">Tipo del Módulo del que proviene la solicitud del folio.</param>
        /// <param name="sCodConcepto">Código del Concepto a Foliar.</param>
        /// <param name="bIncrementa">Indica si debe incrementar el consecutivo.</param>
        /// <param name="iCodigoEmpresa">Código de la Empresa utilizada en el folio.</param>
        /// <param name="bFacturaPorEmpresa">Indica si debe foliar las facturas por Empresa, en caso contrario folea de forma global.</param>
        /// <param name="sMensajeError">Mensaje en caso de Error.</param>
        /// <returns>Retorna el Folio Armado del Concepto.</returns>
        public static string DevuelveFolioConcepto(string sCadenaDeConexion, byte bytManejadorBD, Foliaciones.TipoDeFoliacion tipoFoliacion, string sCodConcepto, bool bIncrementa, int iCodigoEmpresa, bool bFacturaPorEmpresa, ref string sMensajeError)
        {
            string sSentencia = "";
            string sFolioActual = "";
            string sCodSucu = "";
            string sTabla = "";
            string sFolExtra= "";
            string sFoliosAcumulados = "";
            string sFolioCompleto = "";
            
            sMensajeError = "";

            // Zero is taken as company 1, so company row 0 is only ever written as a mirror of
            // company 1.
            if (iCodigoEmpresa == 0)
            {
                iCodigoEmpresa = 1;
            }
            
            #region Seleccionando la Tabla y Campo a utilizar segun el Módulo.
            switch (tipoFoliacion)
            {
                case TipoDeFoliacion.Modulo_PuntoDeVenta:
                    sTabla = "tblConceptos";
                    break;
                case TipoDeFoliacion.Modulo_ComprasPresupuestos:
                    sTabla = "tblConceptosCom";
                    break;
                case TipoDeFoliacion.Modulo_GastosTesoreria:
                    sTabla = "tblConceptosGyT";
                    break;
                default:
                    break;
            }
            #endregion

            DbConnection cnxBD = Conexiones.Conexion(sCadenaDeConexion, bytManejadorBD);

            #region Extrayendo el Código de la Sucursal relacionada.
            sSentencia = "SELECT COD_SUCU FROM tblParametrosGenerales;";
            sCodSucu = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
            
            // Si está vacía la sucursal obtenida, el codigo de sucursal por default es "PS1".
            if (sCodSucu.Length == 0)
            {
                sCodSucu = "PS1";
            }
            #endregion

            #region Extrayendo el Concepto del Módulos para determinar si el folio se utiliza en Nota de Venta.

            if (tipoFoliacion == TipoDeFoliacion.Modulo_PuntoDeVenta)
            {
                // && binds tighter than ||: this is NVEN always, or FACT only when
                // bFacturaPorEmpresa is true.
                if ((sCodConcepto == "NVEN")||(sCodConcepto == "FACT") && bFacturaPorEmpresa)
                {
                    string sNombreCampoFolio = "";
                    string sFolioEmpresa = "";

                    if (sCodConcepto == "NVEN")
                    {
                        sNombreCampoFolio = "FOLIO_NV";
                    }
                    else
                    {
                        sNombreCampoFolio = "FOLIO_FACT";
                    }

                    sSentencia = "SELECT " + sNombreCampoFolio + " FROM tblEmpresa WHERE COD_EMPRESA=" + iCodigoEmpresa + ";";
                    sFolioEmpresa = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);

                    if (sFolioEmpresa.Length > 0)
                    {
                        sFolioActual = sFolioEmpresa;

                        if (bIncrementa)
                        {
                            sFolioActual = SumaFolio(sFolioActual, 1);
                            // Company 1 also mirrors its counter into the concept table and
                            // company row 0, keeping the three in step.
                            if (iCodigoEmpresa == 1)
                            {
                                Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblConceptos SET FOL_CON='" + sFolioActual + "' WHERE COD_CON='" + ValorSql(sCodConcepto) + "';");
                                Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblEmpresa SET " + sNombreCampoFolio + "='" + sFolioActual + "' WHERE COD_EMPRESA=0;");    
                            }
                            
                            Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblEmpresa SET " + sNombreCampoFolio + "='" + sFolioActual + "' WHERE COD_EMPRESA=" + iCodigoEmpresa + ";");         
                        }
                    }
                    else
                    {
                        // When the requested company has no counter, company 1's counter is used
                        // and advanced; here the width is not checked and FOL_EXTRA is not
                        // consulted.
                        sSentencia = "SELECT " + sNombreCampoFolio + " FROM tblEmpresa WHERE COD_EMPRESA=1;";
                        sFolioEmpresa = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
                        
                        sFolioActual = sFolioEmpresa;
                        
                        // An empty company-1 counter is not advanced: the folio stays empty and
                        // the result is "" with the invalid-folio message.
                        if (bIncrementa && sFolioActual.Length > 0)
                        {
                            sFolioActual = SumaFolio(sFolioActual, 1);
                            Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblConceptos SET FOL_CON='" + sFolioActual + "' WHERE COD_CON='" + ValorSql(sCodConcepto) + "';");
                            // "<= 1" updates companies 0 and 1 together.
                            Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblEmpresa SET " + sNombreCampoFolio + "='" + sFolioActual + "' WHERE COD_EMPRESA <= 1;");         
                        }    
                    }
                }
                else
                {
                    #region Extrayendo Folios del Concepto.
                    //Extrayendo Folios del Concepto.
                    sSentencia = "SELECT FOL_CON FROM " + sTabla + " WHERE COD_CON='" + ValorSql(sCodConcepto) + "';";
                    sFoliosAcumulados = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
                    
                    if (sFoliosAcumulados.Length > 0)
                    {
                        sFolioActual = sFoliosAcumulados;

                        if (bIncrementa)
                        {
                            // Opens a second connection to reread the same row while cnxBD is
                            // still open.
                            if(RevisarConsecutivo(sCadenaDeConexion, bytManejadorBD, sCodConcepto, "COD_CON", "FOL_CON", sTabla))
                            {
                                sFolioActual = SumaFolio(sFolioActual, 1);
                            }
                            else
                            {
                                sSentencia = "SELECT FOL_EXTRA FROM " + sTabla + " WHERE COD_CON='" + ValorSql(sCodConcepto) + "';";
                                sFolExtra = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
                                
                                if (sFolExtra.Length > 0)
                                {
                                    sFolioActual = sFolExtra;
                                }
                                else
                                {
                                    sFolioActual = "";
                                }

                            }

                            if (sFolioActual.Length > 0)
                            {

                                Conexiones.EjecutaSentencia(cnxBD, "UPDATE " + sTabla + " SET FOL_CON='" + sFolioActual + "' WHERE COD_CON='" + ValorSql(sCodConcepto) + "';");

                                // A FACT counter advanced through the concept table is copied to
                                // the company rows so both sources agree.
                                if (sCodConcepto == "FACT")
                                {
                                    if (iCodigoEmpresa == 1)
                                    {
                                        Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblEmpresa SET FOLIO_FACT='" + sFolioActual + "' WHERE COD_EMPRESA=0;");                                                  
                                    }                                 
                                    
                                    Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblEmpresa SET FOLIO_FACT='" + sFolioActual + "' WHERE COD_EMPRESA=" + iCodigoEmpresa + ";");                           
                                }

                            }
                            else
                            {
                                Conexiones.EjecutaSentencia(cnxBD, "UPDATE " + sTabla + " SET AGOTADO=1 WHERE COD_CON='" + ValorSql(sCodConcepto) + "';");
                            }
                            
                        }
                    }
                    #endregion
                }
            }
            else
            {
                #region Extrayendo Folios del Concepto.
                //Extrayendo Folios del Concepto.
                sSentencia = "SELECT FOL_CON FROM " + sTabla + " WHERE COD_CON='" + ValorSql(sCodConcepto) + "';";
                sFoliosAcumulados = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
                
                if (sFoliosAcumulados.Length > 0)
                {
                    sFolioActual = sFoliosAcumulados;

                    if (bIncrementa)
                    {
                        if(RevisarConsecutivo(sCadenaDeConexion, bytManejadorBD, sCodConcepto, "COD_CON", "FOL_CON", sTabla))
                        {
                            sFolioActual = SumaFolio(sFolioActual, 1);
                        }
                        else
                        {
                            sSentencia = "SELECT FOL_EXTRA FROM " + sTabla + " WHERE COD_CON='" + ValorSql(sCodConcepto) + "';";
                            sFolExtra = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
                            
                            if (sFolExtra.Length > 0)
                            {
                                sFolioActual = sFolExtra;
                            }
                            else
                            {
                                sFolioActual = "";
                            }

                        }

                        if (sFolioActual.Length > 0)
                        {

                            Conexiones.EjecutaSentencia(cnxBD, "UPDATE " + sTabla + " SET FOL_CON='" + sFolioActual + "' WHERE COD_CON='" + ValorSql(sCodConcepto) + "';");

                            if (sCodConcepto == "FACT")
                            {
                                if (iCodigoEmpresa == 1)
                                {
                                    Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblEmpresa SET FOLIO_FACT='" + sFolioActual + "' WHERE COD_EMPRESA=0;");                                                  
                                }                                 
                                
                                Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblEmpresa SET FOLIO_FACT='" + sFolioActual + "' WHERE COD_EMPRESA=" + iCodigoEmpresa + ";");                           
                            }

                        }
                        else
                        {
                            Conexiones.EjecutaSentencia(cnxBD, "UPDATE " + sTabla + " SET AGOTADO=1 WHERE COD_CON='" + ValorSql(sCodConcepto) + "';");
                        }
                        
                    }
                }
                #endregion

            }

            #endregion

            #region Armando la Nomenclatura correspondiente del Folio del Concepto a Utilizar.
            if (sFolioActual.Length > 0)
            {
                sFolioCompleto = sCodSucu + sCodConcepto + sFolioActual;
            }
            else
            {
                sFolioCompleto = "";
                // Resets AGOTADO to 0 just after the branches above may have set it to 1, so the
                // flag does not persist once this method finishes.
                Conexiones.EjecutaSentencia(cnxBD, "UPDATE " + sTabla + " SET AGOTADO=0 WHERE COD_CON='" + ValorSql(sCodConcepto) + "';");
                if (sCodConcepto == "FACT")
                {
                    sMensajeError = "Agotada serie de facturas " + sCodConcepto + ". Favor de avisar al supervisor.";
                }
                else
                {
                    sMensajeError = "Inválido folio para el concepto " + sCodConcepto + ". Favor de avisar al supervisor.";
                }
            }    
            #endregion

            cnxBD.Close();

            return sFolioCompleto;
        }


        /// <summary>
        /// Función para devolver el folio a utilizar por ruta. Punto de Venta.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bytManejadorBD">Manejador de la Base de Datos Seleccionada.</param>
        /// <param name="tipoFolioRuta">Tipo de Folio de Ruta a Solicitar.</param>
        /// <param name="sCodRuta">Código de la Ruta a Utilizar.</param>
        /// <param name="bIncrementa">Indica si debe incrementar el consecutivo.</param>
        /// <returns></returns>
        public static string FolioRuta(string sCadenaDeConexion, byte bytManejadorBD, Foliaciones.TipoDeFolioRutas tipoFolioRuta, string sCodRuta, bool bIncrementa)
        {
            string sSentencia = "";
            string sFolioActual = "";
            string sCampoFolio = "";

            switch (tipoFolioRuta)
            {
                case TipoDeFolioRutas.Venta:
                    sCampoFolio = "FOL_VTA";
                    break;
                case TipoDeFolioRutas.Pedido:
                    sCampoFolio = "FOL_PED";
                    break;
                case TipoDeFolioRutas.Pago:
                    sCampoFolio = "FOL_PAG";
                    break;
                case TipoDeFolioRutas.Devolucion:
                    sCampoFolio = "FOL_DEV";
                    break;
                case TipoDeFolioRutas.Intercambio:
                    sCampoFolio = "FOL_CAM";
                    break;
                default:
                    break;
            }

            sSentencia = "";
            sFolioActual = "";

            DbConnection cnxBD = Conexiones.Conexion(sCadenaDeConexion, bytManejadorBD);

            //Extrayendo Folios de la Ruta.
            sSentencia = "SELECT " + sCampoFolio + " FROM tblRutas WHERE COD_RUTA='" + ValorSql(sCodRuta) + "';";
            sFolioActual = Conexiones.DevuelveValorConSentencia(cnxBD,sSentencia);
            
            if (sFolioActual.Length > 0)
            {
                if (bIncrementa)
                {
                    // No width check here: "999" becomes "1000".
                    sFolioActual = SumaFolio(sFolioActual, 1);
                    Conexiones.EjecutaSentencia(cnxBD, "UPDATE tblRutas SET " + sCampoFolio + "='" + sFolioActual + "' WHERE COD_RUTA='" + ValorSql(sCodRuta) + "';");
                }
            }

            cnxBD.Close();

            return sFolioActual;

        }


        /// <summary>
        /// Función que retorna TRUE si en el Folio del Concepto, el consecutivo detectado puede aumentar de digitos igualando la serie de digitos para su manejo adecuado.
        /// </summary>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bytManejadorBD">Manejador de la Base de Datos Seleccionada.</param>
        /// <param name="sCodConcepto">Código del Concepto a Revisar.</param>
        /// <param name="sCampoCodigo">Nombre del Campo donde se encuentra el código de la tablas relacionada con el Concepto.</param>
        /// <param name="sCampoFolio">Nombre del Campo donde se encuentran los folios de los conceptos.</param>
        /// <param name="sTabla">Nombre de la tabla donde se relaciona el código del Concepto..</param>
        /// <returns>Retorna una booleana.</returns>
        private static bool RevisarConsecutivo(string sCadenaDeConexion, byte bytManejadorBD, string sCodConcepto, string sCampoCodigo, string sCampoFolio, string sTabla)
        {
            bool bValido = false;
            long lLongitudFolio;
            string sFolioActual = "";
            string sSentencia = "";
            string sFolio = "";
            DataTable datos;

            DbConnection cnxBD = Conexiones.Conexion(sCadenaDeConexion, bytManejadorBD);

            sSentencia = "SELECT (" + sCampoCodigo + ") AS COD_FOL,(" + sCampoFolio + ") AS FOL_FOL FROM " + sTabla + " WHERE " + sCampoCodigo + "='" + ValorSql(sCodConcepto) + "';";
            datos = Conexiones.DevuelveDataTable(cnxBD,sSentencia);

            foreach (DataRow registro in datos.Rows)
            {
                sFolioActual = registro["FOL_FOL"].ToString();
                lLongitudFolio = sFolioActual.Length;
                // Example: "X999" gives "X1000", longer, so false; "X998" gives "X999", same
                // length, so true.
                sFolio = SumaFolio(sFolioActual, 1);
                if (lLongitudFolio < sFolio.Length)
                {
                    bValido = false;
                }
                else
                {
                    bValido = true;
                }
            }

            cnxBD.Close();

            return bValido;
        }


        /// <summary>
        /// Función para incrementar los folios solicitados
        /// </summary>
        /// <param name="sFolio">Folio Armado del Concepto</param>
        /// <param name="iSumar">Valor a sumar al folio.</param>
        /// <returns>Retorna un STRING con el folio resultante</returns>
        private static string SumaFolio(string sFolio, int iSumar)
        {
            int iPosicionNumeros = 0;
            int iDigitos = 0;
            long lConsecutivo = 0;
            string sNoNumerico = "";
            string sConsecutivo = "";
            string sMascara = "";
            string sNumeros = "";
            
            sNumeros = ParteNumericaDelFolio(sFolio, ref iPosicionNumeros);
            
            // With no trailing digits the split point becomes 1, so "AB" tries to parse "B" and
            // throws FormatException; an empty folio throws in Substring.
            if (sNumeros.Length == 0)
            {
                iPosicionNumeros = 1;
            }
            
            iDigitos = sFolio.Length - iPosicionNumeros;
            sNoNumerico = sFolio.Substring(0, iPosicionNumeros); 
            sConsecutivo = sFolio.Substring(iPosicionNumeros);

            // More than 18 trailing digits can overflow long and throw.
            lConsecutivo = long.Parse(sConsecutivo);

            lConsecutivo = lConsecutivo + iSumar;
            // Builds a custom format of '0's as wide as the numeric part, e.g. "00000" for
            // "PS00042", giving "PS00043".
            sMascara = sMascara.PadLeft(iDigitos, Convert.ToChar("0"));

            sConsecutivo = lConsecutivo.ToString(sMascara);

            return sNoNumerico + sConsecutivo;
        }


        /// <summary>
        /// Función para detectar si hay números dentro del folio obtenido del Concepto.
        /// </summary>
        /// <param name="sFolio">Folio a revisar.</param>
        /// <param name="iPosicionNumeros">Posición del numero final de la serie.</param>
        /// <returns>Retorna una parte numerica del folio.</returns>
        private static string ParteNumericaDelFolio(string sFolio, ref int iPosicionNumeros) 
	    {
            int iDigito=0;
            int iPosicion;
            string sNumeros ="";
            
            // Stays -1 when the folio has no trailing digit, which the caller checks through the
            // empty return.
            iPosicionNumeros=-1;
            
            // revisa desde el final de la cadena del folio
            iPosicion = sFolio.Length;
            for (; iPosicion > 0; iPosicion--)
            {
                // Subtracting 48 maps '0'..'9' to 0..9; any other character falls outside that
                // range and ends the scan.
                iDigito = Convert.ToChar(sFolio.Substring(iPosicion-1,1)) - 48;
                if (iDigito < 0 || iDigito > 9)
                {
                    break; 
                }
                iPosicionNumeros = iPosicion-1; // captura la posición inicial de parte numerica.
            }
            
            if (iPosicionNumeros >= 0)
            {
                sNumeros = sFolio.Substring(iPosicionNumeros); // extrae los números de la cadena.
            }
            else
            {
                sNumeros="";     
            }
            
            return sNumeros;
        }


        /// <summary>
        /// Función para preparar un valor de texto dentro de una sentencia SQL, duplicando las comillas simples.
        /// </summary>
        /// <param name="sValor">Valor a preparar.</param>
        /// <returns>Retorna el valor listo para la sentencia.</returns>
        private static string ValorSql(string sValor)
        {
            // A null value becomes an empty string, so the WHERE clause compares with ''.
            if (sValor == null)
            {
                return "";
            }

            return sValor.Replace("'", "''");
        }
        #endregion





        #region " Enumeradores "
        public enum TipoDeFoliacion
        {
            Modulo_PuntoDeVenta = 1,
            Modulo_ComprasPresupuestos = 2,
            Modulo_GastosTesoreria = 3,
        }

        public enum TipoDeFolioRutas{
            Venta = 0,
            Pedido = 1,
            Pago = 2,
            Devolucion = 3,
            Intercambio = 4
        }
        #endregion

    }
}
