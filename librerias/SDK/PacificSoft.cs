namespace PacificSoftDLL
{
    /// <summary>
    /// Objeto del SDK que se inicia con EvalInicia y se entrega a DevuelvePrecios.DevuelvePrecio.
    /// </summary>
    public interface PacificSoft
    {
        /// <summary>
        /// Inicia el objeto; el motor de precios no tasa con un objeto sin iniciar.
        /// </summary>
        void EvalInicia();

        /// <summary>
        /// Indica si ya se llamó a EvalInicia.
        /// </summary>
        bool Iniciado { get; }
    }


    /// <summary>
    /// Clase del objeto del SDK.
    /// </summary>
    public class PacificSoftClass : PacificSoft
    {
        private bool bIniciado = false;

        public void EvalInicia()
        {
            bIniciado = true;
        }

        public bool Iniciado
        {
            get { return bIniciado; }
        }
    }
}
