/*
 * Adds IO-Link event handling to device communication. Once connect validation succeeds and an
 * event-list variable has been set, a fresh event list is started and a subscribe request is sent;
 * a successful subscribe triggers a request for appeared events. Events then arrive either in that
 * transaction's response or as XML responses carrying the subscribe invoke ID. Both paths go
 * through SaveEvents, which appends the events, rewrites the variable with the whole list and
 * raises IoLinkEventListChanged with only the new ones. Releasing communication sends an
 * unsubscribe request, and its response lets the DTM finish the release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;

using SELBERO.DTM.Communication;
using CWGenericBase;
using CWIoLinkCommunication;
using CWBaseDefinitions;
using SELBERO.PROTOCOL.IOLINK.Events;
using SELBERO.PROTOCOL.IOLINK.Dtm;

namespace SELBERO.PROTOCOL.IOLINK.Communication
{
    [ComVisible(false)]
    public abstract class IoLinkDeviceComm : DeviceComm 
    {
        #region member
        /// <summary>
        /// Created on each successful connect and by ClearEventList. It is guarded by m_LockObject
        /// together with m_EventVariable and m_EventInvokeId.
        /// </summary>
        private List<IoLinkEventData> m_EventList = null;
        private CWGenericDataType m_EventVariable = null;
        /// <summary>
        /// Invoke ID of the subscribe request, used to recognise event responses that arrive as XML
        /// strings.
        /// </summary>
        private string m_EventInvokeId = "";
        private object m_LockObject = new object();
        #endregion
        #region constructors
        public IoLinkDeviceComm():base(){
            Configuration.PerformTransactionsOnDisconnect = true;
        }
        
        public IoLinkDeviceComm(params string[] supportedprotocolids)
            : base(supportedprotocolids)
        {
            Configuration.PerformTransactionsOnDisconnect = true;
        }
        #endregion
        #region private
        /// <summary>
        /// Appends the new events under the lock and serializes the whole accumulated list, one
        /// event per line, each followed by "\n". The event args carry only the batch from this
        /// call. The event is raised and the variable written after the lock is released.
        /// </summary>
        private void SaveEvents(ArrayList list)
        {
            StringBuilder sb = new StringBuilder();
            List<IoLinkEventData> eventlist = new List<IoLinkEventData>();

            lock(m_LockObject){
                IoLinkEventData eventdata = null;

                for (int i = 0; i < list.Count; i ++ )
                {
                    eventdata = list[i] as IoLinkEventData;

                    m_EventList.Add(eventdata);
                    eventlist.Add(eventdata);
                }

                for (int i = 0; i < m_EventList.Count; i ++ )
                {
                    eventdata = m_EventList[i];

                    sb.Append(eventdata.Serialize());
                    sb.Append("\n");
                }
            }

            OnIoLinkEventListChanged(new EventArgsIoLinkEventData(eventlist.AsReadOnly()));

            if (m_EventVariable != null)
            {
                m_EventVariable.Value = sb.ToString();
            }
        }
        #endregion
        #region override IDeviceComm
        /// <summary>
        /// Subscribes only when validation succeeded and an event variable exists; the request is
        /// sent outside the lock.
        /// </summary>
        protected override void OnConnectValidateFinished(bool success)
        {
            base.OnConnectValidateFinished(success);

            IOLinkSubscribeRequestInfo info = null;

            lock (m_LockObject)
            {
                if (success && (m_EventVariable != null))
                {
                    m_EventList = new List<IoLinkEventData>();

                    info = IOLinkSubscribeRequestInfo.MakeTransaction(CommunicationReference);
                    m_EventInvokeId = info.InvokeID;
                }
            }

            if (info != null)
            {
                TransactionRequest(info, this);
            }
        }
        #endregion
        #region internal methods
        /// <summary>
        /// Returns true when an unsubscribe request was started, in which case the release is
        /// completed later from its response. Without an event variable nothing is sent.
        /// </summary>
        internal bool PrepareToReleaseCommunication() {
            bool transactionstarted = false;

            if (m_EventVariable != null) {
                IOLinkUnsubscribeRequestInfo info = IOLinkUnsubscribeRequestInfo.MakeTransaction(CommunicationReference);

                transactionstarted = TransactionRequest(info, this);
            }

            return transactionstarted;
        }
        #endregion
        #region public methods
        /// <summary>
        /// Only the first non-null variable is accepted; later calls return false and keep the
        /// existing one.
        /// </summary>
        public bool SetEventListVariable(CWGenericDataType eventvar){
            
            bool set = false;

            lock(m_LockObject){

                if ((eventvar != null) && (m_EventVariable == null))
                {
                    m_EventVariable = eventvar;
                    set = true;
                }
            }

            return set;
        }

        /// <summary>
        /// Empties both the stored list and the variable text without sending anything to the
        /// device.
        /// </summary>
        public void ClearEventList() {
            lock (m_LockObject) {
                m_EventList = new List<IoLinkEventData>();
            }

            if (m_EventVariable != null) {
                m_EventVariable.Value = "";
            }
        }
        #endregion
        #region events
        public event EventHandler<EventArgsIoLinkEventData> IoLinkEventListChanged;
        protected void OnIoLinkEventListChanged(EventArgsIoLinkEventData e)
        {
            if (IoLinkEventListChanged != null)
            {
                IoLinkEventListChanged(this, e);
            }
        }
        #endregion
        #region override ITransactionCallback
        /// <summary>
        /// Only responses that carry the subscribe invoke ID and contain "AppearedEventsResponse"
        /// are handled here; all others go to the base class. A handled response that fails to
        /// parse is dropped and never reaches the base class.
        /// </summary>
        public override void OnTransactionResponse(string invokeId, string response)
        {
            bool storeresponse = false;

            if ((invokeId == m_EventInvokeId) && 
                (response.IndexOf("AppearedEventsResponse") >= 0))
            {
                XmlDocument xdocument = new XmlDocument();
                XmlNamespaceManager namespacemanager = null;
                
                try
                {
                    xdocument.LoadXml(response);
                    namespacemanager = new XmlNamespaceManager(xdocument.NameTable);
                    // Binds the prefix x used in the XPath below.
                    BaseFunctions.InitializeXMLNSManager(ref namespacemanager, xdocument.DocumentElement, "x");
                }
                catch (Exception)
                {
                    xdocument = null;
                }

                if (xdocument != null)
                {
                    ArrayList eventlist = new ArrayList();

                    XmlNodeList nodelist = xdocument.SelectNodes("//x:FDT/x:AppearedEventsResponse/x:EventData", namespacemanager);
                    foreach (XmlNode node in nodelist)
                    {
                        IoLinkEventData eventdata = new IoLinkEventData(node as XmlElement);
                        eventlist.Add(eventdata);
                    }
                        
                    SaveEvents(eventlist);
                }

                storeresponse = true;
            }

            if (!storeresponse)
            {
                base.OnTransactionResponse(invokeId, response);
            }
        }

		
        /// <summary>
        /// A successful subscribe leads to the appeared-events request, and appeared events are
        /// saved. An unsubscribe response hands control back to the DTM whatever its error state.
        /// Other transaction types are not passed to the base class here.
        /// </summary>
        public override void OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            if (TInfo is IOLinkSubscribeRequestInfo)
            {
                if (TInfo.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR)
                {
                    TransactionRequest(IOLinkAppearedEventsRequestInfo.MakeTransaction(CommunicationReference), this);
                }
            }
            else if (TInfo is IOLinkAppearedEventsRequestInfo)
            {
                IOLinkAppearedEventsRequestInfo info = TInfo as IOLinkAppearedEventsRequestInfo;
                SaveEvents(info.EventList);
            }
            else if (TInfo is IOLinkUnsubscribeRequestInfo) {
                ((IoLinkDeviceDTM)DTMModule).DoPrepareToReleaseCommunication();
            }
        }
        #endregion
    }
}
