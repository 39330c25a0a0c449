// Sustituto de la parte de la biblioteca de tipos del visor de reportes ActiveX (VIEWPR32Lib) que
// usa _DViewProEvents_EventProvider (parte 005): los delegados de los eventos, la interfaz de
// eventos _DViewProEvents, el receptor que llama a los delegados y la otra mitad del proveedor
// (sus campos y su finalizador). Los eventos no llevan argumentos: la biblioteca real no está aquí.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace VIEWPR32Lib
{
    public delegate void _DViewProEvents_ErrorEventHandler();
    public delegate void _DViewProEvents_NewParagraphLineEventHandler();
    public delegate void _DViewProEvents_NewTableCellAfterEventHandler();
    public delegate void _DViewProEvents_NewTableCellEventHandler();
    public delegate void _DViewProEvents_NewPolyPointEventHandler();
    public delegate void _DViewProEvents_NewPrintJobEventHandler();
    public delegate void _DViewProEvents_NewPrintJobAfterEventHandler();
    public delegate void _DViewProEvents_NewPrintPageEventHandler();
    public delegate void _DViewProEvents_NewPrintPageAfterEventHandler();
    public delegate void _DViewProEvents_MouseEventEventHandler();
    public delegate void _DViewProEvents_NewPageBeforeEventHandler();
    public delegate void _DViewProEvents_NewPageAfterEventHandler();
    public delegate void _DViewProEvents_NewLineRTFEventHandler();
    public delegate void _DViewProEvents_NewTableCellRTFEventHandler();
    public delegate void _DViewProEvents_ScriptMessageEventHandler();
    public delegate void _DViewProEvents_ObjectPositionAfterEventHandler();
    public delegate void _DViewProEvents_PrintAbortEventHandler();
    public delegate void _DViewProEvents_PrintDialogAfterEventHandler();
    public delegate void _DViewProEvents_NewObjectEventHandler();
    public delegate void _DViewProEvents_NewObjectAfterEventHandler();
    public delegate void _DViewProEvents_UpdateDocumentEventHandler();
    public delegate void _DViewProEvents_DragAndDropMouseUpEventHandler();
    public delegate void _DViewProEvents_NewFontEventHandler();
    public delegate void _DViewProEvents_ScrollChangeEventHandler();
    public delegate void _DViewProEvents_MouseSelectEventHandler();
    public delegate void _DViewProEvents_KeyEventEventHandler();


    /// <summary>
    /// Interfaz de eventos del visor: un método por evento. El visor la llama en cada receptor
    /// conectado a su punto de conexión.
    /// </summary>
    [ComImport, Guid("F1B9C0C2-2D16-11D4-99DD-AAD8C1F45126"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DViewProEvents
    {
        /// <summary>
        /// Unlike a dispinterface imported from the type library, whose members carry DispId
        /// attributes, these methods have none, so nothing here maps an event to the dispatch ID it
        /// is raised with; the viewer stub only reaches them as plain managed calls.
        /// </summary>
        void Error();
        void NewParagraphLine();
        void NewTableCellAfter();
        void NewTableCell();
        void NewPolyPoint();
        void NewPrintJob();
        void NewPrintJobAfter();
        void NewPrintPage();
        void NewPrintPageAfter();
        void MouseEvent();
        void NewPageBefore();
        void NewPageAfter();
        void NewLineRTF();
        void NewTableCellRTF();
        void ScriptMessage();
        void ObjectPositionAfter();
        void PrintAbort();
        void PrintDialogAfter();
        void NewObject();
        void NewObjectAfter();
        void UpdateDocument();
        void DragAndDropMouseUp();
        void NewFont();
        void ScrollChange();
        void MouseSelect();
        void KeyEvent();
    }


    /// <summary>
    /// Receptor de los eventos del visor: cada uno guarda el delegado de un solo evento y la
    /// cookie con que se conectó, y llama al delegado cuando el visor lanza ese evento.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _DViewProEvents_SinkHelper : _DViewProEvents
    {
        public int m_dwCookie;
        public _DViewProEvents_ErrorEventHandler m_ErrorDelegate;
        public _DViewProEvents_NewParagraphLineEventHandler m_NewParagraphLineDelegate;
        public _DViewProEvents_NewTableCellAfterEventHandler m_NewTableCellAfterDelegate;
        public _DViewProEvents_NewTableCellEventHandler m_NewTableCellDelegate;
        public _DViewProEvents_NewPolyPointEventHandler m_NewPolyPointDelegate;
        public _DViewProEvents_NewPrintJobEventHandler m_NewPrintJobDelegate;
        public _DViewProEvents_NewPrintJobAfterEventHandler m_NewPrintJobAfterDelegate;
        public _DViewProEvents_NewPrintPageEventHandler m_NewPrintPageDelegate;
        public _DViewProEvents_NewPrintPageAfterEventHandler m_NewPrintPageAfterDelegate;
        public _DViewProEvents_MouseEventEventHandler m_MouseEventDelegate;
        public _DViewProEvents_NewPageBeforeEventHandler m_NewPageBeforeDelegate;
        public _DViewProEvents_NewPageAfterEventHandler m_NewPageAfterDelegate;
        public _DViewProEvents_NewLineRTFEventHandler m_NewLineRTFDelegate;
        public _DViewProEvents_NewTableCellRTFEventHandler m_NewTableCellRTFDelegate;
        public _DViewProEvents_ScriptMessageEventHandler m_ScriptMessageDelegate;
        public _DViewProEvents_ObjectPositionAfterEventHandler m_ObjectPositionAfterDelegate;
        public _DViewProEvents_PrintAbortEventHandler m_PrintAbortDelegate;
        public _DViewProEvents_PrintDialogAfterEventHandler m_PrintDialogAfterDelegate;
        public _DViewProEvents_NewObjectEventHandler m_NewObjectDelegate;
        public _DViewProEvents_NewObjectAfterEventHandler m_NewObjectAfterDelegate;
        public _DViewProEvents_UpdateDocumentEventHandler m_UpdateDocumentDelegate;
        public _DViewProEvents_DragAndDropMouseUpEventHandler m_DragAndDropMouseUpDelegate;
        public _DViewProEvents_NewFontEventHandler m_NewFontDelegate;
        public _DViewProEvents_ScrollChangeEventHandler m_ScrollChangeDelegate;
        public _DViewProEvents_MouseSelectEventHandler m_MouseSelectDelegate;
        public _DViewProEvents_KeyEventEventHandler m_KeyEventDelegate;

        public void Error() { if (m_ErrorDelegate != null) m_ErrorDelegate(); }
        public void NewParagraphLine() { if (m_NewParagraphLineDelegate != null) m_NewParagraphLineDelegate(); }
        public void NewTableCellAfter() { if (m_NewTableCellAfterDelegate != null) m_NewTableCellAfterDelegate(); }
        public void NewTableCell() { if (m_NewTableCellDelegate != null) m_NewTableCellDelegate(); }
        public void NewPolyPoint() { if (m_NewPolyPointDelegate != null) m_NewPolyPointDelegate(); }
        public void NewPrintJob() { if (m_NewPrintJobDelegate != null) m_NewPrintJobDelegate(); }
        public void NewPrintJobAfter() { if (m_NewPrintJobAfterDelegate != null) m_NewPrintJobAfterDelegate(); }
        public void NewPrintPage() { if (m_NewPrintPageDelegate != null) m_NewPrintPageDelegate(); }
        public void NewPrintPageAfter() { if (m_NewPrintPageAfterDelegate != null) m_NewPrintPageAfterDelegate(); }
        public void MouseEvent() { if (m_MouseEventDelegate != null) m_MouseEventDelegate(); }
        public void NewPageBefore() { if (m_NewPageBeforeDelegate != null) m_NewPageBeforeDelegate(); }
        public void NewPageAfter() { if (m_NewPageAfterDelegate != null) m_NewPageAfterDelegate(); }
        public void NewLineRTF() { if (m_NewLineRTFDelegate != null) m_NewLineRTFDelegate(); }
        public void NewTableCellRTF() { if (m_NewTableCellRTFDelegate != null) m_NewTableCellRTFDelegate(); }
        public void ScriptMessage() { if (m_ScriptMessageDelegate != null) m_ScriptMessageDelegate(); }
        public void ObjectPositionAfter() { if (m_ObjectPositionAfterDelegate != null) m_ObjectPositionAfterDelegate(); }
        public void PrintAbort() { if (m_PrintAbortDelegate != null) m_PrintAbortDelegate(); }
        public void PrintDialogAfter() { if (m_PrintDialogAfterDelegate != null) m_PrintDialogAfterDelegate(); }
        public void NewObject() { if (m_NewObjectDelegate != null) m_NewObjectDelegate(); }
        public void NewObjectAfter() { if (m_NewObjectAfterDelegate != null) m_NewObjectAfterDelegate(); }
        public void UpdateDocument() { if (m_UpdateDocumentDelegate != null) m_UpdateDocumentDelegate(); }
        public void DragAndDropMouseUp() { if (m_DragAndDropMouseUpDelegate != null) m_DragAndDropMouseUpDelegate(); }
        public void NewFont() { if (m_NewFontDelegate != null) m_NewFontDelegate(); }
        public void ScrollChange() { if (m_ScrollChangeDelegate != null) m_ScrollChangeDelegate(); }
        public void MouseSelect() { if (m_MouseSelectDelegate != null) m_MouseSelectDelegate(); }
        public void KeyEvent() { if (m_KeyEventDelegate != null) m_KeyEventDelegate(); }
    }


    internal sealed partial class _DViewProEvents_EventProvider
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private IConnectionPoint m_ConnectionPoint;
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Desconecta todos los receptores que siguen conectados y suelta el punto de conexión;
        /// Dispose lo llama. Los errores se ignoran.
        /// </summary>
        ~_DViewProEvents_EventProvider()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint != null)
                    {
                        foreach (_DViewProEvents_SinkHelper pEventSinkHelper in m_aEventSinkHelpers)
                        {
                            m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
