using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Xml.Linq;
using PAC;
using PS_Conexiones;

namespace PS_FacturaElectronica
{
    /// <summary>
    /// Factura electrónica (CFDI 3.3) de una factura ya grabada: arma el XML desde la base de
    /// datos, lo manda timbrar al PAC, guarda el XML timbrado y lo envía por correo.
    /// </summary>
    public class FacturaElectronica8
    {
        private static readonly XNamespace cfdi = "http://www.sat.gob.mx/cfd/3";
        private static readonly XNamespace ine = "http://www.sat.gob.mx/ine";

        /// <summary>
        /// Carpeta de los XML timbrados (RutaXMLTimbrados del App.config).
        /// </summary>
        public static string sRutaXML = "";
        /// <summary>
        /// Carpeta de recogida de los correos (RutaCorreo del App.config).
        /// </summary>
        public static string sRutaCorreo = "";
        /// <summary>
        /// Motivo del último rechazo; vacío cuando la factura no se pudo armar.
        /// </summary>
        public string strErrorMessage;
        private string sCadenaDeConexion = "";

        /// <summary>
        /// Guarda la cadena de conexión de la base de datos de las facturas.
        /// </summary>
        /// <param name="sCadenaConexionBD">Cadena de Conexión de la base de datos.</param>
        /// <param name="sCadenaConexionSegunda">Segunda cadena de conexión (no se usa aquí).</param>
        public void AsignarConexiones(string sCadenaConexionBD, string sCadenaConexionSegunda)
        {
            sCadenaDeConexion = sCadenaConexionBD;
        }

        /// <summary>
        /// Genera, timbra, guarda y envía el CFDI de la factura.
        /// </summary>
        /// <param name="sVersion">Versión de la factura electrónica.</param>
        /// <param name="sFolio">Folio de la factura grabada (tblFacturasEnc).</param>
        /// <param name="iTipoDocumento">Tipo de documento (1 factura).</param>
        /// <param name="sCorreo">Correo del cliente.</param>
        /// <param name="bImprime">Imprime la representación impresa (no se usa aquí).</param>
        /// <param name="bVistaPrevia">Muestra la representación impresa (no se usa aquí).</param>
        /// <param name="iCopias">Copias impresas (no se usa aquí).</param>
        /// <param name="sFormaPago">Forma de pago; el CFDI toma su clave SAT del encabezado.</param>
        /// <param name="sNumCtaPago">Cuenta del pago; el CFDI la toma del encabezado.</param>
        /// <param name="bGlobal">Factura global (no se usa aquí).</param>
        /// <param name="bSustitucion">Sustituye a otra factura (no se usa aquí).</param>
        /// <param name="bEnviaCorreo">Envía el XML timbrado al correo del cliente.</param>
        /// <returns>True si quedó timbrada; si no, strErrorMessage dice el motivo.</returns>
        public bool GeneraFactura(string sVersion, string sFolio, int iTipoDocumento, string sCorreo, bool bImprime, bool bVistaPrevia, int iCopias, string sFormaPago, string sNumCtaPago, bool bGlobal, bool bSustitucion, bool bEnviaCorreo)
        {
            return Genera(sFolio, sCorreo, bEnviaCorreo, null);
        }

        /// <summary>
        /// Como GeneraFactura, con el complemento INE.
        /// </summary>
        /// <param name="sVersion">Versión de la factura electrónica.</param>
        /// <param name="sFolio">Folio de la factura grabada.</param>
        /// <param name="sCorreo">Correo del cliente.</param>
        /// <param name="bImprime">Imprime la representación impresa (no se usa aquí).</param>
        /// <param name="bVistaPrevia">Muestra la representación impresa (no se usa aquí).</param>
        /// <param name="sTipoProceso">Ordinario, Precampaña o Campaña.</param>
        /// <param name="sTipoComite">Tipo de comité (vacío: no va).</param>
        /// <param name="iIdContabilidad">Id de contabilidad (0: no va).</param>
        /// <param name="sClaveEntidad">Clave de la entidad (vacía: no va).</param>
        /// <param name="sAmbito">Local o Federal (vacío: no va).</param>
        /// <param name="bSustitucion">Sustituye a otra factura (no se usa aquí).</param>
        /// <param name="bEnviaCorreo">Envía el XML timbrado al correo del cliente.</param>
        /// <returns>True si quedó timbrada; si no, strErrorMessage dice el motivo.</returns>
        public bool GeneraINE(string sVersion, string sFolio, string sCorreo, bool bImprime, bool bVistaPrevia, string sTipoProceso, string sTipoComite, int iIdContabilidad, string sClaveEntidad, string sAmbito, bool bSustitucion, bool bEnviaCorreo)
        {
            XElement xmlINE = new XElement(ine + "INE", new XAttribute(XNamespace.Xmlns + "ine", ine),
                new XAttribute("Version", "1.1"), new XAttribute("TipoProceso", sTipoProceso),
                sTipoComite.Length > 0 ? new XAttribute("TipoComite", sTipoComite) : null,
                iIdContabilidad > 0 ? new XAttribute("IdContabilidad", iIdContabilidad) : null,
                sClaveEntidad.Length > 0 ? new XElement(ine + "Entidad", new XAttribute("ClaveEntidad", sClaveEntidad),
                    sAmbito.Length > 0 ? new XAttribute("Ambito", sAmbito) : null) : null);
            return Genera(sFolio, sCorreo, bEnviaCorreo, xmlINE);
        }

        private bool Genera(string sFolio, string sCorreo, bool bEnviaCorreo, XElement xmlComplemento)
        {
            string sMensaje;
            strErrorMessage = "";

            DataTable dtbEncabezado = Consulta("SELECT e.COD_CON, e.FEC_FAC, e.HORA_FAC, e.SUB_DOC, e.TOT_DOC, e.SAT_MPAGO, e.CREDITO, e.USO_CFDI, e.CONF_CFDI, " +
                "m.NOM_EMP, m.RFC1_EMP, m.REG_EMP, m.CP_EMP, m.MAIL_EMP, c.NOM_CLI, c.RFC_CLI FROM tblFacturasEnc e " +
                "INNER JOIN tblEmpresa m ON m.COD_EMPRESA=e.COD_EMPRESA INNER JOIN tblCatClientes c ON c.COD_CLI=e.COD_CLI WHERE e.FOLIO_FAC=?", sFolio);
            // Sin factura, emisor o cliente no hay CFDI que armar: se devuelve sin mensaje.
            if (dtbEncabezado.Rows.Count == 0)
                return false;
            DataRow drwEncabezado = dtbEncabezado.Rows[0];

            Ejecuta("INSERT INTO tblFEPendientes (FOLIO) VALUES (?)", sFolio);
            string sXmlTimbrado = new ServicioTimbrado().TimbraCFDI(ArmaCFDI(sFolio, drwEncabezado, xmlComplemento).ToString(), out sMensaje);
            if (sXmlTimbrado == null)
            {
                strErrorMessage = sMensaje;
                return false;
            }

            Directory.CreateDirectory(sRutaXML);
            string sArchivoXML = Path.Combine(sRutaXML, sFolio + ".xml");
            XDocument.Parse(sXmlTimbrado).Save(sArchivoXML);
            Ejecuta("DELETE FROM tblFEPendientes WHERE FOLIO=?", sFolio);

            if (bEnviaCorreo && sCorreo.Length > 0)
            {
                try
                {
                    Directory.CreateDirectory(sRutaCorreo);
                    SmtpClient smtpCorreo = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = Path.GetFullPath(sRutaCorreo) };
                    MailMessage msgCorreo = new MailMessage(drwEncabezado["MAIL_EMP"].ToString(), sCorreo, "Factura " + sFolio,
                        "Le enviamos la factura electrónica " + sFolio + " de " + drwEncabezado["NOM_EMP"] + ".");
                    msgCorreo.Attachments.Add(new Attachment(sArchivoXML));
                    smtpCorreo.Send(msgCorreo);
                    msgCorreo.Dispose();
                }
                catch (Exception ex)
                {
                    strErrorMessage = "La factura quedó timbrada, pero no se pudo enviar el correo: " + ex.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Arma el comprobante con el emisor, el receptor, los conceptos de los renglones grabados
        /// con sus impuestos trasladados y las retenciones de la factura de servicios.
        /// </summary>
        private XDocument ArmaCFDI(string sFolio, DataRow drwEncabezado, XElement xmlComplemento)
        {
            DataTable dtbConceptos = Consulta("SELECT r.CVEART_CFDI, r.CAN_ART, r.UND_CFDI, d.DESC_ART, r.PCIO_VEN, r.IMP_SINDESC, " +
                "r.IMP1_ART, r.IMP1_REG, i1.CVE_CFDI AS CVE1, r.IMP2_ART, r.IMP2_REG, i2.CVE_CFDI AS CVE2 FROM tblFacturasRen r " +
                "LEFT JOIN tblFEDescripciones d ON d.FOLIO=r.FOLIO_FAC AND d.NUM_MOV=r.NUM_MOV " +
                "LEFT JOIN tblImpuestos i1 ON i1.COD_IMP=r.COD1_IMP LEFT JOIN tblImpuestos i2 ON i2.COD_IMP=r.COD2_IMP " +
                "WHERE r.FOLIO_FAC=? ORDER BY r.NUM_MOV", sFolio);
            DataTable dtbServicio = Consulta("SELECT IMP_RETIVA, IMP_RETISR FROM tblFacturasServ WHERE FOLIO_FAC=?", sFolio);

            XElement xmlConceptos = new XElement(cfdi + "Conceptos");
            XElement[] arrTraslados = new XElement[0];
            foreach (DataRow drwConcepto in dtbConceptos.Rows)
            {
                XElement[] arrTrasladosConcepto = new[] { "1", "2" }
                    .Where(n => drwConcepto["CVE" + n].ToString().Length > 0)
                    .Select(n => new XElement(cfdi + "Traslado", new XAttribute("Base", Importe(drwConcepto["IMP_SINDESC"])),
                        new XAttribute("Impuesto", drwConcepto["CVE" + n]), new XAttribute("TipoFactor", "Tasa"),
                        new XAttribute("TasaOCuota", (Convert.ToDecimal(drwConcepto["IMP" + n + "_ART"]) / 100).ToString("0.000000", CultureInfo.InvariantCulture)),
                        new XAttribute("Importe", Importe(drwConcepto["IMP" + n + "_REG"])))).ToArray();
                arrTraslados = arrTraslados.Concat(arrTrasladosConcepto).ToArray();
                xmlConceptos.Add(new XElement(cfdi + "Concepto", new XAttribute("ClaveProdServ", drwConcepto["CVEART_CFDI"]),
                    new XAttribute("Cantidad", Importe(drwConcepto["CAN_ART"])), new XAttribute("ClaveUnidad", drwConcepto["UND_CFDI"]),
                    new XAttribute("Descripcion", drwConcepto["DESC_ART"]), new XAttribute("ValorUnitario", Importe(drwConcepto["PCIO_VEN"])),
                    new XAttribute("Importe", Importe(drwConcepto["IMP_SINDESC"])),
                    arrTrasladosConcepto.Length > 0 ? new XElement(cfdi + "Impuestos", new XElement(cfdi + "Traslados", arrTrasladosConcepto)) : null));
            }

            // Retenciones de la factura de servicios: IVA (002) e ISR (001).
            XElement[] arrRetenciones = dtbServicio.Rows.Count == 0 ? new XElement[0] : new[] { "002", "001" }
                .Select(c => new { sClave = c, dImporte = Convert.ToDecimal(dtbServicio.Rows[0][c == "002" ? "IMP_RETIVA" : "IMP_RETISR"]) })
                .Where(r => r.dImporte > 0)
                .Select(r => new XElement(cfdi + "Retencion", new XAttribute("Impuesto", r.sClave), new XAttribute("Importe", Importe(r.dImporte)))).ToArray();
            XElement[] arrTrasladosTotales = arrTraslados
                .GroupBy(t => (string)t.Attribute("Impuesto") + "|" + (string)t.Attribute("TasaOCuota"))
                .Select(g => new XElement(cfdi + "Traslado", new XAttribute("Impuesto", g.Key.Split('|')[0]), new XAttribute("TipoFactor", "Tasa"),
                    new XAttribute("TasaOCuota", g.Key.Split('|')[1]), new XAttribute("Importe", Importe(g.Sum(t => (decimal)t.Attribute("Importe")))))).ToArray();

            DateTime dtFecha = Convert.ToDateTime(drwEncabezado["FEC_FAC"]).Date.Add(TimeSpan.Parse(drwEncabezado["HORA_FAC"].ToString()));
            return new XDocument(new XElement(cfdi + "Comprobante", new XAttribute(XNamespace.Xmlns + "cfdi", cfdi),
                new XAttribute("Version", "3.3"), new XAttribute("Serie", drwEncabezado["COD_CON"]), new XAttribute("Folio", sFolio),
                new XAttribute("Fecha", dtFecha.ToString("yyyy-MM-ddTHH:mm:ss")), new XAttribute("FormaPago", drwEncabezado["SAT_MPAGO"]),
                new XAttribute("SubTotal", Importe(drwEncabezado["SUB_DOC"])), new XAttribute("Moneda", "MXN"),
                new XAttribute("Total", Importe(drwEncabezado["TOT_DOC"])), new XAttribute("TipoDeComprobante", "I"),
                new XAttribute("MetodoPago", Convert.ToInt32(drwEncabezado["CREDITO"]) != 0 ? "PPD" : "PUE"),
                new XAttribute("LugarExpedicion", drwEncabezado["CP_EMP"]),
                drwEncabezado["CONF_CFDI"].ToString().Length > 0 ? new XAttribute("Confirmacion", drwEncabezado["CONF_CFDI"]) : null,
                new XElement(cfdi + "Emisor", new XAttribute("Rfc", drwEncabezado["RFC1_EMP"]), new XAttribute("Nombre", drwEncabezado["NOM_EMP"]),
                    new XAttribute("RegimenFiscal", drwEncabezado["REG_EMP"])),
                new XElement(cfdi + "Receptor", new XAttribute("Rfc", drwEncabezado["RFC_CLI"]), new XAttribute("Nombre", drwEncabezado["NOM_CLI"]),
                    new XAttribute("UsoCFDI", drwEncabezado["USO_CFDI"])),
                xmlConceptos,
                new XElement(cfdi + "Impuestos",
                    arrRetenciones.Length > 0 ? new XAttribute("TotalImpuestosRetenidos", Importe(arrRetenciones.Sum(r => (decimal)r.Attribute("Importe")))) : null,
                    new XAttribute("TotalImpuestosTrasladados", Importe(arrTrasladosTotales.Sum(t => (decimal)t.Attribute("Importe")))),
                    arrRetenciones.Length > 0 ? new XElement(cfdi + "Retenciones", arrRetenciones) : null,
                    arrTrasladosTotales.Length > 0 ? new XElement(cfdi + "Traslados", arrTrasladosTotales) : null),
                xmlComplemento == null ? null : new XElement(cfdi + "Complemento", xmlComplemento)));
        }

        private static string Importe(object objValor)
        {
            return Convert.ToDecimal(objValor).ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Abre la conexión y prepara la sentencia con sus valores como parámetros (?).
        /// </summary>
        private DbCommand Sentencia(string sSentencia, object[] arrValores)
        {
            return Conexiones.DevuelveComando(Conexiones.Conexion(sCadenaDeConexion, 0), sSentencia, arrValores);
        }

        private DataTable Consulta(string sSentencia, params object[] arrValores)
        {
            DataTable dtbDatos = new DataTable();
            using (DbCommand cmdConsulta = Sentencia(sSentencia, arrValores))
            using (cmdConsulta.Connection)
                dtbDatos.Load(cmdConsulta.ExecuteReader());
            return dtbDatos;
        }

        private void Ejecuta(string sSentencia, params object[] arrValores)
        {
            using (DbCommand cmdEjecuta = Sentencia(sSentencia, arrValores))
            using (cmdEjecuta.Connection)
                cmdEjecuta.ExecuteNonQuery();
        }
    }
}
