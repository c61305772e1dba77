using System;
using System.Collections;

namespace SELBERO.DTM.SDKManager
{
	#region FENNORIXAttributeObserver
	/// <summary>
	/// Common part of the observers that report one attribute of a variable: a changed value
	/// (or the first one) goes to every enabled module, a newly enabled module gets the
	/// current value at once. The value itself goes on also when unchanged: a variable is shown
	/// again (e.g. after a refused entry) so that the control drops what it shows instead.
	/// </summary>
	public abstract class FENNORIXAttributeObserver : FENNORIXObserver
	{
		private object m_OldValue;

		/// <summary>
		/// The reported attribute of a variable.
		/// </summary>
		protected abstract object GetAttribute(CWGenericBase.CWGenericDataType dataObject);

		/// <summary>
		/// Attribute name used in trace messages.
		/// </summary>
		protected abstract string AttributeName { get; }

		/// <summary>
		/// Frequent updates are queued through the DTM's job manager instead of being sent at once.
		/// </summary>
		protected virtual bool QueueUpdates { get { return false; } }

		/// <summary>
		/// An attribute shown again is passed on even when it did not change.
		/// </summary>
		protected virtual bool ShowsUnchanged { get { return false; } }

		public override void ShowObject(CWGenericBase.CWGenericDataType changedObject)
		{
			object newValue = GetAttribute(changedObject);
			if (!m_bUpdated || ShowsUnchanged || !AttributeEquals(newValue, m_OldValue))
			{
				m_OldValue = newValue;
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
						if (QueueUpdates)
						{
							Update(pInfo, newValue);
						}
						else
						{
							try
							{
								pInfo.pModuleCB.Update(pInfo.hCallback, newValue);
							}
							catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of " + AttributeName + " attribute of " +
									m_DataObject.Name, e);}
						}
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
			if (oldEnabledCounter < m_lEnabledCounter && m_DataObject != null)
			{
				ModuleInfoType pInfo = (ModuleInfoType)Modules[hCallback];
				try
				{
					// Update the one requested module only
					pInfo.pModuleCB.Update(pInfo.hCallback, GetAttribute(m_DataObject));
				}
				catch (Exception e){Tracer.Exception(CWGenericBase.TRACE_MODULE.OnValue, "Exception within update of " + AttributeName + " attribute of " +
						m_DataObject.Name, e);}
			}
		}

		/// <summary>
		/// Lists (enum items, ranges) are equal when their elements are.
		/// </summary>
		private static bool AttributeEquals(object a, object b)
		{
			IList listA = a as IList;
			IList listB = b as IList;
			if (listA != null && listB != null)
			{
				if (listA.Count != listB.Count)
					return false;
				for (int i = 0; i < listA.Count; i++)
				{
					if (!object.Equals(listA[i], listB[i]))
						return false;
				}
				return true;
			}
			return object.Equals(a, b);
		}
	}
	#endregion

	#region FENNORIXObserverValue
	public class FENNORIXObserverValue : FENNORIXAttributeObserver
	{
		public FENNORIXObserverValue ()
		{
		}

		protected override object GetAttribute(CWGenericBase.CWGenericDataType dataObject) { return dataObject.Value; }
		protected override string AttributeName { get { return "value"; } }
		protected override bool QueueUpdates { get { return true; } }
		protected override bool ShowsUnchanged { get { return true; } }
	}
	#endregion

	#region FENNORIXObserverUnit
	public class FENNORIXObserverUnit : FENNORIXAttributeObserver
	{
		public FENNORIXObserverUnit ()
		{
		}

		protected override object GetAttribute(CWGenericBase.CWGenericDataType dataObject) { return dataObject.Unit; }
		protected override string AttributeName { get { return "unit"; } }
	}
	#endregion

	#region FENNORIXObserverStatus
	public class FENNORIXObserverStatus : FENNORIXAttributeObserver
	{
		public FENNORIXObserverStatus ()
		{
		}

		protected override object GetAttribute(CWGenericBase.CWGenericDataType dataObject) { return dataObject.Status; }
		protected override string AttributeName { get { return "status"; } }
	}
	#endregion

	#region FENNORIXObserverValidity
	public class FENNORIXObserverValidity : FENNORIXAttributeObserver
	{
		public FENNORIXObserverValidity ()
		{
		}

		protected override object GetAttribute(CWGenericBase.CWGenericDataType dataObject) { return dataObject.Validity; }
		protected override string AttributeName { get { return "validity"; } }
	}
	#endregion

	#region FENNORIXObserverRanges
	public class FENNORIXObserverRanges : FENNORIXAttributeObserver
	{
		public FENNORIXObserverRanges ()
		{
		}

		protected override object GetAttribute(CWGenericBase.CWGenericDataType dataObject) { return dataObject.Ranges; }
		protected override string AttributeName { get { return "ranges"; } }
	}
	#endregion

	#region FENNORIXObserverValidEnumItems
	public class FENNORIXObserverValidEnumItems : FENNORIXAttributeObserver
	{
		public FENNORIXObserverValidEnumItems ()
		{
		}

		protected override object GetAttribute(CWGenericBase.CWGenericDataType dataObject) { return dataObject.ValidEnumItems; }
		protected override string AttributeName { get { return "valid enum items"; } }
	}
	#endregion
}
