using System.IO;
using IniParser;
using IniParser.Exceptions;

namespace PS_ArchivosTexto
{
    /// <summary>
    /// Lectura de archivos de texto de configuración.
    /// </summary>
    public static class ArchivosTexto
    {
        /// <summary>
        /// Función para leer el valor de una clave de una sección de un archivo INI.
        /// </summary>
        /// <returns>El valor, o "(error)" si no se puede leer el archivo o no tiene la clave.</returns>
        public static string LeerArchivoINI(string sSeccion, string sClave, string sRutaArchivo)
        {
            try
            {
                string sValor = new FileIniDataParser().ReadFile(sRutaArchivo)[sSeccion][sClave];
                return sValor ?? "(error)";
            }
            catch (IOException)
            {
                return "(error)";
            }
            catch (ParsingException)
            {
                return "(error)";
            }
        }
    }
}
