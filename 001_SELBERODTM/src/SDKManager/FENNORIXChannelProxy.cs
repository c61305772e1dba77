/*
 * Sits between a host SDK manager and an inner module, and to the inner module it acts as the
 * manager. Initialize stores the host manager and hands this proxy to the inner module. After
 * that, manager-side calls go to the stored manager and module-side calls go to the inner module.
 * Object IDs the manager cannot resolve are looked up by name on the GUI channel. DD processing is
 * exposed as the proxy itself and forwarded to the manager's own DD processing, which is fetched
 * once and cached. ReleaseComponents drops every reference.
 */
using CWGenericBase;
using SDKTYPELIBLib;

namespace SELBERO.DTM.SDKManager
{
    public class FENNORIXChannelProxy : ISDKManager, ISDKDDProcessing, ISDKUserInteraction, ISDKOnlineRequest, ISDKModule
    {
        private CWBaseDTM _DTMModule;
        /// <summary>
        /// The wrapped module. Each ISDKModule call below goes to it when it is not null; otherwise
        /// a default is returned.
        /// </summary>
        private ISDKModule _InnerControl;
        /// <summary>
        /// Used only by GetObjectID, both to resolve names the manager does not know and as the
        /// channel stored in the IDs it builds.
        /// </summary>
        private FSSDKGUIChannel _Channel;
        /// <summary>
        /// Set by Initialize, not by the constructor, so members that forward to the manager depend
        /// on Initialize having run first.
        /// </summary>
        private ISDKManager _SDKManager;
        /// <summary>
        /// Cache for the manager's DDProcessing, filled on first use by internalDDProcessing.
        /// </summary>
        private ISDKDDProcessing _DDProcessing;

        public FENNORIXChannelProxy(CWBaseDTM DTMModule, ISDKModule InnerControl, FSSDKGUIChannel Channel)
        {
            _DTMModule = DTMModule;
            _InnerControl = InnerControl;
            _Channel = Channel;
        }

        /// <summary>
        /// Clears every reference, including the DD processing cache. Afterwards the ISDKModule
        /// members return 0, false or null. Members that dereference _SDKManager must not be called
        /// after this.
        /// </summary>
        public void ReleaseComponents()
        {
            _DTMModule = null;
            _InnerControl = null;
            _Channel = null;
            _SDKManager = null;
            _DDProcessing = null;
        }
 
        public ISDKCommServer CreateCommunicationObject()
        {
            return _SDKManager.CreateCommunicationObject();
        }

        public ISDKDDInformation DDInformation
        {
            get { return _SDKManager.DDInformation; }
        }

        /// <summary>
        /// Returns the proxy itself rather than the manager's object, so every ISDKDDProcessing
        /// call passes through this class before it reaches the manager's DD processing.
        /// </summary>
        public ISDKDDProcessing DDProcessing
        {
            get { return this; }
        }

        /// <summary>
        /// Reads the manager's DDProcessing on the first call and keeps it until ReleaseComponents
        /// clears the field. This means Initialize must have stored the manager before any DD
        /// processing member is used.
        /// </summary>
        private ISDKDDProcessing internalDDProcessing
        {
            get {
                if (_DDProcessing == null)
                {
                    _DDProcessing = _SDKManager.DDProcessing;
                }
                return _DDProcessing;
            }
        }

        public enumSDKQueryDisconnectResult DestroyModule(string moduleID)
        {
            return _SDKManager.DestroyModule(moduleID);
        }

        public void FdtPrint(string xmlDocument, ISDKAsyncStatus pAsyncStatus)
        {
            _SDKManager.FdtPrint(xmlDocument, pAsyncStatus);
        }

        public string GetInstanceRelatedPath()
        {
            return _SDKManager.GetInstanceRelatedPath();
        }

        /// <summary>
        /// Asks the manager first; only a null answer falls back to the channel.
        /// </summary>
        public ISDKDDObjectID GetObjectID(enumSDKAccessType enAccessType, string strVarName)
        {
            ISDKDDObjectID id = _SDKManager.GetObjectID(enAccessType, strVarName);

            if (id == null)
            {
                // we retrieve it from our channel
                int varid = _Channel.GetIdByName(strVarName);
                // A channel ID of 0 counts as not found, and null is returned. Example: the
                // manager returns null for a name and the channel returns 17; the result is then a
                // FENNORIXObjectId with ID 17, the requested access type and this channel.
                if (varid != 0)
                {
                    var foid = new FENNORIXObjectId();
                    foid.AccessMode = enAccessType;
                    foid.ID = varid;
                    foid.Channel = _Channel;
                    id = foid;
                }
            }
            return id;
        }

        public ISDKObjectObserver GetObjectObserver(ISDKDDObjectID pDDObject)
        {
            return _SDKManager.GetObjectObserver(pDDObject);
        }

        public string GetProjectRelatedPath()
        {
            return _SDKManager.GetProjectRelatedPath();
        }

        public void LockGUI()
        {
        }

        public void Print(object PrintData, int lType, ISDKAsyncStatus pAsyncStatus)
        {
        }

        public void RequestModule(string moduleID, ISDKAsyncStatus pSDKAsyncObject)
        {
            _SDKManager.RequestModule(moduleID, pSDKAsyncObject);
        }

        public void UnlockGUI()
        {
        }

        public void StartMenu(ISDKDDObjectID pMenuID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.StartMenu(pMenuID, pAsyncStatus);
        }

        public void EnterMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.EnterMenuObject(pMenuID, pElementID, pAsyncStatus);
        }

        public void ExecuteMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExecuteMenuObject(pMenuID, pElementID, NewValue, pAsyncStatus);
        }

        public void ExitMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitMenuObject(pMenuID, pElementID, pAsyncStatus);
        }

        public void ExitMenu(ISDKDDObjectID pMenuID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitMenu(pMenuID, pAsyncStatus);
        }

        public void StartWriteAsOne(ISDKDDObjectID pWriteAsOneID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.StartWriteAsOne(pWriteAsOneID, pAsyncStatus);
        }

        public void ExitWriteAsOne(ISDKDDObjectID pWriteAsOneID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitWriteAsOne(pWriteAsOneID, pAsyncStatus);
        }

        public void ExitWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitWriteAsOneObject(pWriteAsOneID, pElementID, pAsyncStatus);
        }

        public void ExecuteEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExecuteEditDisplayObject(pEditDisplayID, pElementID, NewValue, pAsyncStatus);
        }

        /// <summary>
        /// Goes only to the manager's DD processing, without the channel fallback that GetObjectID
        /// uses.
        /// </summary>
        public ISDKDDObjectID GetDDObjectIDFromName(enumSDKAccessType AccessMode, string ObjectName)
        {
            return this.internalDDProcessing.GetDDObjectIDFromName(AccessMode, ObjectName);
        }

        public void EnterRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.EnterRecordObject(pRecordID, pElementID, pAsyncStatus);
        }

        public void ExitRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitRecordObject(pRecordID, pElementID, pAsyncStatus);
        }

        public void ExecuteRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExecuteRecordObject(pRecordID, pElementID, NewValue, pAsyncStatus);
        }

        public ISDKDDObjectID GetDDObjectIDFromID(enumSDKAccessType AccessMode, int ID)
        {
            return this .internalDDProcessing.GetDDObjectIDFromID(AccessMode, ID);
        }

        public void ExitRecord(ISDKDDObjectID pRecordID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitRecord(pRecordID, pAsyncStatus);
        }

        public void StartRecord(ISDKDDObjectID pRecordID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.StartRecord(pRecordID, pAsyncStatus);
        }

        public void ExitEditDisplay(ISDKDDObjectID pEditDisplayID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitEditDisplay(pEditDisplayID, pAsyncStatus);
        }

        public void ExitEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExitEditDisplayObject(pEditDisplayID, pElementID, pAsyncStatus);
        }

        public void EnterEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.EnterEditDisplayObject(pEditDisplayID, pElementID, pAsyncStatus);
        }

        public void ExecuteWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.ExecuteWriteAsOneObject(pWriteAsOneID, pElementID, NewValue, pAsyncStatus);
        }

        public void StartEditDisplay(ISDKDDObjectID pEditDisplayID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.StartEditDisplay(pEditDisplayID, pAsyncStatus);
        }

        public void EnterWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
        {
            this.internalDDProcessing.EnterWriteAsOneObject(pWriteAsOneID, pElementID, pAsyncStatus);
        }

        /// <summary>
        /// The user-interaction members act only when the manager also implements
        /// ISDKUserInteraction. Otherwise they do nothing and return the enum's 0 value, false, or
        /// a null result.
        /// </summary>
        public enumSDKMessageBoxButton MessageBox(string moduleID, string bstrText, enumSDKMessageBoxTypes enType, enumSDKMessageBoxButtonGroup enButtons, enumSDKMessageBoxButton enDefault)
        {
            enumSDKMessageBoxButton result = 0;
            if (_SDKManager is ISDKUserInteraction) {
                result = ((ISDKUserInteraction)_SDKManager).MessageBox(moduleID, bstrText, enType, enButtons, enDefault);
            }
            return result;
        }

        public void ProgressBar(string moduleID, string bstrTitle, short sValue, bool bShow)
        {
            if (_SDKManager is ISDKUserInteraction) {
                ((ISDKUserInteraction)_SDKManager).ProgressBar(moduleID, bstrTitle, sValue, bShow);
            }
        }

        public void ErrorMessage(string moduleID, string bstrErrorText)
        {
            if (_SDKManager is ISDKUserInteraction) {
                ((ISDKUserInteraction)_SDKManager).ErrorMessage(moduleID, bstrErrorText);
            }
        }

        public bool PrivateDialogEnabled()
        {
            bool result  = false;
            if (_SDKManager is ISDKUserInteraction)
            {
                result = ((ISDKUserInteraction)_SDKManager).PrivateDialogEnabled();
            }
            return result;
        }

        public enumSDKMessageBoxButton InputBox(string moduleID, string bstrText, enumSDKMessageBoxTypes enType, enumSDKMessageBoxButtonGroup enButtons, enumSDKMessageBoxButton enDefault, object varDefault, out object varResult)
        {
            // An out parameter must be assigned on every path, including the one where the manager
            // lacks ISDKUserInteraction, so it starts as null.
            varResult = null;
            enumSDKMessageBoxButton result = 0;
            if (_SDKManager is ISDKUserInteraction)
            {
                result = ((ISDKUserInteraction)_SDKManager).InputBox(moduleID, bstrText, enType, enButtons, enDefault, varDefault, out varResult);
            }
            return result;
        }

        /// <summary>
        /// When the manager does not implement ISDKOnlineRequest, the request is dropped and
        /// pAsyncStatus is not used.
        /// </summary>
        public void RequestOnlineConnection(string bstrModuleId, bool bRequestsOnlineConnection, ISDKAsyncStatus pAsyncStatus)
        {
            if (_SDKManager is ISDKOnlineRequest)
            {
                ((ISDKOnlineRequest)_SDKManager).RequestOnlineConnection(bstrModuleId, bRequestsOnlineConnection, pAsyncStatus);
            }
        }

        /// <summary>
        /// From here on, calls arrive from the host side and are passed to the inner module. A null
        /// inner module, as after ReleaseComponents, turns each call into a no-op that returns the
        /// enum's 0 value, false or null.
        /// </summary>
        public void OnConnectionStatusChange(string strBusID, enumSDKConnectionState enStatus)
        {
            if (_InnerControl != null)
            {
                _InnerControl.OnConnectionStatusChange(strBusID, enStatus);
            }
        }

        public enumSDKQueryDisconnectResult QueryDestroyModule(string strModuleID)
        {
            enumSDKQueryDisconnectResult result = 0;
            if (_InnerControl != null)
            {
                result = _InnerControl.QueryDestroyModule(strModuleID);
            }
            return result;
        }

        public void Disconnect()
        {
            if (_InnerControl != null)
            {
                _InnerControl.Disconnect();
            }
        }

        public void SetPersistentData(object oData)
        {
            if (_InnerControl != null)
            {
                _InnerControl.SetPersistentData(oData);
            }

        }

        public enumSDKQueryDisconnectResult QueryDisconnect()
        {
            enumSDKQueryDisconnectResult result = 0;
            if (_InnerControl != null)
            {
                result = _InnerControl.QueryDisconnect();
            }

            return result;
        }

        public bool OnIdle(int iCount)
        {
            bool result = false;
            if (_InnerControl != null)
            {
                result = _InnerControl.OnIdle(iCount);
            }
            return result;
        }

        /// <summary>
        /// oPrintData is passed by ref so the inner module's changes reach the caller; it stays
        /// unchanged when there is no inner module.
        /// </summary>
        public bool OnPrint(ref object oPrintData, int iType)
        {
            bool result = false;
            if (_InnerControl != null)
            {
                result = _InnerControl.OnPrint(ref oPrintData, iType);
            }
            return result;
        }

        public object GetModuleKey()
        {
            object result = null;
            if (_InnerControl != null)
            {
                result = _InnerControl.GetModuleKey();
            }
            return result;
        }

        /// <summary>
        /// The manager is stored before the inner module is initialized, so calls the inner module
        /// makes back into this proxy already find it. The inner module receives this proxy rather
        /// than the manager, and that routes its object ID and DD processing calls through the
        /// fallback and cache above.
        /// </summary>
        public void Initialize(string strModuleID, int iFunctionId, string strInitialization, ISDKManager SDKManager)
        {
            _SDKManager = SDKManager;
            if (_InnerControl != null)
            {
                _InnerControl.Initialize(strModuleID, iFunctionId, strInitialization, this);
            }
        }

        public object GetPersistentData()
        {
            object result = null;
            if (_InnerControl != null)
            {
                result = _InnerControl.GetPersistentData();
            }
            return result;
        }

        public void OnLanguageIDChange(string strNewLanguageID)
        {
            if (_InnerControl != null)
            {
                _InnerControl.OnLanguageIDChange(strNewLanguageID);
            }
        }

        /// <summary>
        /// strXmlDocument is passed by ref; without an inner module it stays unchanged and false is
        /// returned.
        /// </summary>
        public bool OnFdtPrint(ref string strXmlDocument)
        {
            bool result = false;
            if (_InnerControl != null)
            {
                result = _InnerControl.OnFdtPrint(ref strXmlDocument);
            }

            return result;
        }
    }
}
