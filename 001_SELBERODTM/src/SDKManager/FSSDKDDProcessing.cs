/*
 * Forwards SDK menu navigation and menu writes to the business object, or to the element's own
 * channel, and picks the data set from the menu's access mode. MANUALADJUST maps to
 * DATASET.DATASET, and every other mode maps to DATASET.CONFIGSET. Initialize must supply the
 * business object before any menu call, because those calls dereference m_BO. ExecuteMenuObject
 * pre-validates a value and writes it only if validation passes; otherwise it asks the same target
 * to show the element again.
 */
using SDKTYPELIBLib;
using CWGenericBase;
using CWBaseDefinitions;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Description of FSSDKDDProcessing.
	/// 
	/// Implements the SDKDDProcessing interface. Is responsable for the xpath navigation through the Menus and Edit-/DisplayElements
	/// </summary>
	internal class FSSDKDDProcessing : ISDKDDProcessing 
	{
		#region Private vares
		private CWBaseBusinessObject m_BO;
		#endregion

		public FSSDKDDProcessing(){}

		#region Public functions
		/// <summary>
		/// Stores the business object that every menu call forwards to; after ReleaseComponents
		/// clears it, those calls fail with a NullReferenceException.
		/// </summary>
		internal bool Initialize(CWBaseBusinessObject BOModule)
		{
			m_BO = BOModule;
			return true;
		}

		internal bool ReleaseComponents()
		{
			m_BO = null;
			return true;
		}
		#endregion

		#region ISDKDDProcessing members
		/// <summary>
		/// LOCALADJUST and any other mode that is not MANUALADJUST go to CONFIGSET; the exit and
		/// enter calls below use the same rule, so a menu is entered and exited in the same data
		/// set.
		/// </summary>
		public void StartMenu(ISDKDDObjectID pMenuID, ISDKAsyncStatus pAsyncStatus)
		{
			if (pMenuID.AccessMode == enumSDKAccessType.MANUALADJUST)
				m_BO.StartMenu(DATASET.DATASET, pMenuID.ID);
			else
				m_BO.StartMenu(DATASET.CONFIGSET, pMenuID.ID);
		}

		public void EnterMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
		{
			if (pMenuID.AccessMode == enumSDKAccessType.MANUALADJUST)
				m_BO.EnterMenuObject(DATASET.DATASET, pMenuID.ID, pElementID.ID);
			else
				m_BO.EnterMenuObject(DATASET.CONFIGSET, pMenuID.ID, pElementID.ID);
		}

		public void ExecuteMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus)
		{
            // pElementID must be an FENNORIXObjectId or this cast throws. Elements without a channel
            // are written through the business object, and elements with a channel are written
            // through that channel.
            if (((FENNORIXObjectId)pElementID).Channel == null)
			{
				if (pMenuID.AccessMode == enumSDKAccessType.MANUALADJUST)
				{
					// NewValue is passed by ref, so WriteGUIValue stores whatever
					// PreValidateGUIValue leaves in it.
					if (m_BO.PreValidateGUIValue(DATASET.DATASET, pElementID.ID, ref NewValue))
					{
						m_BO.WriteGUIValue(DATASET.DATASET, pElementID.ID, NewValue);
					}
					else
					{
						// Checking IsEnabled first avoids building the trace message when tracing
						// is off.
						if (m_BO.Tracer.IsEnabled) 
							m_BO.Tracer.Error(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "PreValidateGUIValue failed for " + pElementID.ToString());

                        // A rejected value is not written; the element is shown again through the
                        // business object instead.
                        m_BO.ShowObject(DATASET.DATASET, pElementID.ID);
					}
				}
				else
				{
					if (m_BO.PreValidateGUIValue(DATASET.CONFIGSET, pElementID.ID, ref NewValue))
					{
						m_BO.WriteGUIValue(DATASET.CONFIGSET, pElementID.ID, NewValue);
					}
					else
					{
						if (m_BO.Tracer.IsEnabled) 
							m_BO.Tracer.Error(TRACE_MODULE.GUI, TRACE_LEVEL.LEVEL1, "PreValidateGUIValue failed for " + pElementID.ToString());
                        m_BO.ShowObject(DATASET.CONFIGSET, pElementID.ID);
					}
				}
			} // m_Channel
			else
			{
                // Mirrors the business-object path but does not trace a rejected value. The
                // channel's ShowObject acts only when the channel has a manager and its DataSet
                // holds the id.
                if (pMenuID.AccessMode == enumSDKAccessType.MANUALADJUST)
				{
					if (((FENNORIXObjectId)pElementID).Channel.PreValidateGUIValue(DATASET.DATASET, pElementID.ID, ref NewValue))
					{
						((FENNORIXObjectId)pElementID).Channel.WriteGUIValue(DATASET.DATASET, pElementID.ID, NewValue);
					}
					else
					{
						((FENNORIXObjectId)pElementID).Channel.ShowObject(DATASET.DATASET, pElementID.ID);
					}
				}
				else
				{
					if (((FENNORIXObjectId)pElementID).Channel.PreValidateGUIValue(DATASET.CONFIGSET, pElementID.ID, ref NewValue)) 
					{
						((FENNORIXObjectId)pElementID).Channel.WriteGUIValue(DATASET.CONFIGSET, pElementID.ID, NewValue);
					}
					else
					{
						((FENNORIXObjectId)pElementID).Channel.ShowObject(DATASET.CONFIGSET, pElementID.ID);
					}
				}
			}
		}

		public void ExitMenuObject(ISDKDDObjectID pMenuID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus)
		{
			if (pMenuID.AccessMode == enumSDKAccessType.MANUALADJUST)
				m_BO.ExitMenuObject(DATASET.DATASET, pMenuID.ID, pElementID.ID);
			else
				m_BO.ExitMenuObject(DATASET.CONFIGSET, pMenuID.ID, pElementID.ID);
		}

		public void ExitMenu(ISDKDDObjectID pMenuID, ISDKAsyncStatus pAsyncStatus)
		{
			if (pMenuID.AccessMode == enumSDKAccessType.MANUALADJUST)
				m_BO.ExitMenu(DATASET.DATASET, pMenuID.ID);
			else
				m_BO.ExitMenu(DATASET.CONFIGSET, pMenuID.ID);
		}

		public void ExitWriteAsOne(ISDKDDObjectID pWriteAsOneID, ISDKAsyncStatus pAsyncStatus){ }
		
		public void ExitWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus) { }

		public void ExecuteEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus) { }

		public ISDKDDObjectID GetDDObjectIDFromName(enumSDKAccessType AccessMode, string ObjectName) 
		{
			return new FENNORIXObjectId();
		}

		public void StartWriteAsOne(ISDKDDObjectID pWriteAsOneID, ISDKAsyncStatus pAsyncStatus) { }

		public void EnterRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus) { }

		public void ExitRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus) { }

		public void ExecuteRecordObject(ISDKDDObjectID pRecordID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus) {}

		public ISDKDDObjectID GetDDObjectIDFromID(enumSDKAccessType AccessMode, int ID) 
		{
			return new FENNORIXObjectId();
		}
		public void ExitRecord(ISDKDDObjectID pRecordID, ISDKAsyncStatus pAsyncStatus) { }

		public void StartRecord(ISDKDDObjectID pRecordID, ISDKAsyncStatus pAsyncStatus) { }

		public void ExitEditDisplay(ISDKDDObjectID pEditDisplayID, ISDKAsyncStatus pAsyncStatus) { }

		public void ExitEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus) { }

		public void EnterEditDisplayObject(ISDKDDObjectID pEditDisplayID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus) { }

		public void ExecuteWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, object NewValue, ISDKAsyncStatus pAsyncStatus) { }

		public void StartEditDisplay(ISDKDDObjectID pEditDisplayID, ISDKAsyncStatus pAsyncStatus) { }

		public void EnterWriteAsOneObject(ISDKDDObjectID pWriteAsOneID, ISDKDDObjectID pElementID, ISDKAsyncStatus pAsyncStatus) { }

		#endregion
	}
}
