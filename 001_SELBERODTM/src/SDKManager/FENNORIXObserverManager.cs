using System;
using System.Collections;
using CWGenericBase;
using CWBaseDefinitions;
using SDKTYPELIBLib;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Keeps one object observer per variable, access type and channel, each under its own
	/// handle, and passes changed variables on to the enabled ones.
	/// </summary>
	internal class FENNORIXObserverManager
	{
		#region Subclasses
		private class ObserverEntry
		{
			public FSObjectObserverInfo Info;
			public int lID;
			public enumSDKAccessType AccessType;
			public CWGenericDataType DataObject;
		}
		#endregion

		#region Data
		private CWBaseBusinessObject m_BO;
		private Hashtable m_Observers;
		private int m_lLastHandle = 0;
		#endregion

		public FENNORIXObserverManager()
		{
			m_Observers = new Hashtable();
		}

		internal bool Initialize(CWBaseBusinessObject BOModule)
		{
			m_BO = BOModule;
			m_BO.ObjectShown += OnObjectShown;
			return true;
		}

		/// <summary>
		/// Releases every object observer and forgets them.
		/// </summary>
		internal void Release()
		{
			foreach (ObserverEntry entry in m_Observers.Values)
			{
				entry.Info.ObjectObserver.Release();
			}
			m_Observers.Clear();
			if (m_BO != null)
				m_BO.ObjectShown -= OnObjectShown;
			m_BO = null;
		}

		/// <summary>
		/// Returns the object observer of the id's variable, access type and channel; creates it
		/// on first request. A variable with a channel comes from the channel, else from the
		/// business object's data set for the access type (MANUALADJUST: DATASET, every other:
		/// CONFIGSET, as in FSSDKDDProcessing).
		/// </summary>
		internal ISDKObjectObserver GetObjectObserver(FENNORIXObjectId ObjectId)
		{
			foreach (ObserverEntry entry in m_Observers.Values)
			{
				if (entry.lID == ObjectId.ID && entry.AccessType == ObjectId.AccessMode && entry.Info.Channel == ObjectId.Channel && !entry.Info.bToRemove)
				{
					return entry.Info.ObjectObserver;
				}
			}

			CWGenericDataType dataObject;
			if (ObjectId.Channel != null)
			{
				dataObject = ObjectId.Channel.DataSet[ObjectId.ID];
			}
			else
			{
				dataObject = m_BO.GetObject(ObjectId.AccessMode == enumSDKAccessType.MANUALADJUST ? DATASET.DATASET : DATASET.CONFIGSET, ObjectId.ID);
			}

			ObserverEntry newEntry = new ObserverEntry();
			newEntry.Info = new FSObjectObserverInfo();
			newEntry.Info.ObjectObserver = new FENNORIXObjectObserver();
			newEntry.Info.Channel = ObjectId.Channel;
			newEntry.lID = ObjectId.ID;
			newEntry.AccessType = ObjectId.AccessMode;
			newEntry.DataObject = dataObject;

			m_lLastHandle++;
			m_Observers.Add(m_lLastHandle, newEntry);
			newEntry.Info.ObjectObserver.Initialize(this, m_BO.DTMModule, ObjectId.AccessMode, m_lLastHandle, dataObject, ObjectId.Channel);

			return newEntry.Info.ObjectObserver;
		}

		#region Calls of the object observers
		internal void Attach(int hParent, enumSDKAccessType AccessType, FSSDKGUIChannel Channel)
		{
			ObserverEntry entry = (ObserverEntry)m_Observers[hParent];
			if (entry != null)
			{
				entry.Info.lAttachedCounter++;
				entry.Info.bToRemove = false;
			}
		}

		internal void Enable(int hParent, enumSDKAccessType AccessType, FSSDKGUIChannel Channel)
		{
			ObserverEntry entry = (ObserverEntry)m_Observers[hParent];
			if (entry != null)
			{
				entry.Info.bEnabled = true;
			}
		}

		internal void Disable(int hParent, enumSDKAccessType AccessType, FSSDKGUIChannel Channel)
		{
			ObserverEntry entry = (ObserverEntry)m_Observers[hParent];
			if (entry != null)
			{
				entry.Info.bEnabled = false;
			}
		}

		/// <summary>
		/// The object observer's last SDK observer has gone: the observer is dropped.
		/// </summary>
		internal void Detach(int hParent, enumSDKAccessType AccessType, FSSDKGUIChannel Channel)
		{
			ObserverEntry entry = (ObserverEntry)m_Observers[hParent];
			if (entry != null)
			{
				entry.Info.bEnabled = false;
				entry.Info.bToRemove = true;
				entry.Info.ObjectObserver.Release();
				m_Observers.Remove(hParent);
			}
		}
		#endregion

		#region Updates
		/// <summary>
		/// Passes a changed business-object variable to the enabled observers of this access
		/// type that watch it without a channel.
		/// </summary>
		internal void ShowObject(enumSDKAccessType AccessType, CWGenericDataType changedObject)
		{
			ShowObject(null, AccessType, changedObject);
		}

		/// <summary>
		/// A business-object variable changed or is to be shown again: every enabled observer
		/// without a channel that watches it shows it, whatever its access type.
		/// </summary>
		private void OnObjectShown(CWGenericDataType changedObject)
		{
			ShowObject(null, null, changedObject);
		}

		/// <summary>
		/// Passes a changed variable to the enabled observers of this channel and access type
		/// (any access type when null) that watch it.
		/// </summary>
		internal void ShowObject(FSSDKGUIChannel Channel, enumSDKAccessType? AccessType, CWGenericDataType changedObject)
		{
			// copied, as an observer may detach while it is updated
			ArrayList entries = new ArrayList(m_Observers.Values);
			foreach (ObserverEntry entry in entries)
			{
				if (entry.Info.bEnabled && !entry.Info.bToRemove && entry.Info.Channel == Channel && (AccessType == null || entry.AccessType == AccessType) && entry.DataObject == changedObject)
				{
					entry.Info.ObjectObserver.ShowObject(changedObject);
				}
			}
		}
		#endregion
	}
}
