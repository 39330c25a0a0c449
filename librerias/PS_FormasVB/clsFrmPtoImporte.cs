using System.Windows.Forms;

namespace PS_FormasVB
{
    /// <summary>
    /// Captura de un importe del punto de venta: modo 3, el precio nuevo con impuestos; modo 4, el
    /// porcentaje de descuento.
    /// </summary>
    public class clsFrmPtoImporte
    {
        private decimal cImporteTotal = 0;
        private int iNumOpcion = 0;

        public decimal ImporteTotal
        {
            get { return cImporteTotal; }
        }

        /// <summary>
        /// Modo con el que se aceptó la captura; 0 si se canceló.
        /// </summary>
        public int NumOpcion
        {
            get { return iNumOpcion; }
        }


        /// <summary>
        /// Función para pedir el importe; acepta solo un número mayor o igual que cero.
        /// </summary>
        /// <param name="sCadenaConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="iModo">3 precio con impuestos, 4 porcentaje de descuento.</param>
        /// <param name="iImporteInicial">Importe que muestra al abrir.</param>
        /// <param name="bGuardarCambios">Queda verdadero si se aceptó.</param>
        /// <param name="sImportes">Queda con el texto capturado.</param>
        public void Show(string sCadenaConexion, short iModo, int iImporteInicial, ref bool bGuardarCambios, ref string sImportes)
        {
            frmCaptura frmImporte = new frmCaptura(iModo == 4 ? "Descuento" : "Cambio de precio", iModo == 4 ? "Descuento (%)" : "Precio con impuestos");

            frmImporte.arrCampos[0].Text = iImporteInicial.ToString();
            frmImporte.Valida = delegate
            {
                return decimal.TryParse(frmImporte.arrCampos[0].Text, out cImporteTotal) && cImporteTotal >= 0;
            };
            bGuardarCambios = frmImporte.ShowDialog() == DialogResult.OK;
            iNumOpcion = bGuardarCambios ? iModo : 0;
            cImporteTotal = bGuardarCambios ? cImporteTotal : 0;
            sImportes = frmImporte.arrCampos[0].Text;
            frmImporte.Dispose();
        }
    }
}
