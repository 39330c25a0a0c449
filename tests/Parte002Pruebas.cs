/*
 * Opens a ServiceHost from the assembly aliased Sustituto at the address PSServiciosClient is
 * configured for. It then checks that each client operation reaches that host and gets back the
 * reply built from the operation's name and arguments, with the PDF bytes read as UTF-8 text and a
 * one-cell DataTable.
 */
extern alias Sustituto;

using System.Data;
using System.ServiceModel;
using System.Text;
using PS_Comunicacion.PS;
using Xunit;

namespace Pruebas
{
    public class Parte002Pruebas
    {
        [Fact]
        public void ElClienteLlevaCadaOperacionAlServicioYDevuelveSuRespuesta()
        {
            PSServiciosClient cliente = new PSServiciosClient();
            using (ServiceHost anfitrion = Sustituto::PSServicios.Servidor.Abre(cliente.Endpoint.Address.Uri.ToString()))
            {
                Assert.Equal("Login(usuario=juan, clave=x1)", cliente.Login("juan", "x1"));
                Assert.Equal("DespliegaProveedor(Servicio=PDS)", cliente.DespliegaProveedor(Servicios.PDS));
                Assert.Equal("ObtenerPDF(idUsuario=7, UUID=A1)", Encoding.UTF8.GetString(cliente.ObtenerPDF("7", "A1")));
                DataTable dtbRespuesta = cliente.pruebaBD("SELECT 1");
                Assert.Equal("pruebaBD sentencia SELECT 1", dtbRespuesta.TableName + " " + dtbRespuesta.Columns[0].ColumnName + " " + dtbRespuesta.Rows[0][0]);
                Assert.True(cliente.ValidacionPassword("secreto"));
                // Closing the client before the using block ends lets its channel shut down while
                // the host is still open.
                cliente.Close();
            }
        }
    }
}
