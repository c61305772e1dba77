// Stand-in for the CW generic base library (namespace CWGenericBase): communication channels a
// DTM offers, each with its own variables.
using System;
using System.Collections.Generic;
using CWBASEINTERFACESLib;
using CWBaseDefinitions;

namespace CWGenericBase
{
	/// <summary>
	/// A channel's variables by id.
	/// </summary>
	public class CWChannelDataSet
	{
		private readonly Dictionary<int, CWGenericDataType> m_Variables = new Dictionary<int, CWGenericDataType>();

		public void Add(int id, CWGenericDataType variable)
		{
			m_Variables[id] = variable;
		}

		public bool Contains(int id)
		{
			return m_Variables.ContainsKey(id);
		}

		/// <summary>
		/// The variable with this id, or null.
		/// </summary>
		public CWGenericDataType this[int id]
		{
			get
			{
				CWGenericDataType variable;
				m_Variables.TryGetValue(id, out variable);
				return variable;
			}
		}

		/// <summary>
		/// Id of the named variable, 0 when there is none.
		/// </summary>
		public int GetIdByName(string name)
		{
			foreach (KeyValuePair<int, CWGenericDataType> entry in m_Variables)
			{
				if (entry.Value.Name == name)
					return entry.Key;
			}
			return 0;
		}
	}

	public abstract class CWChannel : IDisposable
	{
		private readonly string m_Name;
		private readonly CWChannelDataSet m_DataSet = new CWChannelDataSet();
		private bool m_Disposed;

		protected CWChannel(string name)
		{
			m_Name = name;
		}

		public string Name { get { return m_Name; } }
		public CWChannelDataSet DataSet { get { return m_DataSet; } }
		public bool Disposed { get { return m_Disposed; } }

		/// <summary>
		/// Id of the named channel variable, 0 when there is none.
		/// </summary>
		public int GetIdByName(string name)
		{
			return m_DataSet.GetIdByName(name);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool Disposing)
		{
			m_Disposed = true;
		}
	}

	/// <summary>
	/// A channel of a DTM: knows the DTM's modules and the protocols it supports.
	/// </summary>
	public abstract class CWCustomChannel : CWChannel
	{
		private readonly CWBaseDTM m_DTMModule;
		private readonly CWBaseComm m_CommModule;
		private readonly CWBaseBusinessObject m_BOModule;
		private readonly bool m_AsyncMode;
		private readonly string[] m_SupportedProtocols;

		protected CWCustomChannel(string ChannelName, CWBaseDTM DTMModule, CWBaseComm CommModule, CWBaseBusinessObject BOModule, bool bAsyncMode, params string[] SupportedProtocols)
			: base(ChannelName)
		{
			m_DTMModule = DTMModule;
			m_CommModule = CommModule;
			m_BOModule = BOModule;
			m_AsyncMode = bAsyncMode;
			m_SupportedProtocols = SupportedProtocols ?? new string[0];
		}

		public CWBaseDTM DTMModule { get { return m_DTMModule; } }
		public CWBaseComm CommModule { get { return m_CommModule; } }
		public CWBaseBusinessObject BOModule { get { return m_BOModule; } }
		public bool AsyncMode { get { return m_AsyncMode; } }
		public string[] SupportedProtocols { get { return m_SupportedProtocols; } }

		/// <summary>
		/// Called when the channel is released. Derived channels override Dispose instead.
		/// </summary>
		[Obsolete("Override Dispose instead.")]
		protected virtual void OnRelease()
		{
		}

		/// <summary>
		/// Stores a value into a channel variable; false when there is none with this id.
		/// </summary>
		public virtual bool WriteValue(DATASET enDataSet, int ValueId, object newValue)
		{
			CWGenericDataType variable = DataSet[ValueId];
			if (variable == null)
				return false;
			variable.Value = newValue;
			return true;
		}

		/// <summary>
		/// Accepts a value from the user interface for a channel variable that exists.
		/// </summary>
		public virtual bool PreValidateGUIValue(DATASET enDataSet, int ValueId, ref object newValue)
		{
			return DataSet.Contains(ValueId) && newValue != null;
		}

		public virtual bool WriteGUIValue(DATASET enDataSet, int ValueId, object newValue)
		{
			return WriteValue(enDataSet, ValueId, newValue);
		}

		/// <summary>
		/// The GUI connector the frame reaches this channel's user interfaces through.
		/// </summary>
		protected virtual ICWGUIConnector HandlerICWGuiConnector_GetGuiConnector()
		{
			return null;
		}
	}
}
