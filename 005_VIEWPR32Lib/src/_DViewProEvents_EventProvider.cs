/*
 * Connects .NET event subscribers to events raised by a COM object, using the COM connection-point
 * protocol. The constructor only keeps the object as a connection-point container. The first add
 * accessor of any event calls Init, which looks up one connection point and starts a sink-helper
 * list that every event shares. Each add creates a new helper that holds one delegate, advises it
 * on the connection point and records the returned cookie. Each remove finds the first helper
 * whose matching delegate equals the handler, unadvises its cookie and drops it; when the last
 * helper in the shared list goes, the connection point is released and both fields are cleared, so
 * a later add starts over with Init.
 */
namespace VIEWPR32Lib
{

    internal sealed partial class _DViewProEvents_EventProvider : System.IDisposable
    {
        /// <summary>
        /// Runs only from an add accessor, inside the lock, when m_ConnectionPoint is null. That
        /// happens on the very first subscription, or on the first one after the last handler was
        /// removed. It asks the container for one connection point and replaces the helper list
        /// with a new empty one, so any earlier list is discarded.
        /// </summary>
        private void Init()
        {

            // Receives the out value of FindConnectionPoint. Using a local means the field is
            // assigned only after the call has returned normally.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pIConnectionPoint = null;
            // Selects which connection point the container hands back. Every event in this class
            // goes through Init, so all of them share this single identifier and one connection
            // point.
            System.Guid IID__DViewProEvents = new System.Guid(new byte[] { 194, 192, 185, 241, 22, 45, 212, 17, 153, 221, 170, 216, 193, 244, 81, 38 });
            // If this call throws, the assignment below never runs and m_ConnectionPoint stays
            // null. The next add accessor then tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID__DViewProEvents, out pIConnectionPoint);
            // A non-null m_ConnectionPoint is what every add accessor tests to decide whether Init
            // must run first.
            m_ConnectionPoint = pIConnectionPoint;

            // One list for all events: every helper from every event's add goes here, and each
            // remove accessor uses the total size of this list to decide whether to release the
            // connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();

        }

        /// <summary>
        /// Each add, whatever the handler, gets its own sink helper and its own Advise cookie.
        /// Subscribing the same handler twice therefore makes two helpers and two registrations on
        /// the COM side, and each remove takes out just one of them, the one added earliest.
        /// </summary>
        public event _DViewProEvents_ErrorEventHandler Error
        {
            add
            {
                // Locking the provider instance makes the Init check, Advise and the list append
                // one step. Two threads adding at once therefore cannot both see a null connection
                // point and run Init twice. The same lock guards every add and remove of every
                // event on this provider.
                lock (this)
                {

                    // Connection is lazy: the constructor looks nothing up. Whichever event gets
                    // its first handler, including the first one after all handlers were removed,
                    // creates the connection point and a fresh list here.
                    if (m_ConnectionPoint == null)
                        Init();

                    // One helper per subscription, not per event. The helper is the sink object
                    // handed to the connection point, so it is what the COM source calls back
                    // into.
                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    // Registers the helper with the COM source, which returns a cookie for this
                    // one registration. If Advise throws, the helper is never given a delegate or
                    // added to the list, so a later remove has nothing to find.
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    // The cookie has to stay with the helper, because Unadvise in the remove
                    // accessor needs exactly this value to cancel this registration and no other.
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    // Only the Error field is set on this helper; its other delegate fields stay
                    // null. That is why the remove accessors of the other events pass over it.
                    pEventSinkHelper.m_ErrorDelegate = value;
                    // Appended last, after Advise has succeeded, so the list holds only registered
                    // helpers. For example, with one Error and one KeyEvent subscriber the list
                    // has 2 entries.
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                // Same lock as the add accessors, so a remove cannot interleave with an add that
                // is about to run Init or append to the list.
                lock (this)
                {

                    // The list is null when nothing has been added yet, or after the last helper
                    // was removed. In either case removing does nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        // Size taken before any removal, counting helpers of all events. This
                        // pre-removal value, not the count afterwards, decides below whether the
                        // helper being removed was the last one.
                        int nCount = m_aEventSinkHelpers.Count;

                        // Scans from the front, so when one handler was added twice the earliest
                        // matching helper is the one that goes.
                        for (int i = 0; i < nCount; i++)
                        {
                            // The cast holds because the add accessors put nothing but sink
                            // helpers into this list.
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // The null check passes over helpers that belong to other events,
                            // since their Error field is null. Delegate.Equals compares target and
                            // method, so a handler rebuilt from the same method on the same object
                            // still matches. Removing null never matches anything, because the
                            // first condition fails.
                            if ((pEventSinkHelper.m_ErrorDelegate != null) && pEventSinkHelper.m_ErrorDelegate.Equals(value))
                            {
                                // Taken out of the list before Unadvise runs. If Unadvise throws,
                                // the helper is already gone from the list and will not be found
                                // again.
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Ends this helper's registration with the COM source, using the
                                // cookie that add stored on it.
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                // nCount <= 1 means the helper just removed was the only one left,
                                // counting all events. Example: with Error and KeyEvent
                                // subscribed, nCount is 2 when the Error handler is removed, so
                                // the connection stays. A later KeyEvent removal sees nCount 1 and
                                // releases it.
                                if (nCount <= 1)
                                {
                                    // Decrements the runtime callable wrapper's reference count
                                    // for the connection point. This happens only once no helpers
                                    // remain in the list.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Clearing this is what makes the next add accessor call Init
                                    // again.
                                    m_ConnectionPoint = null;
                                    // Keeps the two fields in step, both null or both set. The add
                                    // path relies on this: when the connection point is non-null
                                    // it appends to the list without checking it.
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops after the first match. The loop bound is the pre-removal
                                // size, so carrying on after RemoveAt would shift the indices and
                                // step past the end of the list, or hit the list after it was set
                                // to null.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as Error, except the handler lives in the NewParagraphLine field. A helper
        /// created here is found only by this event's remove. Adding h here and then removing h
        /// from Error changes nothing, because the Error field on that helper is null.
        /// </summary>
        public event _DViewProEvents_NewParagraphLineEventHandler NewParagraphLine
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    // The field this event's remove loop tests. Setting a different field here
                    // would make the handler impossible to remove through this event.
                    pEventSinkHelper.m_NewParagraphLineDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewParagraphLineDelegate != null) && pEventSinkHelper.m_NewParagraphLineDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shares the single connection point and the single list with every other event, so
        /// subscribing here when another event already has handlers skips Init and only adds one
        /// more registration.
        /// </summary>
        public event _DViewProEvents_NewTableCellAfterEventHandler NewTableCellAfter
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewTableCellAfterDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewTableCellAfterDelegate != null) && pEventSinkHelper.m_NewTableCellAfterDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                // Trace with three helpers, one each on Error, NewTableCell and
                                // this event. Removing this handler sees nCount 3 and keeps the
                                // connection. Removing the other two then sees 2 and then 1, and
                                // only that last removal releases the connection point.
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribing, unsubscribing and subscribing again is a full cycle. The first add runs
        /// Init, the remove of the only helper releases and clears everything, and the second add
        /// finds m_ConnectionPoint null and runs Init again, getting a new connection point and a
        /// new list.
        /// </summary>
        public event _DViewProEvents_NewTableCellEventHandler NewTableCell
        {
            add
            {
                lock (this)
                {

                    // Also true after a release: a null connection point here means the shared
                    // list is null too, and Init is what recreates it before the Add call below.
                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewTableCellDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewTableCellDelegate != null) && pEventSinkHelper.m_NewTableCellDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every Advise returns its own cookie. Two subscriptions here, even of the same handler,
        /// are therefore two separate registrations that are cancelled one at a time.
        /// </summary>
        public event _DViewProEvents_NewPolyPointEventHandler NewPolyPoint
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewPolyPointDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewPolyPointDelegate != null) && pEventSinkHelper.m_NewPolyPointDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Cancels only the registration matched in this pass. Any other
                                // helper that holds the same handler keeps its own cookie and
                                // stays advised until a later remove.
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null handler can still be added. It gets a helper, an Advise and a list slot like any
        /// other. The remove accessor below never matches null, so that helper and its registration
        /// remain while the connection point is held.
        /// </summary>
        public event _DViewProEvents_NewPrintJobEventHandler NewPrintJob
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewPrintJobDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Both parts are needed: the null test alone would remove the first
                            // print-job helper regardless of handler, and Equals alone would not
                            // be reached safely on another event's helper whose field is null.
                            if ((pEventSinkHelper.m_NewPrintJobDelegate != null) && pEventSinkHelper.m_NewPrintJobDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removing a handler that was never added scans the whole list, finds no match and leaves
        /// everything as it was. The connection point is kept even when nCount is 1, because
        /// release happens only inside the matching branch.
        /// </summary>
        public event _DViewProEvents_NewPrintJobAfterEventHandler NewPrintJobAfter
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewPrintJobAfterDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A match must be on this event's field. The same delegate subscribed
                            // to NewPrintJob is never removed by this event's remove.
                            if ((pEventSinkHelper.m_NewPrintJobAfterDelegate != null) && pEventSinkHelper.m_NewPrintJobAfterDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscription order across events does not matter for release: whichever remove empties
        /// the shared list is the one that releases the connection point, even if it belongs to a
        /// different event than the first add.
        /// </summary>
        public event _DViewProEvents_NewPrintPageEventHandler NewPrintPage
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewPrintPageDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewPrintPageDelegate != null) && pEventSinkHelper.m_NewPrintPageDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A combined handler such as a + b added in one step makes one helper holding the
        /// multicast delegate. Equals compares whole invocation lists, so removing only a finds no
        /// match and leaves that helper advised.
        /// </summary>
        public event _DViewProEvents_NewPrintPageAfterEventHandler NewPrintPageAfter
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    // The whole value, multicast or single, is stored as one delegate on one
                    // helper; this accessor does not split it into separate registrations.
                    pEventSinkHelper.m_NewPrintPageAfterDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewPrintPageAfterDelegate != null) && pEventSinkHelper.m_NewPrintPageAfterDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the list is empty but the connection point has already been released, this add runs
        /// Init first. Advise is always called on the connection point that is current at the
        /// moment of the call.
        /// </summary>
        public event _DViewProEvents_MouseEventEventHandler MouseEvent
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_MouseEventDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_MouseEventDelegate != null) && pEventSinkHelper.m_MouseEventDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                // The check uses the count taken before removal. By this point the
                                // list has already shrunk by one, so testing the live count for
                                // zero would be the equivalent.
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holding the lock across the whole add means a concurrent remove of the last helper on
        /// another thread either finishes first, and this add then runs Init, or waits until this
        /// add has appended its helper.
        /// </summary>
        public event _DViewProEvents_NewPageBeforeEventHandler NewPageBefore
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewPageBeforeDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewPageBeforeDelegate != null) && pEventSinkHelper.m_NewPageBeforeDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    // Reached only when the list has become empty, so no remaining
                                    // helper still refers to a cookie on this connection point.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are matched per event and per helper, not counted per handler. Adding h three
        /// times and removing it twice leaves one helper holding h, still advised.
        /// </summary>
        public event _DViewProEvents_NewPageAfterEventHandler NewPageAfter
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewPageAfterDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewPageAfterDelegate != null) && pEventSinkHelper.m_NewPageAfterDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                // Release depends on the whole list, not on this event alone.
                                // Removing the last NewPageAfter handler keeps the connection when
                                // handlers of other events remain.
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like the others, each subscription costs one Advise round trip to the COM source and one
        /// list entry. The list grows linearly with the number of handlers across all events.
        /// </summary>
        public event _DViewProEvents_NewLineRTFEventHandler NewLineRTF
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewLineRTFDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        // Linear scan over all helpers of all events. Helpers of other events are
                        // skipped by the null check, not by a separate list.
                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewLineRTFDelegate != null) && pEventSinkHelper.m_NewLineRTFDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same identifier, connection point and list as NewLineRTF and every other event
        /// here. Handlers of the two are kept apart only by which delegate field each helper
        /// carries.
        /// </summary>
        public event _DViewProEvents_NewTableCellRTFEventHandler NewTableCellRTF
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    // The cookie is written into the local before being copied onto the helper. If
                    // Advise throws, the helper never gets a cookie and is never added.
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewTableCellRTFDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewTableCellRTFDelegate != null) && pEventSinkHelper.m_NewTableCellRTFDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A helper created by this add carries only m_ScriptMessageDelegate. Its presence in the
        /// list still counts toward nCount in every other event's remove, so it keeps the
        /// connection alive for them.
        /// </summary>
        public event _DViewProEvents_ScriptMessageEventHandler ScriptMessage
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_ScriptMessageDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_ScriptMessageDelegate != null) && pEventSinkHelper.m_ScriptMessageDelegate.Equals(value))
                            {
                                // RemoveAt uses the index found in this scan while the lock is
                                // held, so no other accessor can shift the list between finding
                                // and removing.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove looks only at the list, not at the COM side. If an Advise had failed, nothing was
        /// added, so there is nothing here to unadvise either.
        /// </summary>
        public event _DViewProEvents_ObjectPositionAfterEventHandler ObjectPositionAfter
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_ObjectPositionAfterDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_ObjectPositionAfterDelegate != null) && pEventSinkHelper.m_ObjectPositionAfterDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Once cleared, no remove accessor can act until an add runs
                                    // again, because each one first checks the list for null.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every add allocates a new helper even when the same handler is already present. Nothing
        /// is shared between subscriptions except the connection point and the list.
        /// </summary>
        public event _DViewProEvents_PrintAbortEventHandler PrintAbort
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_PrintAbortDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Equality is by delegate value, not by reference. A second delegate
                            // instance built from the same method and target as the stored one
                            // still matches.
                            if ((pEventSinkHelper.m_PrintAbortDelegate != null) && pEventSinkHelper.m_PrintAbortDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the other events: the first add ever, or the first after a full release, pays
        /// for the FindConnectionPoint call made in Init, and later adds only Advise.
        /// </summary>
        public event _DViewProEvents_PrintDialogAfterEventHandler PrintDialogAfter
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_PrintDialogAfterDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_PrintDialogAfterDelegate != null) && pEventSinkHelper.m_PrintDialogAfterDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Cancelling this registration does not touch the helpers of other
                                // events, which keep their own cookies on the same connection
                                // point.
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The add and remove accessors of this event are independent of NewObjectAfter's. A
        /// handler must be removed through the same event it was added to.
        /// </summary>
        public event _DViewProEvents_NewObjectEventHandler NewObject
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewObjectDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Helpers added by NewObjectAfter have a null NewObject field and are
                            // passed over here, even when the same handler object was added to
                            // both events.
                            if ((pEventSinkHelper.m_NewObjectDelegate != null) && pEventSinkHelper.m_NewObjectDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paired with NewObject only by name. Each event has its own delegate field on the helper,
        /// its own add and remove, and the same shared list.
        /// </summary>
        public event _DViewProEvents_NewObjectAfterEventHandler NewObjectAfter
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewObjectAfterDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewObjectAfterDelegate != null) && pEventSinkHelper.m_NewObjectAfterDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                // With one helper left, nCount is 1 and this branch runs. With
                                // zero the loop body never runs, so the branch cannot be reached
                                // on an empty list.
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribing here before any other event runs Init, so the connection point's lifetime
        /// starts with whichever event first gets a handler.
        /// </summary>
        public event _DViewProEvents_UpdateDocumentEventHandler UpdateDocument
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_UpdateDocumentDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    // A remove that arrives after a full release, for a handler already removed,
                    // stops here and changes nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_UpdateDocumentDelegate != null) && pEventSinkHelper.m_UpdateDocumentDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any handler passed to add is kept on the helper, so the subscriber object stays
        /// reachable from this provider until the matching remove succeeds.
        /// </summary>
        public event _DViewProEvents_DragAndDropMouseUpEventHandler DragAndDropMouseUp
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_DragAndDropMouseUpDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_DragAndDropMouseUpDelegate != null) && pEventSinkHelper.m_DragAndDropMouseUpDelegate.Equals(value))
                            {
                                // After this the helper is no longer referenced by the list. The
                                // helper and the handler it holds stay reachable only through
                                // whatever the COM side still holds until Unadvise returns.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each add and each successful remove changes the shared list by exactly one entry, so the
        /// list size always equals the number of live registrations across all events.
        /// </summary>
        public event _DViewProEvents_NewFontEventHandler NewFont
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_NewFontDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_NewFontDelegate != null) && pEventSinkHelper.m_NewFontDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                // Example with one helper: nCount is 1, RemoveAt empties the list,
                                // Unadvise cancels the registration, and then the connection point
                                // is released and both fields are set to null.
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the COM object raises this event while no helper holds a ScrollChange delegate, no
        /// handler here is reached. Only helpers advised through this add carry one.
        /// </summary>
        public event _DViewProEvents_ScrollChangeEventHandler ScrollChange
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_ScrollChangeDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only the ScrollChange field is compared, so this accessor never
                            // removes a helper created by MouseSelect or KeyEvent, even when the
                            // same handler was used.
                            if ((pEventSinkHelper.m_ScrollChangeDelegate != null) && pEventSinkHelper.m_ScrollChangeDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy setup and release as every other event. After the last handler of any event is
        /// removed, the next MouseSelect add starts from a fresh connection point.
        /// </summary>
        public event _DViewProEvents_MouseSelectEventHandler MouseSelect
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_MouseSelectDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_MouseSelectDelegate != null) && pEventSinkHelper.m_MouseSelectDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Cancels exactly one registration. If the same handler was added
                                // here twice, one helper and its cookie remain after this call.
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Last of the events, with the same shared list and lock. Removing the final KeyEvent
        /// handler releases the connection only when no helper of any event is left.
        /// </summary>
        public event _DViewProEvents_KeyEventEventHandler KeyEvent
        {
            add
            {
                lock (this)
                {

                    if (m_ConnectionPoint == null)
                        Init();

                    _DViewProEvents_SinkHelper pEventSinkHelper = new _DViewProEvents_SinkHelper();

                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(pEventSinkHelper, out pdwCookie);
                    pEventSinkHelper.m_dwCookie = pdwCookie;

                    pEventSinkHelper.m_KeyEventDelegate = value;
                    m_aEventSinkHelpers.Add(pEventSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {

                    if (m_aEventSinkHelpers != null)
                    {
                        int nCount = m_aEventSinkHelpers.Count;

                        for (int i = 0; i < nCount; i++)
                        {
                            _DViewProEvents_SinkHelper pEventSinkHelper = (_DViewProEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((pEventSinkHelper.m_KeyEventDelegate != null) && pEventSinkHelper.m_KeyEventDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);
                                if (nCount <= 1)
                                {
                                    // Skipped when other helpers remain. In that case only this
                                    // helper's registration ends and the connection point stays in
                                    // use.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the container only. No connection point is looked up and nothing is advised until
        /// some event's add accessor runs. The cast throws InvalidCastException when the object
        /// does not support IConnectionPointContainer, so that failure shows up at construction
        /// rather than at first subscription.
        /// </summary>
        public _DViewProEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        /// <summary>
        /// Runs the type's Finalize method through reflection, since C# code cannot call it
        /// directly, and then stops the garbage collector from running the finalizer again.
        /// Whatever cleanup disposal performs therefore happens inside that Finalize call.
        /// </summary>
        public void Dispose()
        {
            // Looks up Finalize among the non-public instance methods and invokes it on this
            // instance with no arguments. An exception thrown inside it reaches the caller wrapped
            // in TargetInvocationException.
            typeof(_DViewProEvents_EventProvider)
                .GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(this, null);
            // Runs after the Finalize call so the same work is not repeated when the object is
            // collected. If Invoke throws, this line is skipped and the finalizer stays
            // registered.
            System.GC.SuppressFinalize(this);
        }
    }
}
