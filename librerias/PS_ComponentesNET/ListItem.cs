namespace PS_ComponentesNET
{
    /// <summary>
    /// Par código / nombre de un elemento de una lista (por ejemplo, una lista de ingredientes).
    /// </summary>
    public class ListItem
    {
        /// <summary>
        /// Crea el elemento con su código y su nombre.
        /// </summary>
        /// <param name="sId">Código del elemento.</param>
        /// <param name="sNombre">Nombre que se muestra.</param>
        public ListItem(string sId, string sNombre)
        {
            ID = sId;
            Name = sNombre;
        }

        /// <summary>
        /// Código del elemento.
        /// </summary>
        public string ID { get; private set; }

        /// <summary>
        /// Nombre que se muestra.
        /// </summary>
        public string Name { get; private set; }
    }
}
