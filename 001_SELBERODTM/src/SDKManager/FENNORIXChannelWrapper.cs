/*
 * Presents one GUI channel as an ISDKManager by forwarding every member to a shared
 * FENNORIXManager. Only GetObjectID adds anything: it passes the channel along with the access
 * type and name, so the manager resolves the variable for that channel. The wrapper holds no state
 * beyond the two references set in the constructor.
 */
using SDKTYPELIBLib;

namespace SELBERO.DTM.SDKManager
{
    public class FENNORIXChannelWrapper : ISDKManager
    {
        #region private members

        FENNORIXManager m_XPManager = null;

        /// <summary>
        /// The channel this wrapper stands for; read only by GetObjectID.
        /// </summary>
        FSSDKGUIChannel m_Channel;

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FENNORIXChannelWrapper(FSSDKGUIChannel Channel, FENNORIXManager XPManager)
        {
            m_Channel = Channel;
            m_XPManager = XPManager;
        }

        public ISDKDDProcessing DDProcessing
        {
            get { return m_XPManager.DDProcessing; }
        }

        public void FdtPrint(string xmlDocument, ISDKAsyncStatus pAsyncStatus)
        {
            m_XPManager.FdtPrint(xmlDocument, pAsyncStatus);
        }

        public ISDKCommServer CreateCommunicationObject()
        {
            return m_XPManager.CreateCommunicationObject();
        }

        public void UnlockGUI()
        {
            m_XPManager.UnlockGUI();
        }

        public ISDKDDObjectID GetObjectID(enumSDKAccessType enAccessType, string bstrVarName)
        {
            // The stored channel goes in as the first argument; this is the one place the wrapper
            // adds information to a forwarded call.
            return m_XPManager.GetObjectID(m_Channel, enAccessType, bstrVarName);
        }

        public ISDKDDInformation DDInformation
        {
            get { return m_XPManager.DDInformation; }
        }

        public void RequestModule(string moduleID, ISDKAsyncStatus pSDKAsyncObject)
        {
            m_XPManager.RequestModule(moduleID, pSDKAsyncObject);
        }

        public void Print(object PrintData, int lType, ISDKAsyncStatus pAsyncStatus)
        {
            m_XPManager.Print(PrintData, lType, pAsyncStatus);
        }


        public string GetInstanceRelatedPath()
        {
            return m_XPManager.GetInstanceRelatedPath();
        }

        public string GetProjectRelatedPath()
        {
            return m_XPManager.GetProjectRelatedPath();
        }

        public void LockGUI()
        {
            m_XPManager.LockGUI();
        }

        public ISDKObjectObserver GetObjectObserver(ISDKDDObjectID pDDObject)
        {
            return m_XPManager.GetObjectObserver(pDDObject);
        }

        public enumSDKQueryDisconnectResult DestroyModule(string moduleID)
        {
            return m_XPManager.DestroyModule(moduleID);
        }
    }
}
