// Sustituto del servicio web de timbrado del proveedor de certificación (PAC), que no se puede
// tener aquí. Revisa en el CFDI que recibe las reglas que puede comprobar y lo timbra con un
// TimbreFiscalDigital nuevo (UUID y fecha), o lo rechaza con el motivo.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace PAC
{
    public class ServicioTimbrado
    {
        private static readonly XNamespace cfdi = "http://www.sat.gob.mx/cfd/3";
        private static readonly XNamespace tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";
        private static readonly Regex rgxRFC = new Regex("^[A-ZÑ&]{3,4}[0-9]{6}[A-Z0-9]{3}$");

        /// <summary>
        /// Timbra el CFDI: devuelve el XML timbrado, o null con el motivo del rechazo.
        /// </summary>
        public string TimbraCFDI(string sXmlCFDI, out string sMensaje)
        {
            XDocument xmlCFDI = XDocument.Parse(sXmlCFDI);
            XElement xmlComprobante = xmlCFDI.Root;

            sMensaje = null;
            if (!rgxRFC.IsMatch((string)xmlComprobante.Element(cfdi + "Emisor").Attribute("Rfc") ?? ""))
                sMensaje = "CFDI33131: El RFC del emisor no es válido.";
            else if (!rgxRFC.IsMatch((string)xmlComprobante.Element(cfdi + "Receptor").Attribute("Rfc") ?? ""))
                sMensaje = "CFDI33132: El receptor no tiene un RFC válido.";
            else if (!xmlComprobante.Element(cfdi + "Conceptos").Elements().Any())
                sMensaje = "CFDI33000: El comprobante no tiene conceptos.";
            if (sMensaje != null)
                return null;

            XElement xmlComplemento = xmlComprobante.Element(cfdi + "Complemento");
            if (xmlComplemento == null)
            {
                xmlComplemento = new XElement(cfdi + "Complemento");
                xmlComprobante.Add(xmlComplemento);
            }
            xmlComplemento.Add(new XElement(tfd + "TimbreFiscalDigital",
                new XAttribute(XNamespace.Xmlns + "tfd", tfd),
                new XAttribute("Version", "1.1"),
                new XAttribute("UUID", Guid.NewGuid().ToString().ToUpper()),
                new XAttribute("FechaTimbrado", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"))));
            return xmlCFDI.ToString();
        }
    }
}
