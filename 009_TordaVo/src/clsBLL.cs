using System;
using System.Data;

namespace TordaVo
{
    /// <summary>
    /// Capa de negocio de los modificadores: entrega a clsDAL lo que pide la pantalla y convierte
    /// el tipo de modificador guardado (0 a 3) en el texto del combo de la pantalla y de regreso.
    /// </summary>
    public static class clsBLL
    {
        /// <summary>
        /// Textos del combo Modificador; el índice de cada uno es el TIPO_MOD que se guarda.
        /// </summary>
        private static readonly string[] arrTiposModificador = { "Ninguno", "Opcional", "Intercambiable", "Seleccionable" };

        public static DataTable ExecuteSearchQuery(string strSql)
        {
            return clsDAL.ExecuteSearchQuery(strSql);
        }

        public static DataTable GetPaqueteNombreYCosto(string strCodPaq)
        {
            return clsDAL.GetTblEncPaquetesDescripcionYCosto(strCodPaq);
        }

        /// <summary>
        /// Ingredientes de la receta con sus modificadores; la columna TIPO_MOD lleva el texto del
        /// combo ("Ninguno" para los ingredientes sin modificador).
        /// </summary>
        public static DataTable GetModificadoresParaEdicion(string strCodPaq)
        {
            DataTable dtblModificadores = clsDAL.GetTblModificadoresParaEdicion(strCodPaq);
            DataTable dtblEdicion = dtblModificadores.Clone();
            dtblEdicion.Columns[2].DataType = typeof(string);
            foreach (DataRow drwModificador in dtblModificadores.Rows)
            {
                dtblEdicion.ImportRow(drwModificador);
                dtblEdicion.Rows[dtblEdicion.Rows.Count - 1][2] = arrTiposModificador[Convert.ToInt32("0" + drwModificador[2].ToString())];
            }
            return dtblEdicion;
        }

        /// <summary>
        /// Guarda los modificadores de la receta; la columna TIPO_MOD llega con el texto del combo
        /// y se pasa a clsDAL como su número.
        /// </summary>
        public static bool SetModificadoresParaEdicion(string strCodPaq, DataTable dtblModificadores)
        {
            foreach (DataRow drwModificador in dtblModificadores.Rows)
            {
                drwModificador[1] = Array.IndexOf(arrTiposModificador, drwModificador[1].ToString()).ToString();
            }
            return clsDAL.SetTblModificadoresParaEdicion(strCodPaq, dtblModificadores);
        }

        public static DataTable GetIntercambiablesLista(string strCodPaq, string strCodArt)
        {
            return clsDAL.GetTblIntercambiablesLista(strCodPaq, strCodArt);
        }

        public static bool SetIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt, string strCosAdi, string strUnidad)
        {
            return clsDAL.SetTblIntercambiablesLista(strCodPaq, strCodArt, strCodInt, strCosAdi, strUnidad);
        }

        public static bool DelIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt)
        {
            return clsDAL.DelTblIntercambiablesLista(strCodPaq, strCodArt, strCodInt);
        }

        public static DataTable GetIngredienteParaAgregarLista(string strCodArt)
        {
            return clsDAL.GetTblCatArticulosParaAgregarLista(strCodArt);
        }
    }
}
