using System;
using System.Windows.Forms;

namespace TordaVo
{
    /// <summary>
    /// Mensaje de dos renglones de las pantallas táctiles: pregunta sí / no, o solo informa.
    /// </summary>
    public partial class FrmMessageBox : Form
    {
        /// <summary>
        /// Respuesta a la pregunta: true si se contestó Sí.
        /// </summary>
        public bool bMessageResponse = false;

        /// <summary>
        /// Pregunta de sí / no; la respuesta queda en bMessageResponse.
        /// </summary>
        public FrmMessageBox(string strLinea1, string strLinea2)
        {
            InitializeComponent();
            lblLinea1.Text = strLinea1;
            lblLinea2.Text = strLinea2;
        }

        /// <summary>
        /// Con bSoloInforma, el mensaje solo se muestra y se cierra con Aceptar.
        /// </summary>
        public FrmMessageBox(string strLinea1, string strLinea2, bool bSoloInforma) : this(strLinea1, strLinea2)
        {
            if (bSoloInforma)
            {
                cmdSi.Text = "Aceptar";
                cmdNo.Visible = false;
                CancelButton = cmdSi;
            }
        }

        private void cmdSi_Click(object sender, EventArgs e)
        {
            bMessageResponse = true;
            Close();
        }

        private void cmdNo_Click(object sender, EventArgs e)
        {
            bMessageResponse = false;
            Close();
        }
    }
}
