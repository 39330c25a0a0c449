using System;
using System.Windows.Forms;

namespace PS_FacturarServicios.Ventanas
{
    // Pendiente (F10, siguiente entrega).
    public class frmCapturaPago : Form
    {
        public frmCapturaPago(string sCodigoCliente) { throw new NotImplementedException(); }
    }
}
