using System.Collections.Generic;
using System.Windows.Forms;

namespace PS_Mensajes
{
    public enum TipoIdiomaPacific
    {
        Idioma_Spanish
    }

    public enum IconosMensaje
    {
        Icono_Exclamacion
    }


    /// <summary>
    /// Mensajes numerados de los programas.
    /// </summary>
    public class clsMensajes
    {
        private static readonly Dictionary<int, string> dicMensajesSpanish = new Dictionary<int, string>
        {
            { 100, "Punto de Venta" },
            { 904, "El precio sin impuestos queda por debajo del costo del artículo." },
            { 1004, "El renglón ya tiene un descuento." },
        };


        /// <summary>
        /// Función para devolver el texto del mensaje en el idioma; vacío si no existe.
        /// </summary>
        public string RecursosDeMensajes(int iNumMensaje, TipoIdiomaPacific idioma)
        {
            string sMensaje;

            return dicMensajesSpanish.TryGetValue(iNumMensaje, out sMensaje) ? sMensaje : "";
        }


        /// <summary>
        /// Función para mostrar el mensaje, seguido del texto adicional, con el título del mensaje 100.
        /// </summary>
        /// <param name="iBotones">Botones (MessageBoxButtons: 0 es solo Aceptar).</param>
        public DialogResult MensajePS(int iNumMensaje, TipoIdiomaPacific idioma, string sTextoAdicional, int iBotones, IconosMensaje icono)
        {
            return MessageBox.Show((RecursosDeMensajes(iNumMensaje, idioma) + " " + sTextoAdicional).Trim(), RecursosDeMensajes(100, idioma), (MessageBoxButtons)iBotones, MessageBoxIcon.Exclamation);
        }
    }
}
