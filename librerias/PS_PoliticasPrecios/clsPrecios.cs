using System;
using System.Data.Common;
using PS_Conexiones;
using PacificSoftDLL;

namespace PS_PoliticasPrecios
{
    /// <summary>
    /// Políticas de precios de un renglón: el precio que escribe el usuario y el descuento, con
    /// los impuestos y el costo de la unidad del artículo (los lee DevuelvePrecios).
    /// </summary>
    public class clsPrecios
    {
        private decimal cPrecioSinImpuesto = 0;
        private decimal cPrecioConImpuesto = 0;
        private decimal cCostoArticulo = 0;

        public decimal PrecioSinImpuesto
        {
            get { return cPrecioSinImpuesto; }
        }

        public decimal PrecioConImpuesto
        {
            get { return cPrecioConImpuesto; }
        }

        /// <summary>
        /// Costo promedio de la unidad (tblUndCosPreArt.COS_PRO).
        /// </summary>
        public decimal CostoArticulo
        {
            get { return cCostoArticulo; }
        }


        /// <summary>
        /// Función para poner el precio con impuestos que escribió el usuario y sacar de él el
        /// precio sin impuestos.
        /// </summary>
        /// <param name="sCadenaConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="sUsuario">Usuario que hace el cambio.</param>
        /// <param name="sCodArticulo">Clave del artículo.</param>
        /// <param name="sCodUnidad">Unidad del renglón.</param>
        /// <param name="cPrecio">Precio sin impuestos que tenía el renglón.</param>
        /// <param name="cExento">Importe exento del renglón.</param>
        /// <param name="cImporteTotal">Precio nuevo con impuestos.</param>
        /// <param name="bPermisoDescuento">Indica si el usuario ya tiene permiso de bajar el precio.</param>
        /// <param name="bValidaPrecio">Indica si se revisa el costo.</param>
        /// <returns>Falso si el artículo no tiene esa unidad o si el precio no es mayor que cero.</returns>
        public bool PrecioModificadoConImpuesto(ref string sCadenaConexion, ref string sUsuario, ref string sCodArticulo, ref string sCodUnidad, ref decimal cPrecio, ref decimal cExento, ref decimal cImporteTotal, ref bool bPermisoDescuento, ref bool bValidaPrecio)
        {
            if (cImporteTotal <= 0 || !LeeArticulo(sCadenaConexion, sCodArticulo, sCodUnidad))
            {
                return false;
            }
            cPrecioSinImpuesto = DevuelvePrecios.QuitaImpuestos(cImporteTotal);
            cPrecioConImpuesto = cImporteTotal;
            return true;
        }


        /// <summary>
        /// Función para aplicar un descuento en porcentaje al precio sin impuestos del renglón (sin
        /// tocar el impuesto en importe) y recalcular el precio con impuestos.
        /// </summary>
        /// <param name="sCadenaConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="sCodArticulo">Clave del artículo.</param>
        /// <param name="sCodUnidad">Unidad del renglón.</param>
        /// <param name="cPrecio">Precio sin impuestos del renglón.</param>
        /// <param name="cExento">Importe exento del renglón.</param>
        /// <param name="cImporteTotal">Porcentaje de descuento.</param>
        /// <param name="bValidaPrecio">Indica si se revisa el costo.</param>
        /// <returns>Falso si el artículo no tiene esa unidad.</returns>
        public bool PrecioDescuentoConImpuesto(ref string sCadenaConexion, ref string sCodArticulo, ref string sCodUnidad, ref decimal cPrecio, ref decimal cExento, ref decimal cImporteTotal, ref bool bValidaPrecio)
        {
            if (!LeeArticulo(sCadenaConexion, sCodArticulo, sCodUnidad))
            {
                return false;
            }
            decimal cImporte = DevuelvePrecios.ImpuestoEnImporte();

            DevuelvePrecios.AsignaPrecio(Math.Round((cPrecio - cImporte) * (1 - cImporteTotal / 100), 4) + cImporte);
            cPrecioSinImpuesto = DevuelvePrecios.PrecioSinImpuestos();
            cPrecioConImpuesto = DevuelvePrecios.PrecioConImpuestos();
            return true;
        }


        private bool LeeArticulo(string sCadenaConexion, string sCodArticulo, string sCodUnidad)
        {
            DbConnection cnxBD = Conexiones.Conexion(sCadenaConexion);
            bool bExiste = DevuelvePrecios.LeeArticulo(cnxBD, sCodArticulo, sCodUnidad);

            cnxBD.Close();
            cCostoArticulo = DevuelvePrecios.cCostoUnidad;
            return bExiste;
        }
    }
}
