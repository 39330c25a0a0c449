using System;
using System.Windows.Forms;

namespace PS_FacturarServicios.Ventanas
{
    // Pendiente (F10, siguiente entrega).
    public class frmCfdiConfirma : Form
    {
        public frmCfdiConfirma() { throw new NotImplementedException(); }
    }
}
