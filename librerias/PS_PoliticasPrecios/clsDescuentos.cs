using System.Data.Common;
using System.Windows.Forms;
using PS_Conexiones;
using PacificSoftDLL;

namespace PS_PoliticasPrecios
{
    /// <summary>
    /// Permisos de descuento de los usuarios (tblUsuarios.PER_DES).
    /// </summary>
    public class clsDescuentos
    {
        /// <summary>
        /// Función para saber si el usuario puede hacer descuentos; si no, lo avisa.
        /// </summary>
        /// <param name="sCadenaConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="sUsuario">Usuario que hace el descuento.</param>
        /// <returns>Verdadero si tblUsuarios.PER_DES del usuario es 1.</returns>
        public bool PermitirDescuento(string sCadenaConexion, ref string sUsuario)
        {
            DbConnection cnxBD = Conexiones.Conexion(sCadenaConexion);
            bool bPermitido = DevuelvePrecios.DevuelveTabla(cnxBD, "SELECT COD_USU FROM tblUsuarios WHERE COD_USU=? AND PER_DES=1", sUsuario).Rows.Count > 0;

            cnxBD.Close();
            if (!bPermitido)
            {
                MessageBox.Show("El usuario " + sUsuario + " no tiene permiso para hacer descuentos.", "Descuentos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return bPermitido;
        }
    }


    /// <summary>
    /// Artículo de las políticas de precios.
    /// </summary>
    public class clsArticulo
    {
    }
}
