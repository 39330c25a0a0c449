using System;

namespace PS_ValidacionesCFDI
{
    // Pendiente (F10, siguiente entrega): solo las firmas que compilan la factura de servicios.
    public class PSValidacionesCFDI
    {
        public enum Listas { CATUsoCFDI }

        public void AsignarConexiones(string sCadenaConexionBD, string sCadenaConexionSegunda) { throw new NotImplementedException(); }

        public bool ValidaTotalCFDI(byte bytTipoFactura, double dTotal, ref double dLimite, out string sMensajeError) { throw new NotImplementedException(); }

        public bool RegresaTablasCFDI(ref string[,] arrTabla, Listas lista) { throw new NotImplementedException(); }
    }
}
