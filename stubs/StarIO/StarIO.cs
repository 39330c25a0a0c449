// Sustituto de StarMicronics.StarIO (StarIO.dll), el SDK de las impresoras Star: el puerto es un
// archivo con el nombre del puerto dentro de la carpeta de impresión, al que se agregan los bytes.
using System;
using System.IO;

namespace StarMicronics.StarIO
{
    public interface IPort
    {
        UInt32 WritePort(byte[] writeBuffer, UInt32 offset, UInt32 size);
    }

    /// <summary>
    /// Estado de la impresora; solo se usa como tipo.
    /// </summary>
    public class StarPrinterStatus
    {
    }

    /// <summary>
    /// El puerto no se pudo abrir o escribir.
    /// </summary>
    public class PortException : Exception
    {
        public PortException(string sMensaje) : base(sMensaje)
        {
        }
    }

    public class Factory
    {
        public static readonly Factory I = new Factory();

        /// <summary>
        /// Carpeta de impresión (CarpetaImpresion del App.config).
        /// </summary>
        public static string sCarpetaImpresion = "";

        /// <summary>
        /// Abre el puerto (el archivo del puerto, para agregarle bytes).
        /// </summary>
        public IPort GetPort(string portName, string portSettings, int timeoutMillis)
        {
            try
            {
                Directory.CreateDirectory(sCarpetaImpresion);
                return new PuertoArchivo(new FileStream(Path.Combine(sCarpetaImpresion, portName), FileMode.Append));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new PortException(ex.Message);
            }
        }

        /// <summary>
        /// Cierra el puerto.
        /// </summary>
        public void ReleasePort(IPort port)
        {
            ((PuertoArchivo)port).flujo.Close();
        }
    }

    class PuertoArchivo : IPort
    {
        internal readonly FileStream flujo;

        internal PuertoArchivo(FileStream flujoArchivo)
        {
            flujo = flujoArchivo;
        }

        public UInt32 WritePort(byte[] writeBuffer, UInt32 offset, UInt32 size)
        {
            flujo.Write(writeBuffer, (int)offset, (int)size);
            return size;
        }
    }
}
