/*
 * Connects the generic DTM business object to IO-Link device communication. Values edited in the
 * GUI can be written to the device at once, and each transaction response from the communication
 * module is handed to the command registered for it. During an upload or download the errors from
 * the responses are gathered into one text, which is reported as a single message when the block
 * ends. The field m_UpDownloadErrorList holds that state. A PROCESSING state change must come
 * before the responses, or their errors are not collected.
 */
using System;
using System.Linq;
using System.Text;
using CWGenericBase;
using CWBaseDefinitions;
using System.Xml.Serialization;
using SELBERO.DTM.BusinessObject;
using CWIoLinkCommunication;
using SELBERO.PROTOCOL.IOLINK.Communication;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.General;

namespace SELBERO.PROTOCOL.IOLINK.BusinessObject
{
    /// <summary>
    /// Business Object Klasse für IoLink DTM
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkBaseBo : BaseBo
    {
        /// <summary>
        /// Holds the collected error lines, one per failed transaction, each ending in "\n". Null
        /// means no upload or download is being tracked, which is exactly what UpdownloadActive
        /// tests.
        /// </summary>
        private System.Text.StringBuilder m_UpDownloadErrorList = null;
        /// <summary>
        /// Set only by the constructor. It turns on the immediate device write in WriteGUIValue.
        /// </summary>
        private bool m_OnlineDirectWrite = false;

        /// <summary>
        /// onlinedirectwrite defaults to false, so by default GUI edits go through the base class
        /// only.
        /// </summary>
        public IoLinkBaseBo(string datapath, bool supportonlinevariables, bool onlinedirectwrite = false)
            :base(datapath, supportonlinevariables)
        {
            m_OnlineDirectWrite = onlinedirectwrite;
                    
        }

        /// <summary>
        /// überschreiben von WriteGUIValue
        /// </summary>
        public override bool WriteGUIValue(DATASET enDataSet, int ObjectId, Object Value)
        {
            // A direct write needs all three conditions: the flag, the current dataset and the
            // online state. If any is missing, the call goes straight to the base implementation.
            if (m_OnlineDirectWrite  && enDataSet == DATASET.CURRENTDS && DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE)
            {
                CWGenericDataType obj = GetObject(DATASET.CURRENTDS, ObjectId);
                // Only objects whose name is in ParameterList are written directly. Other objects,
                // or objects without an IoLinkBaseCmd, fall through without a device request.
                if ((object)obj != null && ParameterList.Contains(obj.Name))
                {
                    IoLinkBaseCmd cmd = GetCmd(ObjectId) as IoLinkBaseCmd;
                    if (cmd != null)
                    {
                        // The object gets the new value before the write transaction is requested.
                        // The request result is ignored here, and base.WriteGUIValue still runs
                        // afterwards with the same value.
                        obj.Value = Value;
                        ((CWBaseComm)(IoLinkDeviceComm)CommModule).TransactionRequest(cmd.GetWriteTransaction(CommModule.CommunicationReference, ObjectId), this);
                    }
                }
            }

            // Reached on every path, including after a direct write, so the base bookkeeping
            // always happens.
            return base.WriteGUIValue(enDataSet, ObjectId, Value);
        }
                

        protected override global::SELBERO.DTM.DeviceDescription.DeviceDescriptorList GetDeviceDescriptorList()
        {
            // The descriptor list is built from this object's DataPath. The null and true
            // arguments are passed as they stand.
            return new DeviceDescription.IoLinkDeviceDescriptorList(DataPath, null, true);
        }

        /// <summary>
        /// Wird vom Communication Modul aufgerufen, wenn sich der status des Transactionblocks ändert.
        /// Während eines Up- oder Downloads werden die aufgetretenen Fehler gesammelt und
        /// am Ende als Fehlermeldung ausgegeben.
        /// </summary>
        public override void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
        {
            // The base class handles the state change first. Only download and upload blocks touch
            // the error collector.
            base.OnTransactionBlockStateChange(TBlock, blockState);
            if (TBlock.Type == TRANSACTION_TYPE.DOWNLOAD || TBlock.Type == TRANSACTION_TYPE.UPLOAD)
            {
                // PROCESSING starts a fresh collector and drops any earlier one. Every other
                // state, including ones not listed, lands in the reporting branch.
                switch (blockState)
                {
                    case TBLOCK_STATE.PROCESSING:
                        m_UpDownloadErrorList = new System.Text.StringBuilder();
                        break;
                    default:
                    case TBLOCK_STATE.FAILED:
                    case TBLOCK_STATE.COMPLETE:
                    case TBLOCK_STATE.ABORTED:
                        // A message is raised only if text was collected. The message key is
                        // chosen by block type, and the collector is reset to null only in that
                        // case.
                        if ((object)m_UpDownloadErrorList != null && m_UpDownloadErrorList.Length > 0)
                        {
                            string text = GetLangStringMsg((TBlock.Type == TRANSACTION_TYPE.DOWNLOAD) ? "MsgDownloadError" : "MsgUploadError", m_UpDownloadErrorList.ToString());
                            DTMModule.Events.OnErrorMessage(text);
                            m_UpDownloadErrorList = null;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Von der Basisklasse überschriebene Implementation für Transaction.
        /// Von der Communication mit der Transaktion als Parameter aufgerufen
        /// </summary>
        /// <param name="TInfo">Transaktion</param>
        public override void OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            // Looks up the command by the hash key built with true. If no command is found, it
            // retries with the false variant. An empty key means the response is ignored.
            string hashkey = IoLinkBaseCmd.GetHashKey(TInfo, true);

            if (hashkey != "")
            {
                BaseCmd cmd = null;
                cmd = GetCmd(hashkey);
                if ((object)cmd == null) //try [index.0]
                {
                    hashkey = IoLinkBaseCmd.GetHashKey(TInfo, false);
                    cmd = GetCmd(hashkey);
                }

                if ((object)cmd != null)
                {
                    // Read responses for direct transactions, when online variables are supported,
                    // go to the online dataset only. All other reads fill the default dataset, and
                    // uploads are copied to the online dataset as well.
                    if (TInfo is IOLinkReadTransactionInfo || TInfo is IOLinkReadProcessDataInfo)
                    {
                        if (SupportOnlineVariables && TInfo.Type == TRANSACTION_TYPE.DIRECT)
                        {
                            cmd.OnReadTransactionResponse(DATASET.ONLINEDS, TInfo); //Request direct
                        }
                        else
                        {
                            cmd.OnReadTransactionResponse(TInfo); //Request default
                            if (SupportOnlineVariables && TInfo.Type == TRANSACTION_TYPE.UPLOAD)
                            {
                               cmd.OnReadTransactionResponse(DATASET.ONLINEDS, TInfo); //Request also
                            }
                        }

                        // Errors are recorded only while a collector exists. A communication error
                        // takes precedence over the device error code, and each failed response
                        // adds one line.
                        if (UpdownloadActive)
                        {
                            string errorText = "";
                            if (TInfo is IOLinkReadTransactionInfo)
                            {
                                IOLinkReadTransactionInfo rt = (TInfo as IOLinkReadTransactionInfo);
                                if (TInfo.CommError != COMMUNICATION_ERROR.NO_COMM_ERROR)
                                {
                                    // The subindex is left out when it is 0. For example, index 24
                                    // with subindex 0 and a communication error gives "IoLink
                                    // Index: 24: " followed by the name of the COMMUNICATION_ERROR
                                    // value.
                                    errorText = "IoLink Index: " + rt.ReadIndex.ToString();
                                    if (rt.ReadSubIndex != 0)
                                    {
                                        errorText += " SubIndex: " + rt.ReadSubIndex.ToString();
                                    }
                                    errorText += ": " + TInfo.CommError.ToString();
                                    AddUpDownloadError(errorText);
                                }
                                else if (rt.IoLinkErrorCode != 0)
                                {
                                    errorText = "IoLink Index: " + rt.ReadIndex.ToString();
                                    if (rt.ReadSubIndex != 0)
                                    {
                                        errorText += " SubIndex: " + rt.ReadSubIndex.ToString();
                                    }
                                    errorText += ": ErrorCode: " + rt.IoLinkErrorCode.ToString() + " AdditionalCode: " + rt.IoLinkAdditionalCode.ToString();
                                    AddUpDownloadError(errorText);
                                }
                            }
                            else if (TInfo is IOLinkReadProcessDataInfo)
                            {
                                // Process data reads have no index, so the error line names the
                                // direction instead.
                                IOLinkReadProcessDataInfo rt = (TInfo as IOLinkReadProcessDataInfo);
                                if (TInfo.CommError != COMMUNICATION_ERROR.NO_COMM_ERROR)
                                {
                                    AddUpDownloadError("IoLink ProcessData Direction: " + rt.IoLinkDirection.ToString() + ": " + TInfo.CommError.ToString());
                                }
                                else if (rt.IoLinkErrorCode != 0)
                                {
                                    AddUpDownloadError("IoLink ProcessData Direction: " + rt.IoLinkDirection.ToString() + ": ErrorCode: " + rt.IoLinkErrorCode.ToString() + " AdditionalCode: " + rt.IoLinkAdditionalCode.ToString());
                                }
                            }
                        }

                    }
                    else if (TInfo is IOLinkWriteTransactionInfo)
                    {
                        IOLinkWriteTransactionInfo wt = (TInfo as IOLinkWriteTransactionInfo);
                        if ((object)cmd != null)
                        {
                            // Write responses go to the command's write handler. They are not
                            // sorted by dataset as reads are.
                            cmd.OnWriteTransactionResponse(wt);
                        }

                        // The same error text format as for reads, built from the write index and
                        // subindex.
                        if (UpdownloadActive)
                        {
                            string errorText = "";
                            if ((TInfo.CommError != COMMUNICATION_ERROR.NO_COMM_ERROR))
                            {
                                errorText = "IoLink Index: " + wt.WriteIndex.ToString();
                                if (wt.WriteSubIndex != 0)
                                {
                                    errorText += " SubIndex: " + wt.WriteSubIndex.ToString();
                                }
                                errorText += ": " + TInfo.CommError.ToString();
                                AddUpDownloadError(errorText);
                            }
                            else if (wt.IoLinkErrorCode != 0)
                            {
                                errorText = "IoLink Index: " + wt.WriteIndex.ToString();
                                if (wt.WriteSubIndex != 0)
                                {
                                    errorText += " SubIndex: " + wt.WriteSubIndex.ToString();
                                }
                                errorText += ": ErrorCode: " + wt.IoLinkErrorCode.ToString() + " AdditionalCode: " + wt.IoLinkAdditionalCode.ToString();
                                AddUpDownloadError(errorText);
                            }
                        }
                    }
                    else if (TInfo is IOLinkWriteOutputProcessDataInfo)
                    {
                        // Output process data responses are not passed to the command. They only
                        // add error lines during an upload or download.
                        IOLinkWriteOutputProcessDataInfo wt = (TInfo as IOLinkWriteOutputProcessDataInfo);
                        if (UpdownloadActive)
                        {
                            if (TInfo.CommError != COMMUNICATION_ERROR.NO_COMM_ERROR)
                            {
                                AddUpDownloadError("OutputProcessData: " + TInfo.CommError.ToString());
                            }
                            else if (wt.IoLinkErrorCode != 0)
                            {
                                AddUpDownloadError("OutputProcessData: ErrorCode: " + wt.IoLinkErrorCode.ToString() + " AdditionalCode: " + wt.IoLinkAdditionalCode.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gibt zurück, ob zur Zeit ein up oder download aktiv ist. 
        /// Wird verwendet, um die aufgetretenen errors festzuhalten
        /// </summary>
        protected bool UpdownloadActive
        {
            get
            {
                // True from the PROCESSING state until an error message has been reported for the
                // block.
                return (object)m_UpDownloadErrorList != null;
            }
        }

        /// <summary>
        /// Fügt einen Text der Fehlermeldung hinzu, wenn ein up- oder download aktiv ist.
        /// Wird aufgerufen, wenn eine Transaktion fertig ist, um den Inhalt der aufgetretenen
        /// Fehler speichern zu können
        /// </summary>
        /// <param name="text"></param>
        protected void AddUpDownloadError(string text)
        {
            // Text is dropped when no upload or download is being tracked, so errors outside a
            // block leave no trace.
            if ((object)m_UpDownloadErrorList != null)
            {
                m_UpDownloadErrorList.Append(text);
                m_UpDownloadErrorList.Append("\n");
            }
        }

        /// <summary>
        /// Einzelnes Device Paramter in den Flash des Device zu schreiben.
        /// Da dieses Device keine Eigenen Kommandos hat, wird das von allen Kommandos unterstützt Write Device Paramater Kommando verwendet.
        /// </summary>
        public bool DownloadValue(int objectid, DATASET dataset = DATASET.CURRENTDS)
        {
            bool result = false;
            // Returns false when offline or when the object does not exist in the given dataset.
            // Unlike WriteGUIValue, it does not check ParameterList and does not set the value
            // first.
            if (DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE && (object)GetObject(dataset, objectid) != null )
            {
                // A command that is not an IoLinkBaseCmd also yields false. Otherwise the result
                // is that of TransactionRequest, using the dataset-specific write transaction.
                IoLinkBaseCmd cmd = GetCmd(objectid) as IoLinkBaseCmd;
                if ((object)cmd != null)
                {
                    result = ((CWBaseComm)(IoLinkDeviceComm)CommModule).TransactionRequest(cmd.GetWriteTransaction(CommModule.CommunicationReference, dataset, objectid), this);
                }
            }
            return result;
        }
    }
}
