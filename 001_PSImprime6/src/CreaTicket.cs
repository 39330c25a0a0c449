/*
 * Builds receipt lines and sends them to one of two kinds of printer, chosen by PortablePrinter.
 * Mode 0 passes text through RawPrinterHelper to the printer named in impresora. Mode 1 turns the
 * text into bytes and writes them to a StarIO port built from PortName and PortSetting, opening
 * and releasing that port for every line. The layout helpers pad or truncate to 40 columns in mode
 * 0 and 32 in mode 1, and they share the ticket, parte1, parte2, max and cort fields as scratch
 * space, so two calls running at once on one instance would overwrite each other's line. On top of
 * these helpers sit slip builders (ticketRecarga, ticketDevolucion), a logo path that decodes a
 * Base64 image from the database into bit-image commands, image printing through PrintDocument,
 * and a per-printer busy flag in tblareasimpresion: ValidaImpresora sets it before printing and
 * LiberarImpresora clears it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Runtime.InteropServices;
using System.IO;
using StarMicronics.StarIO;
using System.IO.Ports;
using System.Drawing;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;
namespace PSImprime6
{
    public class CreaTicket
    {
        // definiciones para crear los ticket
        private string parte1; 		// es la de la izquierda y menor
        private string parte2; 		// es la de la derecha y mayor
        private int max; 				// el maximo caracteres por cadena
        private int cort; 			// cuantos caracteres seran cortados
        /// <summary>
        /// Any value other than 0 or 1 makes every output method send nothing; LineasGuion also
        /// lists 2, and that case prints nothing.
        /// </summary>
        public int PortablePrinter;	 // 1 o 0  dependiendo del tipo de impresora
        public string PortName; 		// portname del dispositivo

        private Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        /// <summary>
        /// Holds the last line built; every output method overwrites it before sending.
        /// </summary>
        string ticket = "";
        /// <summary>
        /// In mode 0 this is the spooler printer name. It is also the key matched against RUT_IMP
        /// in tblareasimpresion, and Imprimir_QRCodeImagen returns without printing when it is
        /// empty or "Ticket.txt".
        /// </summary>
        public string impresora = "";
        /// <summary>
        /// Static, so ValidaImpresora and LiberarImpresora on any instance change it for all
        /// instances.
        /// </summary>
        internal static string cnx = "";
        /// <summary>
        /// Passed unchanged as the settings argument to GetPort each time EnvioImpresora opens the
        /// port.
        /// </summary>
        public string PortSetting = "MINI;57600,n,8,1,n";
        

        // propiedades del IoPort
        private bool monitoring = false;
        /// <summary>
        /// Reassigned on every EnvioImpresora call and released after that call's write, so it
        /// never stays open between lines.
        /// </summary>
        private IPort sPort;
        private StarPrinterStatus sPrinterStatus;
        /// <summary>
        /// Passed as the timeout argument to GetPort.
        /// </summary>
        private int sTimeout = 1000;
        private byte[] LF = new byte[] { 0x0a };

        /// <summary>
        /// The delegate types match the static Callback* handlers further down, and each public
        /// field starts out bound to its handler.
        /// </summary>
        public delegate void fnCallbackFunc(byte byDeviceId, string strData, uint uDataSize);
        public fnCallbackFunc fnCallback = CallbackDevice;

        public delegate void fnCallbackStatusFunc(byte byDeviceId, IntPtr pData, uint uDataSize);
        public fnCallbackStatusFunc fnAutoStatus = CallbackAutoStatus;

        public delegate void fnCallbackFuncPNP(string strDeviceList, uint uDevSize);
        public fnCallbackFuncPNP fnSearchDevice = CallbackDeviceList;

        public delegate void fnCallbackDataFromOtherInterface(byte byIdentifier, byte[] pbyData, uint dwDataSize);

        private Bitmap bitmap2prn;
        
        public int m_nResult;
        public bool m_bIsOpened;

        public byte m_byLocalPrinter;
        public byte m_byBcdDisplay;

        /// <summary>
        /// OnPrintPage draws this image, so it must be set before Imprimir_QRCodeImagen is called.
        /// </summary>
        public Image imagenLo;

        /// <summary>
        /// mensajeC writes these two fields and ticketRecarga reads them right after.
        /// </summary>
        private string Aclaraciones = "";
        private string TiempoVigente = "";

        /// <summary>
        /// The rule is 40 characters in mode 0 and 32 in mode 1, the same widths the text helpers
        /// pad to.
        /// </summary>
        public void LineasGuion()
        {
            switch (this.PortablePrinter)
            {
                case 0:    // TM-T88IV --Oficina
                    ticket = "----------------------------------------\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:    // TSP100 --PDV
                    ticket = "--------------------------------\n";
                    EnvioImpresora(ticket);
                    break;

                case 2:    // TSP654
                    break;

                default:
                    break;
            }
        }


        public void LineasAsterisco()
        {
            switch (this.PortablePrinter)
            {
                case 0:    // TM-T88IV --Oficina
                    ticket = "****************************************\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:    // TSP100 --PDV
                    ticket = "********************************\n";
                    EnvioImpresora(ticket);
                    break;
            }
        }




        public void LineasIgual()
        {
            switch (this.PortablePrinter)
            {
                case 0:    // TM-T88IV --Oficina
                    ticket = "========================================\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:    // TSP100 --PDV
                    ticket = "================================\n";
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// The dashes end at the right margin, so they fall under the amounts that AgregaTotales
        /// and AgregaArticulo right-align.
        /// </summary>
        public void LineasTotales()
        {
            switch (this.PortablePrinter)
            {
                case 0:    // TM-T88IV --Oficina
                    ticket = "                             -----------\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:    // TSP100 --PDV
                    ticket = "                         -------\n";
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// The headings line up with AgregaArticulo's columns: name 16, quantity 3, price 10 and
        /// total 11 in mode 0 (16+3+10+11 = 40), and name 8 with the same other widths in mode 1
        /// (8+3+10+11 = 32).
        /// </summary>
        public void EncabezadoVenta()
        {
            switch (this.PortablePrinter)
            {
                case 0:   // TM-T88IV --Oficina
                    ticket = "Articulo        Can    P.Unit    Importe\n";
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:   // TSP100 --Pdv
                    ticket = "Articulo    Can  P.Unit  Importe\n";
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Sends the text as it is, plus a newline, with no truncation or wrapping, so longer text
        /// reaches the printer unchanged. It still overwrites the shared max and parte1.
        /// </summary>
        public void TextoIzquierda(string par1)
        {
            int sport = this.PortablePrinter;
            max = par1.Length;
            parte1 = par1;

            ticket = parte1 + "\n";
            // envia en formato ascii a puerto lpt o com
            switch (sport)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;
                case 1:
                    EnvioImpresora(ticket);
                    break;
            }
        }

        /// <summary>
        /// Right-aligns par1 in a width of 32 (mode 1) or 40. Example in mode 1: "Total" has 5
        /// characters, so 27 spaces are added and the line is exactly 32 wide.
        /// </summary>
        public void TextoDerecha(string par1)
        {
            int r;
            int c = 0;
            int sport = this.PortablePrinter;

            ticket = "";

            if (sport == 1)
                c = 32;
            else
                c = 40;

            max = par1.Length;

            if (max > c)
            {
                cort = max - c;
                // Remove(c, cort) drops everything after the first c characters, so parte1 always
                // fits the width.
                parte1 = par1.Remove(c, cort);
            }
            else
            {
                parte1 = par1;
            }


            // The padding is taken from the original par1 length. For an over-long par1 the count
            // is negative, the loop does not run, and the truncated text starts at column 0.
            max = c - par1.Length;

            for (r = 0; r < max; r++)
                ticket = ticket + " ";

            ticket = ticket + parte1 + "\n";

            switch (sport)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:
                    EnvioImpresora(ticket);
                    break;
            }


        }

        /// <summary>
        /// Pads only on the left, by the floor of half the free space. Example in mode 0: "Tiempo
        /// Aire" has 11 characters, so (40 - 11) / 2 = 14 spaces, and the right side gets no
        /// trailing spaces.
        /// </summary>
        public void TextoCentro(string par1)
        {
            int r;
            int c = 0;
            int sport = this.PortablePrinter;

            ticket = "";

            if (sport == 1)
                c = 32;
            else
                c = 40;


            max = par1.Length;

            if (max > c)
            {
                cort = max - c;
                parte1 = par1.Remove(c, cort);
            }
            else
            {
                parte1 = par1;
            }


            max = (c - parte1.Length) / 2;

            for (r = 0; r < max; r++)
                ticket = ticket + " ";

            ticket = ticket + parte1 + "\n";


            switch (sport)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:
                    EnvioImpresora(ticket);
                    break;
            }

        }


        /// <summary>
        /// Puts par1 at the left margin and par2 at the right. Each side is cut to 14 characters of
        /// 32 (mode 1) or 18 of 40, so at least 4 spaces always separate them (32 - 28 and 40 -
        /// 36).
        /// </summary>
        public void TextoExtremos(string par1, string par2)
        {
            int r;
            int c = 0;
            int sport = this.PortablePrinter;

            if (sport == 1)
            {
                c = 14;
                max = 32;
            }
            else
            {
                c = 18;
                max = 40;
            }


            // The width stored just above is overwritten here. It is set again before the gap is
            // computed.
            max = par1.Length;

            if (max > c)
            {
                cort = max - c;
                parte1 = par1.Remove(c, cort);
            }
            else
            {
                parte1 = par1;
            }

            ticket = parte1;

            max = par2.Length;

            if (max > c)
            {
                cort = max - c;
                parte2 = par2.Remove(c, cort);
            }
            else
            {
                parte2 = par2;
            }

            if (sport == 1)
                max = 32;
            else
                max = 40;


            // Example in mode 1: "Subtotal" (8) and "$1,234.50" (9) leave 32 - 17 = 15 spaces
            // between them.
            max = max - (parte1.Length + parte2.Length);

            for (r = 0; r < max; r++)
                ticket = ticket + " ";

            ticket = ticket + parte2 + "\n";

            switch (sport)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:
                    EnvioImpresora(ticket);
                    break;
            }



        }

        /// <summary>
        /// The label is cut to 17 characters of 32 (mode 1) or 25 of 40. The amount is formatted
        /// with the current culture's currency format and is never cut.
        /// </summary>
        public void AgregaTotales(string par1, double total)
        {

            int r;
            int c = 0;
            int ancho;
            int sport = this.PortablePrinter;

            if (sport == 1)
            {
                c = 17;
                ancho = 32;
            }
            else
            {
                c = 25;
                ancho = 40;
            }

            max = par1.Length;

            if (max > c)
            {
                cort = max - c;
                parte1 = par1.Remove(c, cort);
            }
            else
            {
                parte1 = par1;
            }


            ticket = parte1;
            // If the currency text is longer than the room the label leaves, max goes negative, no
            // padding is added and the line runs past the width.
            parte2 = total.ToString("c");

            // Example in mode 0: "TOTAL" (5) and an amount formatted as "$1,234.50" (9) give 40 -
            // 14 = 26 spaces.
            max = ancho - (parte1.Length + parte2.Length);

            for (r = 0; r < max; r++)
                ticket = ticket + " ";

            ticket = ticket + parte2 + "\n";


            switch (sport)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                    break;

                case 1:
                    EnvioImpresora(ticket);
                    break;
            }

        }


        /// <summary>
        /// Lays out one sale row as name, quantity, unit price and total. The name is cut to 8
        /// (mode 1) or 16 characters; the other three columns are right-aligned in 3, 10 and 11
        /// characters.
        /// </summary>
        public void AgregaArticulo(string par1, int cant, double precio, double total)
        {
            int r;
            int c = 0;
            int sprint = this.PortablePrinter;

            if (sprint == 1)
                c = 8;
            else
                c = 16;



            // Each value must fit its column. The quantity may have at most 3 characters,
            // including a minus sign. The formatted price may have at most 10 and the formatted
            // total at most 11; the formatting follows the current culture.
            if ((cant.ToString().Length <= 3) && (precio.ToString("c").Length <= 10) && (total.ToString("c").Length <= 11))
            {
                max = par1.Length;

                if (max > c)
                {
                    cort = max - c;
                    parte1 = par1.Remove(c, cort);
                }
                else
                {
                    parte1 = par1;
                }

                ticket = parte1;

                // The quantity ends 3 characters after the name column. Example in mode 1: a name
                // truncated to 8 and a quantity of "2" give 8 - 8 + 3 - 1 = 2 spaces.
                max = c - parte1.Length + 3 - cant.ToString().Length;


                for (r = 0; r < max; r++)
                    ticket = ticket + " ";

                ticket = ticket + cant.ToString();

                // Example: a price formatted as "$12.50" (6) gets 4 leading spaces, and a total of
                // "$25.00" gets 5 within its 11, so the row ends at exactly 32 characters.
                max = 10 - precio.ToString("c").Length;

                for (r = 0; r < max; r++)
                    ticket = ticket + " ";

                ticket = ticket + precio.ToString("c");

                max = 11 - total.ToString("c").Length;

                for (r = 0; r < max; r++)
                    ticket = ticket + " ";

                ticket = ticket + total.ToString("c") + "\n";

                switch (sprint)
                {
                    case 0:
                        RawPrinterHelper.SendStringToPrinter(impresora, ticket);
                        break;
                    case 1:
                        EnvioImpresora(ticket);
                        break;
                }

            }
            else
            {
                // MessageBox.Show is modal, so the calling thread waits until it is dismissed. The
                // row is then replaced on the slip by a fixed error line.
                System.Windows.Forms.MessageBox.Show("Valores fuera de rango");
                switch (sprint)
                {
                    case 0:
                        RawPrinterHelper.SendStringToPrinter(impresora, "Error, valor fuera de rango\n");
                        break;
                    case 1:
                        EnvioImpresora("Error, valor fuera de rango\n");
                        break;
                }
            }





        }

        /// <summary>
        /// Mode 0 sends the feed sequence before the cut sequence, as two separate sends. Mode 1
        /// feeds three newlines and then one control sequence, and every one of those goes through
        /// its own port open and release.
        /// </summary>
        public void CortaTicket()
        {
            int sport = this.PortablePrinter;

            switch (sport)
            {
                case 0:
                    // corta ticket en oficina
                    string cortaticket;
                    string avanza;
                    cortaticket = "\x1b" + "m";
                    avanza = "\x1b" + "d" + "\x5";

                    RawPrinterHelper.SendStringToPrinter(impresora, avanza);
                    RawPrinterHelper.SendStringToPrinter(impresora, cortaticket);
                    break;

                case 1:
                    // corta ticket en pdv
                    // avanza 3 lineas y corta

                    EnvioImpresora("\n");
                    EnvioImpresora("\n");
                    EnvioImpresora("\n");
                    EnvioImpresora("\x1b" + "d" + "\0");
                    break;
            }


        }





        /// <summary>
        /// Sends one fixed control sequence for the current mode and prints no text.
        /// </summary>
        public void AbreCajon()
        {
            int sport = this.PortablePrinter;
            switch (sport)
            {
                case 0:
                    string cajon;
                    cajon = "\x1b" + "p" + "\0" + "\xF" + "\x96";
                    RawPrinterHelper.SendStringToPrinter(impresora, cajon);
                    break;
                case 1:
                    EnvioImpresora("\x04"  + "\x1C" + "\0");
                    break;
            }

        }

        /// <summary>
        /// Mode 0 makes three sends: two setup sequences, then the barcode command with cadena
        /// ending in a NUL character. Mode 1 sends a single command with cadena followed by a
        /// closing control character.
        /// </summary>
        public void CodigoBarras(string cadena)
        {
            string cb;
            int tipo = this.PortablePrinter;

            switch (tipo)
            {
                case 0:
                    cb = '\x1d' + "h" + '#';
                    RawPrinterHelper.SendStringToPrinter(impresora, cb);
                    cb = '\x1d' + "H" + '\x002';
                    RawPrinterHelper.SendStringToPrinter(impresora, cb);

                    cb = '\x1d' + "k" + "H" + '\x012' + cadena + '\0';
                    RawPrinterHelper.SendStringToPrinter(impresora, cb);
                    break;

                case 1:
                    // The integer 6 is joined to the string as the digit character '6', not as a
                    // byte with value 6.
                    cb = "\x1B"+"b"+6+"211" + cadena + "\x1E";
                    EnvioImpresora(cb);
                    break;
            }


        }

        /// <summary>
        /// posicion is a list of hexadecimal values joined by '+'. Each value becomes one
        /// character, so "41+42" turns into "AB". Only mode 0 sends the result; mode 1 sends
        /// nothing.
        /// </summary>
        public void Logo(string posicion)
        {
            
            int k;

            string[] sep=posicion.Split('+');
            string cadena="";
            foreach(string s in sep)
            {
                // A part that is not valid hexadecimal throws here, before anything is sent.
                k = Convert.ToInt32(s , 16);
                char a = (char)k;
                cadena= cadena+ a;

            }

            switch (this.PortablePrinter)
            {
                case 0:
                    RawPrinterHelper.SendStringToPrinter(impresora, cadena);
                    break;
                case 1:
                    break;
            }

        }

        /// <summary>
        /// Writes from offset writeTotal until the whole buffer is out. A write of 0 bytes counts
        /// as a retry, and any progress resets the count, so two zero-byte writes in a row end the
        /// loop.
        /// </summary>
        private static UInt32 WritePortHelper(IPort port, byte[] writeBuffer)
        {
            UInt32 retryCount = 0;
            UInt32 writeTotal = 0;

            while (writeTotal < writeBuffer.Length)
            {
                UInt32 writeSize = port.WritePort(writeBuffer, writeTotal, (UInt32)writeBuffer.Length - writeTotal);

                if (writeSize == 0)
                {
                    retryCount++;
                }
                else
                {
                    // Write the data to port buffer.
                    writeTotal += writeSize;
                    retryCount = 0;
                }
                if (retryCount >= 2)
                {
                    break;
                }
            }

            // The result can be smaller than the buffer. Example: for 100 bytes written as 60,
            // then 0, then 0, it returns 60. An empty buffer skips the loop and returns 0 without
            // calling WritePort.
            return writeTotal;
        }

        /// <summary>
        /// Maps each character straight to one byte. Convert.ToByte throws OverflowException for
        /// any character above 255, so 'á' (225) passes but '€' throws.
        /// </summary>
        private byte[] stringToByteArray(string targetStr)
        {
            char[] charArray = targetStr.ToCharArray();
            byte[] byteArray = new byte[charArray.Length];

            for (int i = 0; i < charArray.Length; i++)
            {
                // That OverflowException is not a PortException, so it passes through
                // EnvioImpresora's catch and reaches its caller.
                byteArray[i] = Convert.ToByte(charArray[i]);
            }

            return byteArray;
        }
        /// <summary>
        /// Opens the port, writes and releases it again on every call, so each line costs a full
        /// open. A PortException aborts only this line, releases the port if it was opened and
        /// raises no error to the caller.
        /// </summary>
        private void EnvioImpresora(string linea)
        {

            try
            {
                // Clearing sPort first means the catch block releases only a port that this call
                // obtained, never one left over from an earlier line.
                sPort = null;
                sPort = StarMicronics.StarIO.Factory.I.GetPort(PortName, PortSetting, sTimeout);
                WritePortHelper(sPort, stringToByteArray(linea));
            }
            catch (StarMicronics.StarIO.PortException)
            {
                if (sPort != null)
                {
                    StarMicronics.StarIO.Factory.I.ReleasePort(sPort);
                }
                return;
            }

            if (sPort != null)
            {
                StarMicronics.StarIO.Factory.I.ReleasePort(sPort);
            }

        }

        
        public static void CallbackDeviceList(string strDeviceList, UInt32 uDevSize)
        {
            if (uDevSize > 0)
            {
                byte[] sbByte = System.Text.Encoding.UTF8.GetBytes(strDeviceList);
            }

        }

        public static void CallbackDevice(byte byDeviceId, string strData, UInt32 uDataSize)
        {
            GC.Collect();
            if (uDataSize > 0)
            {
                string.Format("Device ID : {0}\r\nData : {1}", byDeviceId, strData);
            }
        }
        
        /// <summary>
        /// Reads at least 4 status bytes copied from unmanaged memory. Bit 0x20 of byte 0 sets flag
        /// 0x02; bits 0x03 of byte 2 set 0x04; bits 0x0C of byte 2 set 0x01. Example: bytes 23 00
        /// 0C 00 add the cover and empty texts and give flags 0x03.
        /// </summary>
        public static void CallbackAutoStatus(byte byDeviceId, IntPtr pData, UInt32 uDataSize)
        {
            UInt64 nStatus = 0;
            GC.Collect();
            if (uDataSize >= 4)
            {
                byte[] byData = new byte[uDataSize];
                // pData must point to at least uDataSize readable bytes, because Marshal.Copy
                // reads exactly that many.
                System.Runtime.InteropServices.Marshal.Copy(pData, byData, 0, (int)uDataSize);
                string strMessage = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} : ", byData[0], byData[1], byData[2], byData[3]);
                if (0 < (byData[0] & 0x20))
                {
                    strMessage = strMessage + "Cover open.";
                    nStatus = nStatus | 0x02;
                }
                if (0 < (byData[2] & 0x03))
                {
                    strMessage = strMessage + "Paper near end.";
                    nStatus = nStatus | 0x04;
                }
                if (0 < (byData[2] & 0x0C))
                {
                    strMessage = strMessage + "Paper empty.";
                    nStatus = nStatus | 0x01;
                }
                // The normal text is added only when none of the three bits matched.
                if (0 == nStatus)
                {
                    strMessage = strMessage + "Status normal.";
                }
                

            }
        }


        /// <summary>
        /// Prints a fixed sequence: centred title, then company, folio, amount, today's date and
        /// message at the left. Next come the validity and clarification texts picked by mensajeC,
        /// and the cut.
        /// </summary>
        public void ticketRecarga(string empresa, string Folio, string moneda, string mensaje, int idEmpresa)
        {
            this.TextoCentro("Tiempo Aire");
            this.TextoIzquierda("Empresa: " + empresa);
            this.TextoIzquierda("Folio: " + Folio);
            this.TextoIzquierda("Importe: " + moneda);
            this.TextoIzquierda("Fecha: " + DateTime.Now.ToString("dd/MM/yyyy"));
            this.TextoIzquierda("Mensaje: " + mensaje);
            // mensajeC clears TiempoVigente and Aclaraciones first, so a company or amount that
            // matches no case prints neither, not an earlier slip's text.
            this.mensajeC(idEmpresa, moneda);
            // Each text is split into chunks of 40 characters whatever the printer mode. Example:
            // a 95-character text prints as 40, 40 and 15. An empty text prints no line.
            int subcadena;
            int cta = 40;
            for (subcadena = 0; subcadena < TiempoVigente.Length; subcadena += 40)
            {
                if ((TiempoVigente.Length - subcadena) < 40)
                    cta = TiempoVigente.Length - subcadena;
                else
                    cta = 40;
                this.TextoIzquierda(TiempoVigente.Substring(subcadena,cta));
            }
            for (subcadena = 0; subcadena < Aclaraciones.Length; subcadena += 40)
            {
                if ((Aclaraciones.Length - subcadena) < 40)
                    cta = Aclaraciones.Length - subcadena;
                else
                    cta = 40;
                this.TextoIzquierda(Aclaraciones.Substring(subcadena, cta));
            }
            this.CortaTicket();
        }
        /// <summary>
        /// Same header as ticketRecarga without the folio, with a fixed message and no validity
        /// text. It leaves TiempoVigente and Aclaraciones untouched.
        /// </summary>
        public void ticketDevolucion(string empresa, string moneda)
        {
            this.TextoCentro("Tiempo Aire");
            this.TextoIzquierda("Empresa: " + empresa);
            this.TextoIzquierda("Importe: " + moneda);
            this.TextoIzquierda("Fecha: " + DateTime.Now.ToString("dd/MM/yyyy"));
            this.TextoIzquierda("Mensaje: No se realizo la recarga");
            this.CortaTicket();
        }


        /// <summary>
        /// Picks the texts from the company id and the amount. Id 1 looks up exact amount strings.
        /// Ids 2, 3, 4 and 6 use fixed texts. Id 5 compares the amount as a number. Any other id,
        /// or an id-1 amount that is not listed, leaves both fields empty.
        /// </summary>
        private void mensajeC(int idEmpresa, string monto)
        {
            TiempoVigente = "";
            Aclaraciones = "";
            switch (idEmpresa)
            {
                 case 1:
                    switch (monto)	
                    {
                        case "10":
                            this.TiempoVigente="Vigencia del tiempo abonado: 10 Dias";
                            break; 
                        case "20":
                            this.TiempoVigente="Vigencia del tiempo abonado: 20 Dias";
                            break; 
                        case "30":
                            this.TiempoVigente="Vigencia del tiempo abonado: 30 Dias";
                            break; 
                        case "60":
                            this.TiempoVigente="Vigencia del tiempo abonado: 60 Dias";
                            break; 
                        case "100":
                            this.TiempoVigente="Vigencia del tiempo abonado: 60 Dias";
                            break; 
                        case "150":
                            this.TiempoVigente="Vigencia del tiempo abonado: 90 Dias";
                            break; 
                        case "200":
                            this.TiempoVigente="Vigencia del tiempo abonado: 90 Dias";
                            break; 
                        case "300":
                            this.TiempoVigente="Vigencia del tiempo abonado: 90 Dias";
                            break;
                        default:
                            break;
                    }
                    break;

                case 2: // iusacell
                    Aclaraciones="DUDA SIN  COSTO MARCA: *8482 DESDE TU IUSACELL O  AL 01800-333-0611";
                    TiempoVigente="Vigencia del tiempo abonado: 30 Dias";
                    break;

                case 3: // TELCEL
                    Aclaraciones = "Estimado cliente en caso de presentarse algún problema con su tiempo aire favor de comunicarse a atención a clientes TELCEL *264 desde su telcel o desde el interior de la república al 01800-710-5687";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;

                case 4: // unefon
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *2473 DESDE TU UNEFON O  AL 01800-234-9000";
                    TiempoVigente = "Vigencia del tiempo abonado: 30 Dias";
                    break;

                case 5:
                    Aclaraciones = "PARA ACLARACIONES MARCA SIN COSTO *MAS O AL 01800-200-9333 DF 1018-3333 PARA CONSULTA SALDO MARCA: *SALDO";
                    // The amount is parsed with the current culture, and non-numeric text throws
                    // FormatException. Examples: "30" gives 15 days, "30.5" gives 30, "500" gives
                    // 60.
                    if (System.Convert.ToDecimal(monto) <= 30)
                        TiempoVigente = "Vigencia del tiempo abonado: 15 Dias";
                    else if (System.Convert.ToDecimal(monto) < 500)
                        TiempoVigente = "Vigencia del tiempo aire abonado: 30 Dias";
                    else 
                        TiempoVigente = "Vigencia del tiempo abonado: 60 Dias";
                    break;

                case 6:
                    Aclaraciones = "DUDA SIN  COSTO MARCA: *611 DESDE TU MOVISTAR O  AL 01800-888-8366";
                    TiempoVigente = "VIGENCIA DEL TIEMPO ABONADO: 60 DIAS";
                    break;
            }

           
        }

        /// <summary>
        /// Obtiene la información de un campo BLOB
        /// </summary>
        /// <param name="campoLectura">Campo BLOB con la informacion de la imagen</param>
        /// <param name="codigo">Codigo de la imagen a extraer</param>
        /// <param name="nombreTabla">Nombre de la tabla</param>
        /// <param name="campofiltro">Campo del</param>
        public void LogoTicket(string codigo, string campoLectura, string nombreTabla, string campofiltro, Boolean numerico, string conexion)
        {
            // Sets the shared static connection string before creating clsBaseDatos.
            clsBaseDatos.cxnBD = conexion;
            clsBaseDatos basesListar = new clsBaseDatos();
            string select = "";
            // A query is built only for "MySQL" and "MySQLNew". For "MSSQL" or any other value
            // select stays empty and nothing is printed.
            switch (clsBaseDatos.TipoBaseDatos)
            {
                case "MSSQL":
                    break;
                case "MySQL":
                    // campoLectura, nombreTabla and campofiltro go into the SQL text as given, so
                    // they must be plain column and table names. Only the filter value passes
                    // through ValorFiltro.
                    select = "SELECT CAST(" + campoLectura + " AS CHAR(1000000) CHARACTER SET utf8) " +
                        "FROM " + nombreTabla + " WHERE " +
                        campofiltro + " = " + ValorFiltro(codigo, numerico) + " ;";
					break;
				case "MySQLNew":
					select = "SELECT CAST(" + campoLectura + " AS CHAR(1000000) CHARACTER SET utf8) " +
						"FROM " + nombreTabla + " WHERE " +
						campofiltro + " = " + ValorFiltro(codigo, numerico) + " ;";
					break;
			}

            if (select.Length > 0)
            {
                string logo = "";
                logo = basesListar.stringValor(select);
                // The stored value must be Base64, or FormatException is thrown. This method has
                // no catch, so the exception reaches the caller.
                byte[] bytes = Convert.FromBase64String(logo);
                Image imagen;
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    // The image is converted while the stream is still open, because an Image read
                    // from a stream needs that stream for its lifetime. GetLogo also disposes the
                    // image through GetBitmapData.
                    imagen = Image.FromStream(ms);
                    this.TextoIzquierda(GetLogo(imagen));
                    this.TextoIzquierda(" ");
                }
            }
        }
        /// <summary>
        /// Same as LogoTicket, but when a query is built it first points impresora at puerto, and
        /// impresora keeps that value afterwards. The empty catch swallows every error, so a
        /// missing row, bad Base64 or a print failure produces no logo and no error.
        /// </summary>
        public void LogoTicketLocal(string codigo, string campoLectura, string nombreTabla, string campofiltro, Boolean numerico, string conexion,string puerto)
        {
            try
            {
                clsBaseDatos.cxnBD = conexion;
                clsBaseDatos basesListar = new clsBaseDatos();
                string select = "";
                switch (clsBaseDatos.TipoBaseDatos)
                {
                    case "MSSQL":
                        break;
                    case "MySQL":
                        select = "SELECT CAST(" + campoLectura + " AS CHAR(1000000) CHARACTER SET utf8) " +
                            "FROM " + nombreTabla + " WHERE " +
                            campofiltro + " = " + ValorFiltro(codigo, numerico) + " ;";
                        break;
                    case "MySQLNew":
                        select = "SELECT CAST(" + campoLectura + " AS CHAR(1000000) CHARACTER SET utf8) " +
                            "FROM " + nombreTabla + " WHERE " +
                            campofiltro + " = " + ValorFiltro(codigo, numerico) + " ;";
                        break;
                }

                if (select.Length > 0)
                {
                    impresora = puerto;
                    string logo = "";
                    logo = basesListar.stringValor(select);
                    byte[] bytes = Convert.FromBase64String(logo);
                    Image imagen;
                    using (MemoryStream ms = new MemoryStream(bytes))
                    {
                        imagen = Image.FromStream(ms);
                        this.TextoIzquierda(GetLogo(imagen));
                        this.TextoIzquierda(" ");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// With numerico set and text that parses in the invariant culture, returns the number
        /// unquoted: "1,234.5" becomes 1234.5. Any other input becomes a quoted, escaped string:
        /// "A-7" becomes 'A-7', and null becomes ''.
        /// </summary>
        private static string ValorFiltro(string codigo, Boolean numerico)
        {
            decimal valor;
            if (numerico && decimal.TryParse(codigo, NumberStyles.Number, CultureInfo.InvariantCulture, out valor))
                return valor.ToString(CultureInfo.InvariantCulture);
            return "'" + MySqlHelper.EscapeString(codigo ?? "") + "'";
        }

        /// <summary>
        /// Resets the printer and sets the line spacing to 24 dots, then sends the image in bands
        /// 24 dots high, one bit-image command per band. Example: a height of 100 gives bands at
        /// offsets 0, 24, 48, 72 and 96, five in all.
        /// </summary>
        string GetLogo(Image imagen)
        {
            BitmapData data = GetBitmapData(imagen);
            BitArray dots = data.Dots;
            // BitConverter gives the width low byte first on little-endian hardware, the order the
            // command takes. Example: width 240 gives 240 then 0.
            byte[] width = BitConverter.GetBytes(data.Width);
            int offset = 0; //start skip
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            // BinaryWriter encodes chars as UTF-8 by default, which is one byte for these ASCII
            // characters. The slices are written as bytes, so values above 127 are not expanded.
            writer.Write((char)0x1B);
            writer.Write('@');
            writer.Write((char)0x1B);
            writer.Write('3');
            writer.Write((byte)24);
            while (offset < data.Height)
            {
                writer.Write((char)0x1B);
                writer.Write('*');         // bit-image mode 
                writer.Write((byte)33);    // 24-dot double-density 
                writer.Write(width[0]);  // width low byte 
                writer.Write(width[1]);  // width high byte 

                // Each column of a band takes 3 bytes, and each byte holds 8 vertical dots with
                // the top dot in the most significant bit.
                for (int x = 0; x < data.Width; ++x)
                {
                    for (int k = 0; k < 3; ++k)
                    {
                        byte slice = 0;
                        for (int b = 0; b < 8; ++b)
                        {
                            // offset is a multiple of 24, so this equals offset + 8k + b. Example:
                            // offset 24, k = 1, b = 3 gives row 35.
                            int y = (((offset / 8) + k) * 8) + b;
                            // Calculate the location of the pixel we want in the bit array. 
                            // It'll be at (y * width) + x. 
                            int i = (y * data.Width) + x;

                            // If the image is shorter than 24 dots, pad with zero.
                            bool v = false;
                            // Rows past the last one fall beyond the end of dots and print as
                            // blank, which pads the final band.
                            if (i < dots.Length)
                            {
                                v = dots[i];
                            }
                            slice |= (byte)((v ? 1 : 0) << (7 - b));
                        }
                        writer.Write(slice);
                    }
                }
                offset += 24;
                writer.Write((char)0x0A);
            }
            // Restore the line spacing to the default of 30 dots.
            writer.Write((char)0x1B);
            writer.Write('3');
            writer.Write((byte)30);
            writer.Flush();
            byte[] bytes = stream.ToArray();
            // The bytes are turned back into a string one char per byte (Latin-1) before they are
            // sent as text.
            return Encoding.GetEncoding(28591).GetString(bytes);
        }



		/// <summary>
		/// The stream is left open, which an Image read from a stream needs for as long as it is
		/// used.
		/// </summary>
		private Image byteArrayToImage(byte[] byteArrayIn)
		{
			MemoryStream ms = new MemoryStream(byteArrayIn);
			Image returnImage = Image.FromStream(ms);
			return returnImage;
		}

        /// <summary>
        /// Copies the image onto a canvas of the same size with its top-left corner at (25,10), so
        /// whatever falls past the canvas edge is cut off. The bottom-right pixel is set to gray
        /// before the drawing.
        /// </summary>
        private Bitmap ima(Image imagen)
        {
            Bitmap imagenTemporal = new Bitmap(imagen);
            Bitmap ImagenCompleta = new Bitmap(imagenTemporal.Width, imagenTemporal.Height);
            ImagenCompleta.SetPixel(ImagenCompleta.Width - 1, ImagenCompleta.Height - 1, Color.Gray);
            using (Graphics gfx = Graphics.FromImage(ImagenCompleta))
            {
                gfx.DrawImage(imagenTemporal, 25, 10);
            }
            return ImagenCompleta;
        }
		
        /// <summary>
        /// Scales the image to 240 dots wide using nearest-neighbour sampling and marks a dot
        /// wherever the weighted luminance is below 127. Example: a 480×200 image gives scale 0.5,
        /// a 240×100 grid and 24,000 bits. The cast requires a Bitmap, and the using block disposes
        /// the caller's image.
        /// </summary>
        private BitmapData GetBitmapData(Image imagen)
        {
            using (var bitmap = (Bitmap)imagen)
            {
                var threshold = 127;
                var index = 0;
                double multiplier = 240;
                double scale = multiplier / bitmap.Width;
                var xheight = (int)(bitmap.Height * scale);
                var xwidth = (int)(bitmap.Width * scale);
                var dimensions = xwidth * xheight;
                var dots = new BitArray(dimensions);

                for (var y = 0; y < xheight; y++)
                {
                    for (var x = 0; x < xwidth; x++)
                    {
                        var _x = (int)(x / scale);
                        var _y = (int)(y / scale);
                        var color = bitmap.GetPixel(_x, _y);
                        var luminance = (int)(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
                        // Dots are stored row by row, so dot (x, y) sits at y * width + x, the
                        // same index GetLogo reads.
                        dots[index] = (luminance < threshold);
                        index++;
                    }
                }

                var bd = new BitmapData();
                bd.Dots = dots;
                // These repeat the expressions used for xheight and xwidth, so Width * Height
                // always equals the length of Dots.
                bd.Height = (int)(bitmap.Height * scale);
                bd.Width = (int)(bitmap.Width * scale);
                return bd;
            }
        }

        /// <summary>
        /// Prints imagenLo as one page on the printer named in impresora.
        /// </summary>
        public void Imprimir_QRCodeImagen()
        {
            string nombreimpresora = impresora;
            if ((nombreimpresora == "Ticket.txt")|| (nombreimpresora == ""))
                return ;
            PrintDocument docPrintDoc = new PrintDocument();

            docPrintDoc.PrinterSettings.PrinterName = nombreimpresora;
            docPrintDoc.DocumentName = "Impresion de QRCodigo";
            docPrintDoc.PrintPage += new PrintPageEventHandler(OnPrintPage);

            try
            {
                // StandardPrintController prints without the progress dialog. Any failure is only
                // written to the console.
                docPrintDoc.PrintController = new StandardPrintController();
                docPrintDoc.Print();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: No Printer Installed. " + ex.Message);
            }
        }
        /// <summary>
        /// HasMorePages is never set, so one page is printed. The image passes through ima and is
        /// then drawn at (25,10) on a canvas 30 wider and 50 taller. A null imagenLo fails here and
        /// is shown in a message box.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs ppea)
        {
            try
            {
                Bitmap imaCodigoQR = ima(imagenLo);
                Bitmap bx = new Bitmap(imaCodigoQR.Width + 30, imaCodigoQR.Height + 50);
                bx.SetPixel(bx.Width - 1, bx.Height - 1, Color.Gray);
                using (Graphics gfx = Graphics.FromImage(bx))
                {
                    gfx.DrawImage(imaCodigoQR, 25, 10);
                }
                Graphics gIma = ppea.Graphics;
                gIma.DrawImage(bx, 0, 0);
            }
            catch (Exception Error)
            {
                MessageBox.Show(Error.Message);
            }
        }

       
        /// <summary>
        /// Preguntar si la impresora se encuentra disponible
        /// </summary>
        public void ValidaImpresora(string conexion)
        {
            clsBaseDatos.cxnBD = conexion;
            CreaTicket.cnx = conexion;
            clsBaseDatos bases = new clsBaseDatos();
            string rutaImpresora = MySqlHelper.EscapeString(impresora);
            string select = "SELECT STS_AIM FROM tblareasimpresion WHERE RUT_IMP='" + rutaImpresora + "'";
            if (select.Length > 0)
            {
                string sts = bases.stringValor(select);
                if (sts == "0") // Si no se encuentra bloqueada la impresora
                {
                    // Solo se toma si sigue en 0: si otra estación la tomó después de leerla, se espera.
                    if (bases.ejecuta("UPDATE tblareasimpresion SET STS_AIM = 1 WHERE RUT_IMP='" + rutaImpresora + "' AND STS_AIM = 0") == 0)
                    {
                        ValidaImpresora(conexion);
                    }
                }
                else
                {
                    // The wait ends on any value other than "1". If that value is not "0", a
                    // result of 0 from the update does not trigger another attempt.
                    do
                    {
                        sts = bases.stringValor(select);
                    }
                    while (sts == "1");
                    // Tomar control de la impresora para evitar colisiones en la impresion
                    if (bases.ejecuta("UPDATE tblareasimpresion SET STS_AIM = 1 WHERE RUT_IMP='" + rutaImpresora + "' AND STS_AIM = 0") == 0 && sts == "0")
                    {
                        ValidaImpresora(conexion);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the flag without checking who set it. impresora must hold the same value it had
        /// when ValidaImpresora ran, or a different row is cleared; LogoTicketLocal is one method
        /// that reassigns it.
        /// </summary>
        public void LiberarImpresora(string conexion)
        {
            clsBaseDatos.cxnBD = conexion;
            CreaTicket.cnx = conexion;
            clsBaseDatos bases = new clsBaseDatos();

            bases.ejecuta("UPDATE tblareasimpresion SET STS_AIM = 0 WHERE RUT_IMP='" + MySqlHelper.EscapeString(impresora) + "'");

        }
    }


    /// <summary>
    /// Holds a 1-bit dot grid produced by GetBitmapData. Dots is stored row by row with Width *
    /// Height entries, and GetLogo reads it as y * Width + x.
    /// </summary>
    public class BitmapData
    {
        public BitArray Dots
        {
            get;
            set;
        }

        public int Height
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }
    }
}
