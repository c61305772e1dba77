using System;
using System.Collections;

namespace SELBERO.DTM.SDKManager
{
    internal class FENNORIXObjectId : SDKTYPELIBLib.ISDKDDObjectID
    {
        #region data
        private SDKTYPELIBLib.enumSDKAccessType m_enDDAccessType;
        private int m_lID;
        private FSSDKGUIChannel m_Channel;
        #endregion

        public FENNORIXObjectId()
        {
        }

        internal FSSDKGUIChannel Channel
        {
            get { return m_Channel; }
            set { m_Channel = value; }
        }

        public SDKTYPELIBLib.enumSDKAccessType AccessMode
        {
            get { return m_enDDAccessType; }
            set { m_enDDAccessType = value; }
        }

        public int ID
        {
            get { return m_lID; }
            set { m_lID = value; }
        }
    }

    public class FENNORIXObjectObserver : SDKTYPELIBLib.ISDKObjectObserver
    {
        #region Subclasses
        private class UpdateInfoType
        {
            public FENNORIXObserver pAttrObserver;
            public int hObserver;
            public bool bEnabled;
            public bool bToRemove;
        }
        #endregion

        #region Data
        private Hashtable AttributeObservers;
        private Hashtable AttachedObservers;
        private static int m_lLastSDKHandle = 0;
        private int m_lEnabledCounter;
        private SDKTYPELIBLib.enumSDKAccessType m_AccessType = (SDKTYPELIBLib.enumSDKAccessType)(-1);
        private int m_hParent = -1;
        private CWGenericBase.CWGenericDataType m_DataObject;
        private FSSDKGUIChannel m_Channel;
        private bool m_bUpdating;
        private bool m_bDirty;
        private FENNORIXObserverManager m_ObserverManager;
        private CWGenericBase.CWTracer m_Tracer;
        private CWGenericBase.CWBaseDTM m_DTMModule;
        private CWGenericBase.CWGenericDataType m_LastUpdatedObject;
        #endregion

        #region Constructors
        public FENNORIXObjectObserver ()
		{
			AttributeObservers = new Hashtable();
			AttachedObservers = new Hashtable();
		}
		#endregion

		#region SDK functions
		public SDKTYPELIBLib.ISDKObserver GetAttributeObserver(string strProgID)
		{
			return null;
		}

		public SDKTYPELIBLib.ISDKObserver GetStdAttributeObserver(
			SDKTYPELIBLib.enumSDKStdAttributeObserver idStdAttributeObserver)
		{
			FENNORIXObserver pAttributeObserver = null;

            if (!AttributeObservers.Contains ((int)idStdAttributeObserver))
            {
                switch (idStdAttributeObserver)
                {
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_VALUE:
                        pAttributeObserver = new FENNORIXObserverValue ();
                        break;
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_UNIT:
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_ICON:
                        pAttributeObserver = new FENNORIXObserverUnit ();
                        break;
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_STATUS:
                        pAttributeObserver = new FENNORIXObserverStatus ();
                        break;
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_VALIDITY:
                        pAttributeObserver = new FENNORIXObserverValidity ();
                        break;
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_HANDLING:
                        pAttributeObserver = new FENNORIXObserverHandling ();
                        break;
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_RANGES:
                        pAttributeObserver = new FENNORIXObserverRanges ();
                        break;
                    case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_VALIDENUMITEMS:
                        pAttributeObserver = new FENNORIXObserverValidEnumItems ();
                        break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_AVAILABLE:
						pAttributeObserver = new FENNORIXObserverAvailable ();
						break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_ICONINDEX: pAttributeObserver = new FENNORIXObserverIcon (); break;
					case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ATTROBS_Custom01: pAttributeObserver = new FENNORIXObserverCustom01 (); break;
                }
                if (pAttributeObserver != null)
                {
                    AttributeObservers.Add ((int)idStdAttributeObserver, pAttributeObserver);
                    pAttributeObserver.Initialize ((int)idStdAttributeObserver, this);
                    pAttributeObserver.SetDataObject (m_DataObject, m_DTMModule);
                    // A new handling observer starts from its object's handling, which Enable sends.
                    if (pAttributeObserver is FENNORIXObserverHandling && m_DataObject != null) pAttributeObserver.ShowObject (m_DataObject);
                }
            }
            else
            {
                pAttributeObserver = (FENNORIXObserver)AttributeObservers[(int)idStdAttributeObserver];
            }
            return pAttributeObserver;
		}

        internal bool Initialize (FENNORIXObserverManager pParent, CWGenericBase.CWBaseDTM DTMModule,
			SDKTYPELIBLib.enumSDKAccessType AccessType, int lHandle, 
			CWGenericBase.CWGenericDataType DataObject, FSSDKGUIChannel Channel)
		{
			m_ObserverManager = pParent;
			m_DTMModule = DTMModule;
			m_Tracer = DTMModule.Tracer;
			m_AccessType = AccessType;
			m_hParent = lHandle;
			m_DataObject = DataObject;
			m_Channel = Channel;

			return true;
		}
		
		internal bool Release ()
		{
			m_Channel = null;
			return true;
		}

		public int Attach (int hObserver, FENNORIXObserver pSDKObserverCallback)
		{
			UpdateInfoType pInfo = new UpdateInfoType();

			pInfo.pAttrObserver = pSDKObserverCallback;
			pInfo.hObserver = hObserver;
			pInfo.bEnabled = false;
			pInfo.bToRemove = false;
			
			m_lLastSDKHandle ++;
			AttachedObservers [m_lLastSDKHandle] = pInfo;

			if (AttachedObservers.Count == 1)
			{
				m_ObserverManager.Attach (m_hParent, m_AccessType, m_Channel);
			}

			return m_lLastSDKHandle;
		}
		
		public void Enable (int hCallback)
		{
			if (AttachedObservers.Contains (hCallback))
			{
				UpdateInfoType aInfo = (UpdateInfoType)AttachedObservers[hCallback];
				if (!aInfo.bEnabled)
				{
					aInfo.bEnabled = true;
					if (m_lEnabledCounter ++ == 0)
					{
						m_ObserverManager.Enable (m_hParent, m_AccessType, m_Channel);
					}
					else if (m_LastUpdatedObject != null)
						aInfo.pAttrObserver.ShowObject (m_LastUpdatedObject);
				}
			}
		}
		
		public void Disable (int hCallback)
		{
			if (AttachedObservers.Contains (hCallback))
			{
				UpdateInfoType aInfo = (UpdateInfoType)AttachedObservers[hCallback];
				if (aInfo.bEnabled)
				{
					aInfo.bEnabled = false;
					if (-- m_lEnabledCounter == 0)
					{
						m_ObserverManager.Disable (m_hParent, m_AccessType, m_Channel);
					}
				}
			}
		}

		public void Detach (int hCallback)
		{
			if (AttachedObservers.Contains (hCallback))
			{
				UpdateInfoType aInfo = (UpdateInfoType)AttachedObservers[hCallback];
				if (!m_bUpdating)
				{
					aInfo.pAttrObserver = null;
					AttachedObservers.Remove (hCallback);
					if (AttributeObservers.Contains (aInfo.hObserver)) AttributeObservers.Remove (aInfo.hObserver);
					if (AttachedObservers.Count == 0)
					{
						m_ObserverManager.Detach (m_hParent, m_AccessType, m_Channel);
						m_ObserverManager = null;
					}
				}
				else
				{
					if (AttributeObservers.Contains (aInfo.hObserver)) AttributeObservers.Remove (aInfo.hObserver);
					aInfo.bEnabled = false;
					aInfo.bToRemove = true;
					m_bDirty = true;
				}
			}
		}

		internal void ShowObject (CWGenericBase.CWGenericDataType changedObject)
		{
			if (changedObject != null)
			{
				UpdateInfoType aInfo;
				IDictionaryEnumerator TableEnumer = ((Hashtable)AttachedObservers.Clone ()).GetEnumerator ();

				m_bUpdating = true;
				while (TableEnumer.MoveNext())
				{
					aInfo = (UpdateInfoType)TableEnumer.Value;
					if (aInfo.bEnabled) aInfo.pAttrObserver.ShowObject (changedObject);
				}

				m_LastUpdatedObject = changedObject;
				m_bUpdating = false;

				if (m_bDirty)
				{
					bool bMustBreak = true;
					m_bDirty = false;
					while (bMustBreak)
					{
						bMustBreak = false;
						TableEnumer = AttachedObservers.GetEnumerator ();
						while ((bMustBreak == false) && TableEnumer.MoveNext())
						{
							aInfo = (UpdateInfoType)TableEnumer.Value;
							if (aInfo.bToRemove)
							{
								aInfo.pAttrObserver = null;
								AttachedObservers.Remove (TableEnumer.Key);
								bMustBreak = true;
								if (AttachedObservers.Count == 0)
								{
									m_ObserverManager.Detach (m_hParent, m_AccessType, m_Channel);
									m_ObserverManager = null;
								}
							}
						}
					}
				}
			}
		}
		#endregion
	}

    
    #region Attribute observer
    public abstract class FENNORIXObserver : SDKTYPELIBLib.ISDKObserver
    {
        #region Subclasses
        protected internal class ModuleInfoType
        {
            public int hCallback;
            public SDKTYPELIBLib.ISDKObserverCallback pModuleCB;
            public bool bEnabled;
            public bool bToRemove;
        }
        #endregion

        #region Data
        private FENNORIXObjectObserver m_Parent;
        private int m_hObserver;
        private static int LastHandle = 0;

		private CWGenericBase.CWTracer _Tracer;
		protected CWGenericBase.CWTracer Tracer { get { return _Tracer; } }

		private CWGenericBase.CWBaseDTM _DTMModule;
		protected bool m_bUpdating, m_bDirty, m_bUpdated;
		protected CWGenericBase.CWGenericDataType m_DataObject;
		protected long m_lEnabledCounter, m_lAttachedCounter;

		protected Hashtable Modules, ModulesUpdate;
		private CodeWrights.JobManager.delAsyncJobExecute _JobExecuter; // Prevent garbage collector from deleting this object - it SHOULD be part of the object itself...
		#endregion

		public FENNORIXObserver()
		{
			Modules = new Hashtable();
			_JobExecuter = new CodeWrights.JobManager.delAsyncJobExecute(ExecuteCall);
		}

		public abstract void ShowObject(CWGenericBase.CWGenericDataType changedObject);

		public void ShowObject(SDKTYPELIBLib.enumSDKAccessType AccessType, 
			object pObject)
		{
		}

		public void Initialize (int hObserver, FENNORIXObjectObserver pSDKObjectObserver)
		{
			if (pSDKObjectObserver != null)
			{
				m_Parent = pSDKObjectObserver;
				m_hObserver = m_Parent.Attach (hObserver, this);
			}
		}

        public void SetDataObject(CWGenericBase.CWGenericDataType DataObject, CWGenericBase.CWBaseDTM DTMModule)
		{
			m_DataObject = DataObject;
			_DTMModule = DTMModule;
			_Tracer = DTMModule.Tracer;
		}

		public int Attach (int hObserver, SDKTYPELIBLib.ISDKObserverCallback pSDKObserverCallback)
		{
			ModuleInfoType pInfo = new ModuleInfoType();
			
			LastHandle ++;
			pInfo.hCallback = hObserver;
			pInfo.pModuleCB = pSDKObserverCallback;
			pInfo.bEnabled = false;
			pInfo.bToRemove = false;
			Modules.Add (LastHandle, pInfo);
            m_lAttachedCounter ++;

			return LastHandle;
		}

		public virtual void Enable(int hCallback)
		{
			if (Modules.Contains (hCallback))
			{
				ModuleInfoType pInfo = (ModuleInfoType)Modules[hCallback];
				if (pInfo.bEnabled == false)
				{
					pInfo.bEnabled = true;
					if (m_lEnabledCounter++ == 0)
						m_Parent.Enable (m_hObserver);
				}
			}
		}

		public virtual void Detach (int hCallback)
		{
			ModuleInfoType pInfo;
			if (Modules.Contains (hCallback))
			{
				pInfo = (ModuleInfoType)Modules[hCallback];
				pInfo.bEnabled = false;
				if (!m_bUpdating)
				{
					if (-- m_lAttachedCounter == 0)
					{
						m_Parent.Detach (m_hObserver);
						m_Parent = null;
					}
					Modules.Remove (hCallback);
				}
				else
				{
					pInfo.bToRemove = true;
					m_bDirty = true;

					if (ModulesUpdate.Contains (hCallback))
					{
						pInfo = (ModuleInfoType)ModulesUpdate[hCallback];
						pInfo.bToRemove = true;
						m_bDirty = true;
					}
				}
			}
		}

		public virtual void Disable(int hCallback)
		{
			if (Modules.Contains (hCallback))
			{
				ModuleInfoType pInfo = (ModuleInfoType)Modules[hCallback];
				if (pInfo.bEnabled)
				{
					pInfo.bEnabled = false;
					if (-- m_lEnabledCounter == 0)
					{
						m_Parent.Disable (m_hObserver);
					}
				}
			}
		}

		#region Callback functions for thread locking
		#region Update
		//This function is used in order to send the new value to update Callback function.
		//It is made to issue this call asynchronously, not to slow down
		//non critical pathes, but to ensure that things will be synchronously executed one after
		//another.
		internal void Update(ModuleInfoType ModuleData, object newValue)
		{
			if (_DTMModule != null)
			{
				((CodeWrights.JobManager.clsInvokeManager)_DTMModule.JobManager).QueueJob (new FENNORIXJobSingleUpdate(ModuleData, newValue, _JobExecuter));
			}
		}
        #endregion

        //This function is used in order to remove an Update Callback function asynchronously
        //from within the update-stack. It should be used in order not to cause any trouble if
        //the SDK-Extension runs into an exeption.
        internal void RemoveDirtyObservers()
        {
            if (m_bDirty)
            {
                Hashtable TableCopy = (Hashtable) Modules.Clone ();
                ModuleInfoType Info;
                m_bDirty = false;
                System.Collections.IDictionaryEnumerator TableEnumerator = TableCopy.GetEnumerator ();
                while (TableEnumerator.MoveNext ())
                {
                    Info = (ModuleInfoType)TableEnumerator.Value;
                    if (Info.bToRemove)
                    {
                        if (-- m_lAttachedCounter == 0)
                        {
                            m_Parent.Detach (m_hObserver);
                            m_Parent = null;
                        }
                        Modules.Remove (TableEnumerator.Key);
                    }
                }
            }
            ModulesUpdate = null;
        }
		#endregion

		#region 
		private bool ExecuteCall(CodeWrights.JobManager.clsAsyncJob Job, bool bSynchronous)
		{
			// Classify the job and cast it to its subclass
			if (Job is FENNORIXJobSingleUpdate)
			{
				FENNORIXJobSingleUpdate UpdateJob = Job as FENNORIXJobSingleUpdate;
				// This job wants us to update Modules that are connected with attributes
				try
				{
					// Update the one requested module only
					UpdateJob.ModuleData.pModuleCB.Update (UpdateJob.ModuleData.hCallback, UpdateJob.Data);
				}
				catch (Exception e)
				{
					Tracer.Exception (CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of " + m_DataObject.Name, e);
				}
			}

			return true;
		}
		#endregion
	}

    #region FENNORIXObserverAvailable
    public class FENNORIXObserverAvailable : FENNORIXObserver
	{
        #region construcors
        public FENNORIXObserverAvailable ()
		{
		}
		#endregion

		public override void ShowObject(CWGenericBase.CWGenericDataType changedObject)
		{
			m_bUpdating = true;
			ModulesUpdate = (Hashtable)Modules.Clone();
			ModuleInfoType pInfo;
			System.Collections.IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
			//We have to copy Modules in order to delete Observer or rebind while the iterator runs
			while (TableEnumer.MoveNext())
			{
				pInfo = (ModuleInfoType)TableEnumer.Value;
				if (pInfo.bEnabled && !pInfo.bToRemove)
				{
					try
					{
						pInfo.pModuleCB.Update(pInfo.hCallback, true);
					}
					catch (Exception e)
					{
						Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of available attribute of " +
							m_DataObject.Name, e);
					}
				}
			}
			m_bUpdating = false;
		}

        public override void Enable(int hCallback)
        {
			long oldEnabledCounter = m_lEnabledCounter;
			base.Enable(hCallback);
            if (oldEnabledCounter < m_lEnabledCounter)
            {
                ModuleInfoType pInfo = (ModuleInfoType)Modules[hCallback];
				try
				{
					// Update the one requested module only
					pInfo.pModuleCB.Update(pInfo.hCallback, true);
				}
				catch (Exception e)
				{
					Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of available attribute of " +
						m_DataObject.Name, e);
				}
            }
        }

        public override void Disable(int hCallback)
        {
            base.Disable(hCallback);
        }

        public override void Detach(int hCallback)
        {
            base.Detach(hCallback);
        }


		public void Update(bool bValue)
		{
			Hashtable TableCopy;
			bool TableExist;


			TableCopy = (Hashtable)Modules.Clone();
			if(TableCopy!=null)
			{
				TableExist = true;
			}
			else
				TableExist = false;
			
			if (TableExist)
			{
				m_bUpdating = true;
				ModulesUpdate = TableCopy;
				ModuleInfoType pInfo;

				IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
				m_bUpdated = true;
				m_bUpdating = true;
				while(TableEnumer.MoveNext())
				{
					//find if observer is enabled and if it has to be removed
					pInfo = (ModuleInfoType)TableEnumer.Value;
					if (pInfo.bEnabled && !pInfo.bToRemove)
					{
						try
						{
							// Update the one requested module 
							pInfo.pModuleCB.Update(pInfo.hCallback, bValue);
						}
						catch (Exception e)
						{
							Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of available attribute of " +
								m_DataObject.Name, e);
						}
					}
				}
				m_bUpdating = false;
				RemoveDirtyObservers();
			}
		}
	}
	#endregion

    #region FENNORIXObserverCustom01
    public class FENNORIXObserverCustom01 : FENNORIXObserver
	{
        #region construcors
        public FENNORIXObserverCustom01 ()
		{
		}
		#endregion

		public override void ShowObject(CWGenericBase.CWGenericDataType changedObject)
		{
			if(!m_bUpdated)
			{
				m_bUpdated = true;
				m_bUpdating = true;
				ModulesUpdate = (Hashtable)Modules.Clone();
				ModuleInfoType pInfo;
				System.Collections.IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
				//We have to copy Modules in order to delete Observer or rebind while the iterator runs
				while (TableEnumer.MoveNext())
				{
					pInfo = (ModuleInfoType)TableEnumer.Value;
					if (pInfo.bEnabled && !pInfo.bToRemove)
					{
						try
						{
							pInfo.pModuleCB.Update(pInfo.hCallback, changedObject.Available);
						}
						catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, e);}
					}
				}
			}
			m_bUpdating = false;
		}

        public override void Enable(int hCallback)
        {
			long oldEnabledCounter = m_lEnabledCounter;
            base.Enable(hCallback);
            if (oldEnabledCounter < m_lEnabledCounter)
            {
                ModuleInfoType pInfo = (ModuleInfoType)Modules[hCallback];
				try
				{
					// Update the one requested module only
					pInfo.pModuleCB.Update(pInfo.hCallback, m_DataObject.Available);
				}
				catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, e);}

                if (m_lEnabledCounter == 1)
                    m_DataObject.AddAvailableDelegate(
                        new CWGenericBase.AvailableChanged(this.Update));
            }
        }

        public override void Disable(int hCallback)
        {
            base.Disable(hCallback);
            if (m_lEnabledCounter == 0)
                m_DataObject.RemoveAvailableDelegate(
                    new CWGenericBase.AvailableChanged(this.Update));
        }

        public override void Detach(int hCallback)
        {
            base.Detach(hCallback);
            if (Modules.Count == 0)
            {
                m_DataObject.RemoveAvailableDelegate(
                    new CWGenericBase.AvailableChanged(this.Update));
            }
        }


		public void Update(bool bValue)
		{
			Hashtable TableCopy;
			bool TableExist;


			TableCopy = (Hashtable)Modules.Clone();
			if(TableCopy!=null)
			{
				TableExist = true;
			}
			else
				TableExist = false;
			
			if (TableExist)
			{
				m_bUpdating = true;
				ModulesUpdate = TableCopy;
				ModuleInfoType pInfo;

				IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
				m_bUpdated = true;
				m_bUpdating = true;
				while(TableEnumer.MoveNext())
				{
					//find if observer is enabled and if it has to be removed
					pInfo = (ModuleInfoType)TableEnumer.Value;
					if (pInfo.bEnabled && !pInfo.bToRemove)
					{
						try
						{
							// Update the one requested module 
							pInfo.pModuleCB.Update(pInfo.hCallback, bValue);
						}
						catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, e);}
					}
				}
				m_bUpdating = false;
				RemoveDirtyObservers();
			}
		}
	}
	#endregion

	#region FENNORIXObserverHandling
	public class FENNORIXObserverHandling : FENNORIXObserver
	{
		CWBaseDefinitions.HANDLING m_OldValue = CWBaseDefinitions.HANDLING.Unknown;
        #region construcors
        public FENNORIXObserverHandling ()
		{
		}
		#endregion

		public override void ShowObject(CWGenericBase.CWGenericDataType changedObject)
		{
			if(changedObject.Handling != m_OldValue || !m_bUpdated)
			{
				m_OldValue = changedObject.Handling;
				m_bUpdated = true;
				m_bUpdating = true;
				ModulesUpdate = (Hashtable)Modules.Clone();
				ModuleInfoType pInfo;
				System.Collections.IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
				//We have to copy Modules in order to delete Observer or rebind while the iterator runs
				while (TableEnumer.MoveNext())
				{
					pInfo = (ModuleInfoType)TableEnumer.Value;
					if (pInfo.bEnabled && !pInfo.bToRemove)
					{
						try
						{
							pInfo.pModuleCB.Update(pInfo.hCallback, changedObject.Handling);
						}
						catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of handling attribute of " +
								m_DataObject.Name, e);}
					}
				}
				m_bUpdating = false;
				RemoveDirtyObservers();
			}
		}

        public override void Enable(int hCallback)
        {
			long oldEnabledCounter = m_lEnabledCounter;
            base.Enable(hCallback);
            if (oldEnabledCounter < m_lEnabledCounter)
            {
                ModuleInfoType pInfo = (ModuleInfoType)Modules[hCallback];
				try
				{
					// Update the one requested module only
					pInfo.pModuleCB.Update(pInfo.hCallback, (int)m_OldValue);
				}
				catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of handling attribute of " +
						m_DataObject.Name, e);}

                if (m_lEnabledCounter == 1)
                    m_DataObject.AddHandlingDelegate(
                        new CWGenericBase.HandlingChanged(this.Update));
            }
        }

        public override void Disable(int hCallback)
        {
            base.Disable(hCallback);
            if (m_lEnabledCounter == 0)
                m_DataObject.RemoveHandlingDelegate(
                    new CWGenericBase.HandlingChanged(this.Update));
        }

        public override void Detach(int hCallback)
        {
            base.Detach(hCallback);
            if (Modules.Count == 0)
            {
                m_DataObject.RemoveHandlingDelegate(
                    new CWGenericBase.HandlingChanged(this.Update));
            }
        }


		public void Update(CWBaseDefinitions.HANDLING newValue)
		{
			if(newValue != m_OldValue || !m_bUpdated)
			{
				Hashtable TableCopy;
				bool TableExist;

				TableCopy = (Hashtable)Modules.Clone();
				if(TableCopy!=null)
				{
					TableExist = true;
				}
				else
					TableExist = false;
			
				if (TableExist)
				{
					m_OldValue = newValue;
					m_bUpdating = true;
					ModulesUpdate = TableCopy;
					ModuleInfoType pInfo;

					IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
					m_bUpdated = true;
					m_bUpdating = true;
					while(TableEnumer.MoveNext())
					{
						//find if observer is enabled and if it has to be removed
						pInfo = (ModuleInfoType)TableEnumer.Value;
						if (pInfo.bEnabled && !pInfo.bToRemove)
						{
							try
							{
								// Update the one requested module 
								pInfo.pModuleCB.Update(pInfo.hCallback, newValue);
							}
							catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of handling attribute of " +
									m_DataObject.Name, e);}
						}
					}
					m_bUpdating = false;
					RemoveDirtyObservers();
				}
			}
		}
	}
	#endregion

    #region FENNORIXObserverIcon
    public class FENNORIXObserverIcon : FENNORIXObserver
	{
		private int m_OldValue;

		#region construcors
		public FENNORIXObserverIcon ()
		{
		}
		#endregion

		public override void ShowObject(CWGenericBase.CWGenericDataType changedObject)
		{
			if(!m_bUpdated || changedObject.IconIndex != m_OldValue)
			{
				m_OldValue = changedObject.IconIndex;
				m_bUpdated = true;
				m_bUpdating = true;
				ModulesUpdate = (Hashtable)Modules.Clone();
				ModuleInfoType pInfo;
				System.Collections.IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
				//We have to copy Modules in order to delete Observer or rebind while the iterator runs
				while (TableEnumer.MoveNext())
				{
					pInfo = (ModuleInfoType)TableEnumer.Value;
					if (pInfo.bEnabled && !pInfo.bToRemove)
					{
						try
						{
							pInfo.pModuleCB.Update(pInfo.hCallback, changedObject.IconIndex);
						}
						catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of icon attribute of " +
								m_DataObject.Name, e);}
					}
				}
				m_bUpdating = false;
				RemoveDirtyObservers();
			}
		}

		public override void Enable(int hCallback)
		{
			long oldEnabledCounter = m_lEnabledCounter;
			base.Enable(hCallback);
			if (oldEnabledCounter < m_lEnabledCounter)
			{
				ModuleInfoType pInfo = (ModuleInfoType)Modules[hCallback];
				try
				{
					// Update the one requested module only
					pInfo.pModuleCB.Update(pInfo.hCallback, m_OldValue);
				}
				catch (Exception e)
				{
					Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of icon attribute of " +
						m_DataObject.Name, e);
				}

				if (m_lEnabledCounter == 1)
					m_DataObject.AddIconDelegate(new CWGenericBase.IconChanged(this.Update));
			}
		}

		public override void Disable(int hCallback)
		{
			base.Disable(hCallback);
			if (m_lEnabledCounter == 0)
				m_DataObject.RemoveIconDelegate(new CWGenericBase.IconChanged(this.Update));
		}

		public override void Detach(int hCallback)
		{
			base.Detach(hCallback);
			if (Modules.Count == 0)
			{
				m_DataObject.RemoveIconDelegate(new CWGenericBase.IconChanged(this.Update));
			}
		}


		public void Update(int newValue)
		{
			if(newValue != m_OldValue || !m_bUpdated)
			{
				Hashtable TableCopy;
				bool TableExist;


				TableCopy = (Hashtable)Modules.Clone();
				if(TableCopy!=null)
				{
					TableExist = true;
				}
				else
					TableExist = false;
			
				if (TableExist)
				{
					m_OldValue = newValue;
					m_bUpdating = true;
					ModulesUpdate = TableCopy;
					ModuleInfoType pInfo;

					IDictionaryEnumerator TableEnumer = ModulesUpdate.GetEnumerator();
					m_bUpdated = true;
					m_bUpdating = true;
					while(TableEnumer.MoveNext())
					{
						//find if observer is enabled and if it has to be removed
						pInfo = (ModuleInfoType)TableEnumer.Value;
						if (pInfo.bEnabled && !pInfo.bToRemove)
						{
							try
							{
								// Update the one requested module 
								pInfo.pModuleCB.Update(pInfo.hCallback, newValue);
							}
							catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of icon attribute of " +
									m_DataObject.Name, e);}
						}
					}
					m_bUpdating = false;
					RemoveDirtyObservers();
				}
			}
		}
	}
	#endregion
}
#endregion
