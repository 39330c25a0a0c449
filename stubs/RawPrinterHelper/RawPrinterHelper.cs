// Sustituto de RawPrinterHelper (winspool.drv: OpenPrinter, StartDocPrinter RAW, WritePrinter), el
// envío de texto crudo al spooler de Windows, que no hay en esta máquina. Cada trabajo se agrega, un
// carácter por byte, al archivo con el nombre de la impresora dentro de la carpeta de impresión.
using System.IO;
using System.Text;

namespace PSImprime6
{
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Carpeta de impresión (CarpetaImpresion del App.config).
        /// </summary>
        public static string sCarpetaImpresion = "";

        /// <summary>
        /// Manda el texto a la impresora como datos crudos: cada carácter es un byte (Latin-1).
        /// </summary>
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            Directory.CreateDirectory(sCarpetaImpresion);
            File.AppendAllText(Path.Combine(sCarpetaImpresion, szPrinterName), szString, Encoding.GetEncoding(28591));
            return true;
        }
    }
}
