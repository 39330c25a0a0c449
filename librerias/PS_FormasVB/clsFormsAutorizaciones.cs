using System.Data.Common;
using System.Windows.Forms;
using PS_Conexiones;
using PacificSoftDLL;

namespace PS_FormasVB
{
    /// <summary>
    /// Proyectos que piden autorizaciones.
    /// </summary>
    public enum PSProyectos
    {
        PS_PacificRetailSW
    }

    /// <summary>
    /// Opciones que un supervisor autoriza, cada una con su columna de permiso en tblUsuarios.
    /// </summary>
    public enum PSOpcionesDeAutorizacion
    {
        PV_CambiarPreciosVenta
    }


    /// <summary>
    /// Autorización de un supervisor: pide usuario y contraseña (tblUsuarios.CLA_USU) de un
    /// usuario que tenga el permiso de la opción.
    /// </summary>
    public class clsFormsAutorizaciones
    {
        private static readonly string[] arrColumnasPermiso = { "CAM_PRE" };

        private bool bAutorizacionExitosa = false;
        private string sUsuarioAutoriza = "";

        public bool AutorizacionExitosa
        {
            get { return bAutorizacionExitosa; }
        }

        public string UsuarioAutoriza
        {
            get { return sUsuarioAutoriza; }
        }


        /// <summary>
        /// Función para pedir la contraseña del supervisor hasta que sea correcta o se cancele.
        /// </summary>
        /// <param name="sCadenaConexion">Cadena de Conexión de la base de datos.</param>
        /// <param name="bSoloClave">No usado por este programa.</param>
        /// <param name="proyecto">Proyecto que pide la autorización.</param>
        /// <param name="opcion">Opción a autorizar.</param>
        public void MostrarPasswordAutorizacion(string sCadenaConexion, bool bSoloClave, PSProyectos proyecto, PSOpcionesDeAutorizacion opcion)
        {
            frmCaptura frmClave = new frmCaptura("Autorización", "Usuario", "Contraseña");

            frmClave.arrCampos[1].PasswordChar = '*';
            frmClave.Valida = delegate
            {
                DbConnection cnxBD = Conexiones.Conexion(sCadenaConexion);
                bool bCorrecta = DevuelvePrecios.DevuelveTabla(cnxBD, "SELECT COD_USU FROM tblUsuarios WHERE COD_USU=? AND CLA_USU=? AND " + arrColumnasPermiso[(int)opcion] + "=1",
                    frmClave.arrCampos[0].Text, frmClave.arrCampos[1].Text).Rows.Count > 0;

                cnxBD.Close();
                if (!bCorrecta)
                {
                    MessageBox.Show("Usuario o contraseña incorrectos, o el usuario no puede autorizar.", "Autorización", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    frmClave.arrCampos[1].Text = "";
                }
                return bCorrecta;
            };
            bAutorizacionExitosa = frmClave.ShowDialog() == DialogResult.OK;
            sUsuarioAutoriza = bAutorizacionExitosa ? frmClave.arrCampos[0].Text : "";
            frmClave.Dispose();
        }
    }
}
