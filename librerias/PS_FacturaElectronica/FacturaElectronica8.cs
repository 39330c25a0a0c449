using System;

namespace PS_FacturaElectronica
{
    // Pendiente (F10, siguiente entrega): solo las firmas que compilan la factura de servicios.
    public class FacturaElectronica8
    {
        public string strErrorMessage;

        public void AsignarConexiones(string sCadenaConexionBD, string sCadenaConexionSegunda) { throw new NotImplementedException(); }

        public bool GeneraFactura(string sVersion, string sFolio, int iTipoDocumento, string sCorreo, bool bImprime, bool bVistaPrevia, int iCopias, string sFormaPago, string sNumCtaPago, bool bGlobal, bool bSustitucion, bool bEnviaCorreo) { throw new NotImplementedException(); }

        public bool GeneraINE(string sVersion, string sFolio, string sCorreo, bool bImprime, bool bVistaPrevia, string sTipoProceso, string sTipoComite, int iIdContabilidad, string sClaveEntidad, string sAmbito, bool bSustitucion, bool bEnviaCorreo) { throw new NotImplementedException(); }
    }
}
