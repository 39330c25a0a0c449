using PS_Foliaciones;

namespace PS_Folios
{
    /// <summary>
    /// Folios de los conceptos del Punto de Venta. Los entrega PS_Foliaciones.Foliaciones, que
    /// detecta el motor de la base de datos por la cadena de conexión.
    /// </summary>
    public class clsFolios
    {
        /// <summary>
        /// Función para devolver el folio del concepto (tblConceptos o tblEmpresa).
        /// </summary>
        /// <param name="bIncrementa">Indica si debe incrementar el consecutivo.</param>
        /// <param name="sConcepto">Código del Concepto a Foliar.</param>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="iCodEmpresa">Código de la Empresa utilizada en el folio.</param>
        /// <param name="bFacturaPorEmpresa">Indica si debe foliar las facturas por Empresa.</param>
        /// <returns>Retorna el Folio Armado del Concepto, o vacío si no hay folio.</returns>
        public string GeneraFolio(bool bIncrementa, string sConcepto, string sCadenaDeConexion, int iCodEmpresa, bool bFacturaPorEmpresa)
        {
            string sMensajeError = "";

            return Foliaciones.DevuelveFolioConcepto(sCadenaDeConexion, 0, Foliaciones.TipoDeFoliacion.Modulo_PuntoDeVenta, sConcepto, bIncrementa, iCodEmpresa, bFacturaPorEmpresa, ref sMensajeError);
        }


        /// <summary>
        /// Función para devolver el folio general del tipo de concepto (tblTipoConcepto).
        /// </summary>
        /// <param name="bIncrementa">Indica si debe incrementar el consecutivo.</param>
        /// <param name="sConceptoGeneral">Código del Tipo de Concepto.</param>
        /// <param name="sCadenaDeConexion">Cadena de Conexión de la base de datos.</param>
        /// <returns>Retorna el Folio General Armado, o vacío si no hay folio.</returns>
        public string RegresaFolioGrl(bool bIncrementa, string sConceptoGeneral, string sCadenaDeConexion)
        {
            string sMensajeError = "";

            return Foliaciones.DevuelveFolioGeneral(sCadenaDeConexion, 0, Foliaciones.TipoDeFoliacion.Modulo_PuntoDeVenta, sConceptoGeneral, bIncrementa, ref sMensajeError);
        }
    }
}
