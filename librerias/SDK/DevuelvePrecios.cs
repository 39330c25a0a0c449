using System;
using System.Data;
using System.Data.Common;
using PS_Conexiones;

namespace PacificSoftDLL
{
    /// <summary>
    /// Motor de precios: tasa un artículo en una unidad para un cliente y una lista de precios, con
    /// sus impuestos, y deja el resultado para leerlo con las funciones sin argumentos.
    /// Tablas: tblCatArticulos, tblUndCosPreArt, tblPrecios, tblMonedas, tblImpuestos, tblCatClientes.
    /// </summary>
    public static class DevuelvePrecios
    {
        private static decimal cPrecioSinImpuestos = 0;
        private static decimal cPrecioConImpuestos = 0;
        private static decimal cImpuestoEnImporte = 0;
        private static decimal cPorcentajeImpuesto1 = 0;
        private static decimal cPorcentajeImpuesto2 = 0;
        private static bool bImpuesto1Gravable = false;
        private static string sDescripcion1Articulo = "";

        /// <summary>
        /// Costo promedio de la unidad leída por el último LeeArticulo (tblUndCosPreArt.COS_PRO).
        /// </summary>
        internal static decimal cCostoUnidad = 0;


        /// <summary>
        /// Función para tasar el artículo: precio de la lista (o de la lista 1 si la del cliente no
        /// lo tiene) por el tipo de cambio de su moneda, menos el descuento del cliente, más el
        /// impuesto en importe de la unidad; sobre ese precio sin el importe van los impuestos 1 y 2
        /// (el 2 también sobre el 1 cuando el impuesto 1 es gravable).
        /// </summary>
        /// <param name="sCodCliente">Cliente (tblCatClientes.POR_DES es su descuento).</param>
        /// <param name="sCodArticulo">Clave del artículo.</param>
        /// <param name="cCantidad">Cantidad del renglón; el precio de la lista no depende de ella.</param>
        /// <param name="sCodUnidad">Unidad del artículo.</param>
        /// <param name="iLista">Lista de precios del cliente.</param>
        /// <param name="objSDK">Objeto del SDK, iniciado con EvalInicia.</param>
        /// <param name="sCadenaConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bytManejadorBD">Manejador de la base de datos.</param>
        /// <param name="arrPartidas">Renglones de la venta; ninguna tabla define precios por partidas, así que no cambian el precio.</param>
        /// <param name="bMoneda">Indicador de moneda del que llama; no se cambia.</param>
        /// <returns>0 si tasó; 1 si el SDK no está iniciado; 2 si el artículo no tiene esa unidad; 3 si no tiene precio.</returns>
        public static int DevuelvePrecio(ref string sCodCliente, string sCodArticulo, decimal cCantidad, string sCodUnidad, int iLista, ref PacificSoft objSDK, ref string sCadenaConexion, byte bytManejadorBD, Array arrPartidas, ref bool bMoneda)
        {
            if (!objSDK.Iniciado)
            {
                return 1;
            }
            DbConnection cnxBD = Conexiones.Conexion(sCadenaConexion, bytManejadorBD);
            try
            {
                if (!LeeArticulo(cnxBD, sCodArticulo, sCodUnidad))
                {
                    return 2;
                }
                string sSentencia = "SELECT tblPrecios.PRE_ART * COALESCE(tblMonedas.TIP_CAM, 1) FROM (tblPrecios INNER JOIN tblCatArticulos ON tblPrecios.COD1_ART=tblCatArticulos.COD1_ART) LEFT JOIN tblMonedas ON tblCatArticulos.COD_MON=tblMonedas.COD_MON WHERE tblPrecios.COD_LISTA=? AND tblPrecios.COD1_ART=? AND tblPrecios.COD_UND=?";
                DataTable dtbPrecio = DevuelveTabla(cnxBD, sSentencia, iLista, sCodArticulo, sCodUnidad);
                if (dtbPrecio.Rows.Count == 0)
                {
                    dtbPrecio = DevuelveTabla(cnxBD, sSentencia, 1, sCodArticulo, sCodUnidad);
                }
                if (dtbPrecio.Rows.Count == 0)
                {
                    return 3;
                }
                decimal cPrecio = Decimal(dtbPrecio.Rows[0][0]);
                DataTable dtbCliente = DevuelveTabla(cnxBD, "SELECT POR_DES FROM tblCatClientes WHERE COD_CLI=?", sCodCliente);
                if (dtbCliente.Rows.Count > 0)
                {
                    cPrecio = cPrecio - (cPrecio * Decimal(dtbCliente.Rows[0][0]) / 100);
                }
                AsignaPrecio(Math.Round(cPrecio, 4) + cImpuestoEnImporte);
                return 0;
            }
            finally
            {
                cnxBD.Close();
            }
        }


        public static decimal PrecioConImpuestos()
        {
            return cPrecioConImpuestos;
        }

        public static decimal PrecioSinImpuestos()
        {
            return cPrecioSinImpuestos;
        }

        /// <summary>
        /// Impuesto por unidad en importe fijo (tblUndCosPreArt.IMPTO_IMP), incluido en el precio sin impuestos.
        /// </summary>
        public static decimal ImpuestoEnImporte()
        {
            return cImpuestoEnImporte;
        }

        public static decimal PorcentajeImpuesto1()
        {
            return cPorcentajeImpuesto1;
        }

        public static decimal PorcentajeImpuesto2()
        {
            return cPorcentajeImpuesto2;
        }

        /// <summary>
        /// Indica si el impuesto 2 se cobra también sobre el impuesto 1 (tblImpuestos.GRAVABLE del impuesto 1).
        /// </summary>
        public static bool Impuesto1Gravable()
        {
            return bImpuesto1Gravable;
        }

        public static string Descripcion1Articulo()
        {
            return sDescripcion1Articulo;
        }


        /// <summary>
        /// Lee la descripción, los impuestos del artículo y el impuesto en importe y el costo de la
        /// unidad. Retorna falso si el artículo no tiene esa unidad.
        /// </summary>
        internal static bool LeeArticulo(DbConnection cnxBD, string sCodArticulo, string sCodUnidad)
        {
            DataTable dtbArticulo = DevuelveTabla(cnxBD, "SELECT tblCatArticulos.DES1_ART, tblUndCosPreArt.IMPTO_IMP, tblUndCosPreArt.COS_PRO, Impuesto1.POR_IMP AS POR_IMP1, Impuesto1.GRAVABLE, Impuesto2.POR_IMP AS POR_IMP2 "
                + "FROM ((tblCatArticulos INNER JOIN tblUndCosPreArt ON tblCatArticulos.COD1_ART=tblUndCosPreArt.COD1_ART) "
                + "LEFT JOIN tblImpuestos Impuesto1 ON tblCatArticulos.COD_IMP=Impuesto1.COD_IMP) LEFT JOIN tblImpuestos Impuesto2 ON tblCatArticulos.IMP2_ART=Impuesto2.COD_IMP "
                + "WHERE tblCatArticulos.COD1_ART=? AND tblUndCosPreArt.COD_UND=?", sCodArticulo, sCodUnidad);
            if (dtbArticulo.Rows.Count == 0)
            {
                return false;
            }
            DataRow drwArticulo = dtbArticulo.Rows[0];
            sDescripcion1Articulo = drwArticulo[0].ToString();
            cImpuestoEnImporte = Decimal(drwArticulo[1]);
            cCostoUnidad = Decimal(drwArticulo[2]);
            cPorcentajeImpuesto1 = Decimal(drwArticulo[3]);
            bImpuesto1Gravable = Decimal(drwArticulo[4]) != 0;
            cPorcentajeImpuesto2 = Decimal(drwArticulo[5]);
            return true;
        }


        /// <summary>
        /// Deja el precio sin impuestos dado y el precio con los impuestos del artículo leído, cada
        /// impuesto redondeado a cuatro decimales sobre el precio menos el impuesto en importe.
        /// </summary>
        internal static void AsignaPrecio(decimal cPrecioSinImpuestosNuevo)
        {
            decimal cBase = cPrecioSinImpuestosNuevo - cImpuestoEnImporte;
            decimal cImpuesto1 = Math.Round(cBase * cPorcentajeImpuesto1 / 100, 4);
            decimal cImpuesto2 = Math.Round((bImpuesto1Gravable ? cBase + cImpuesto1 : cBase) * cPorcentajeImpuesto2 / 100, 4);

            cPrecioSinImpuestos = cPrecioSinImpuestosNuevo;
            cPrecioConImpuestos = cPrecioSinImpuestosNuevo + cImpuesto1 + cImpuesto2;
        }


        /// <summary>
        /// Precio sin impuestos que corresponde a un precio con los impuestos del artículo leído.
        /// </summary>
        internal static decimal QuitaImpuestos(decimal cPrecioConImpuestosDado)
        {
            decimal cBase = cPrecioConImpuestosDado - cImpuestoEnImporte;

            if (bImpuesto1Gravable)
            {
                cBase = cBase / (1 + cPorcentajeImpuesto2 / 100) / (1 + cPorcentajeImpuesto1 / 100);
            }
            else
            {
                cBase = cBase / (1 + (cPorcentajeImpuesto1 + cPorcentajeImpuesto2) / 100);
            }
            return Math.Round(cBase, 4) + cImpuestoEnImporte;
        }


        /// <summary>
        /// Devuelve los renglones de la sentencia con sus valores como parámetros (?).
        /// </summary>
        internal static DataTable DevuelveTabla(DbConnection cnxBD, string sSentencia, params object[] arrValores)
        {
            DbCommand cmdConsulta = Conexiones.DevuelveComando(cnxBD, sSentencia, arrValores);
            DataTable dtbDatos = new DataTable();
            using (DbDataReader rdrDatos = cmdConsulta.ExecuteReader())
            {
                for (int i = 0; i < rdrDatos.FieldCount; i++)
                {
                    dtbDatos.Columns.Add(rdrDatos.GetName(i), typeof(object));
                }
                while (rdrDatos.Read())
                {
                    object[] arrRenglon = new object[rdrDatos.FieldCount];
                    rdrDatos.GetValues(arrRenglon);
                    dtbDatos.Rows.Add(arrRenglon);
                }
            }
            cmdConsulta.Dispose();
            return dtbDatos;
        }


        private static decimal Decimal(object valor)
        {
            return valor == DBNull.Value ? 0 : Convert.ToDecimal(valor);
        }
    }
}
