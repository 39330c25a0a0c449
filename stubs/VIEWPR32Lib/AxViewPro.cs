// Sustituto del control ActiveX de vista preliminar de reportes (AxVIEWPR32Lib.AxViewPro y los
// enumerados de VIEWPR32Lib), que no se puede tener en esta máquina. Guarda por página lo que se
// dibuja entre StartDoc, NewPage y EndDoc, muestra la página actual con su zoom, imprime todas las
// páginas con PrintDocument y graba una página como imagen PNG en el archivo que se le da. Ofrece
// el punto de conexión de _DViewProEvents y lanza NewPageBefore y NewPageAfter alrededor de NewPage.
// Como el punto de conexión no es un objeto COM, quitar el último manejador del proveedor de eventos
// lanza ArgumentException en Marshal.ReleaseComObject (ya desconectado).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using VIEWPR32Lib;

namespace VIEWPR32Lib
{
    /// <summary>
    /// Acciones del visor: volver a la primera página del documento, o imprimirlo todo.
    /// </summary>
    public enum enumAction { Reset, PrintAll }

    /// <summary>
    /// Tipos de letra del visor.
    /// </summary>
    public enum enumFontName { Arial, LetterGothic }
}

namespace AxVIEWPR32Lib
{
    /// <summary>
    /// Visor de reportes: un documento de páginas en twips (1/1440 de pulgada) sobre hoja carta.
    /// </summary>
    public class AxViewPro : ScrollableControl, ISupportInitialize, IConnectionPointContainer, IConnectionPoint
    {
        /// <summary>
        /// Un texto (sTexto) o una línea (sTexto nulo), con los atributos que tenía el visor.
        /// </summary>
        private class Trazo
        {
            public int iX1, iY1, iX2, iY2;
            public string sTexto;
            public Color color;
            public float fTamano;
            public enumFontName fuente;
            public bool bNegrita;
        }

        private const int iMargen = 720, iAnchoHoja = 12240, iAltoHoja = 15840;
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        private List<List<Trazo>> lstPaginas = new List<List<Trazo>>();
        private Stack<Trazo> stkAtributos = new Stack<Trazo>();
        private bool bDocumentoAbierto;
        private short iZoom = 100;
        private Dictionary<int, _DViewProEvents> dicReceptores = new Dictionary<int, _DViewProEvents>();
        private int iCookie;

        public AxViewPro()
        {
            AutoScroll = true;
            BackColor = Color.Gray;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Estado guardado del control ActiveX; el sustituto no lo usa (puede ser nulo).
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public float FontSize { get; set; } = 10;

        public enumFontName FontName { get; set; }

        public bool FontBold { get; set; }

        public short CurrentPage { get; set; } = 1;

        /// <summary>
        /// Páginas del documento; mientras se arma, las hechas hasta ahora.
        /// </summary>
        public short TotalPages
        {
            get { return (short)lstPaginas.Count; }
        }

        /// <summary>
        /// Zoom de la vista, en por ciento.
        /// </summary>
        public short Zoom
        {
            get { return iZoom; }
            set
            {
                iZoom = value;
                Preview();
            }
        }

        /// <summary>
        /// PrintAll imprime todas las páginas; Reset vuelve a la primera.
        /// </summary>
        public enumAction Action
        {
            set
            {
                if (value == enumAction.PrintAll)
                {
                    Imprime();
                }
                else
                {
                    CurrentPage = 1;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #region " Documento "

        public void StartDoc()
        {
            lstPaginas.Clear();
            stkAtributos.Clear();
            lstPaginas.Add(new List<Trazo>());
            bDocumentoAbierto = true;
        }

        public void EndDoc()
        {
            bDocumentoAbierto = false;
        }

        public void NewPage()
        {
            LanzaEvento(receptor => receptor.NewPageBefore());
            lstPaginas.Add(new List<Trazo>());
            LanzaEvento(receptor => receptor.NewPageAfter());
        }

        public void DrawText(int x, int y, string texto)
        {
            Agrega(x, y, x, y, texto);
        }

        public void DrawLine2(int x1, int y1, int x2, int y2)
        {
            Agrega(x1, y1, x2, y2, null);
        }

        /// <summary>
        /// Guarda el color, el tipo y tamaño de letra y la negrita, para RestoreAttributes.
        /// </summary>
        public void SaveAttributes()
        {
            stkAtributos.Push(new Trazo { color = ForeColor, fTamano = FontSize, fuente = FontName, bNegrita = FontBold });
        }

        public void RestoreAttributes()
        {
            Trazo atributos = stkAtributos.Pop();
            ForeColor = atributos.color;
            FontSize = atributos.fTamano;
            FontName = atributos.fuente;
            FontBold = atributos.bNegrita;
        }

        private void Agrega(int x1, int y1, int x2, int y2, string sTexto)
        {
            if (bDocumentoAbierto)
            {
                lstPaginas[lstPaginas.Count - 1].Add(new Trazo { iX1 = x1, iY1 = y1, iX2 = x2, iY2 = y2, sTexto = sTexto, color = ForeColor, fTamano = FontSize, fuente = FontName, bNegrita = FontBold });
            }
        }

        #endregion

        #region " Vista, impresión y exportación "

        /// <summary>
        /// Muestra la página CurrentPage con el zoom actual.
        /// </summary>
        public void Preview()
        {
            AutoScrollMinSize = new Size((int)(iAnchoHoja * EscalaPantalla) + 20, (int)(iAltoHoja * EscalaPantalla) + 20);
            Invalidate();
        }

        /// <summary>
        /// Graba la página en el archivo como imagen PNG, a 96 puntos por pulgada.
        /// </summary>
        public void ExportPage(string sArchivo, short iPagina)
        {
            const float fEscala = 96f / 1440;
            using (Bitmap imagen = new Bitmap((int)(iAnchoHoja * fEscala), (int)(iAltoHoja * fEscala)))
            using (Graphics g = Graphics.FromImage(imagen))
            using (FileStream archivo = File.Create(sArchivo))
            {
                g.Clear(Color.White);
                PintaPagina(g, iPagina, fEscala);
                imagen.Save(archivo, ImageFormat.Png);
            }
        }

        private float EscalaPantalla
        {
            get { return 96f / 1440 * iZoom / 100; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (CurrentPage >= 1 && CurrentPage <= TotalPages)
            {
                e.Graphics.TranslateTransform(AutoScrollPosition.X + 10, AutoScrollPosition.Y + 10);
                e.Graphics.FillRectangle(Brushes.White, 0, 0, iAnchoHoja * EscalaPantalla, iAltoHoja * EscalaPantalla);
                PintaPagina(e.Graphics, CurrentPage, EscalaPantalla);
            }
        }

        /// <summary>
        /// Imprime todas las páginas en la impresora predeterminada.
        /// </summary>
        private void Imprime()
        {
            int iPagina = 0;
            PrintDocument documento = new PrintDocument();
            documento.PrintPage += (sender, e) =>
            {
                iPagina++;
                e.Graphics.PageUnit = GraphicsUnit.Point;
                PintaPagina(e.Graphics, iPagina, 72f / 1440);
                e.HasMorePages = iPagina < lstPaginas.Count;
            };
            try
            {
                documento.Print();
            }
            catch (InvalidPrinterException ex)
            {
                MessageBox.Show(ex.Message, "Imprimir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Dibuja la página en g; fEscala son las unidades de g por twip.
        /// </summary>
        private void PintaPagina(Graphics g, int iPagina, float fEscala)
        {
            foreach (Trazo trazo in lstPaginas[iPagina - 1])
            {
                float x1 = (iMargen + trazo.iX1) * fEscala, y1 = (iMargen + trazo.iY1) * fEscala;
                if (trazo.sTexto == null)
                {
                    using (Pen pluma = new Pen(trazo.color))
                    {
                        g.DrawLine(pluma, x1, y1, (iMargen + trazo.iX2) * fEscala, (iMargen + trazo.iY2) * fEscala);
                    }
                }
                else
                {
                    FontFamily familia = trazo.fuente == enumFontName.Arial ? FontFamily.GenericSansSerif : FontFamily.GenericMonospace;
                    using (Font letra = new Font(familia, trazo.fTamano * 20 * fEscala, trazo.bNegrita ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World))
                    using (Brush brocha = new SolidBrush(trazo.color))
                    {
                        g.DrawString(trazo.sTexto, letra, brocha, x1, y1);
                    }
                }
            }
        }

        #endregion

        #region " Punto de conexión de los eventos "

        void IConnectionPointContainer.FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DViewProEvents).GUID)
            {
                throw new COMException("El visor no tiene ese punto de conexión.", CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }

        void IConnectionPointContainer.EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        void IConnectionPoint.Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++iCookie;
            dicReceptores.Add(pdwCookie, (_DViewProEvents)pUnkSink);
        }

        void IConnectionPoint.Unadvise(int dwCookie)
        {
            dicReceptores.Remove(dwCookie);
        }

        void IConnectionPoint.GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_DViewProEvents).GUID;
        }

        void IConnectionPoint.GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        void IConnectionPoint.EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Llama al evento en cada receptor conectado.
        /// </summary>
        private void LanzaEvento(System.Action<_DViewProEvents> evento)
        {
            foreach (_DViewProEvents receptor in new List<_DViewProEvents>(dicReceptores.Values))
            {
                evento(receptor);
            }
        }

        #endregion
    }
}
