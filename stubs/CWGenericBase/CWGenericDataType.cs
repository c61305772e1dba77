// Stand-in for the CW generic base library (namespace CWGenericBase): one variable of the
// business object (value, name, unit, type and its user-interface attributes) and the delegates
// raised when an attribute changes.
using System;
using System.Globalization;
using CWBaseDefinitions;

namespace CWGenericBase
{
	public delegate void AvailableChanged(bool available);
	public delegate void HandlingChanged(HANDLING handling);
	public delegate void IconChanged(int iconIndex);
	public delegate void DelegateValueChanged(CWGenericDataType changed);

	public class CWGenericDataType
	{
		private string m_Name;
		private DATATYPES m_DataType;
		private object m_Value;
		private string m_Unit = "";
		private bool m_Available = true;
		private HANDLING m_Handling = HANDLING.Unknown;
		private int m_IconIndex;
		private int m_Status;
		private bool m_Validity = true;
		private object m_Ranges;
		private int[] m_ValidEnumItems;

		private AvailableChanged m_AvailableChanged;
		private HandlingChanged m_HandlingChanged;
		private IconChanged m_IconChanged;
		private DelegateValueChanged m_ValueChanged;
		private DATASET m_DataSet;

		public CWGenericDataType(string name, DATATYPES datatype, object value)
		{
			m_Name = name;
			m_DataType = datatype;
			m_Value = value;
		}

		public string Name
		{
			get { return m_Name; }
		}

		public DATATYPES DataType
		{
			get { return m_DataType; }
		}

		/// <summary>
		/// A different value calls the value delegates with this variable.
		/// </summary>
		public object Value
		{
			get { return m_Value; }
			set
			{
				bool changed = !object.Equals(m_Value, value);
				m_Value = value;
				if (changed && m_ValueChanged != null)
					m_ValueChanged(this);
			}
		}

		/// <summary>
		/// The data set of the business object this variable belongs to.
		/// </summary>
		public DATASET DataSet
		{
			get { return m_DataSet; }
			internal set { m_DataSet = value; }
		}

		/// <summary>
		/// The value as integer (booleans give 0/1, text is parsed invariantly, null gives 0).
		/// </summary>
		public int Int
		{
			get { return m_Value == null ? 0 : Convert.ToInt32(m_Value, CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// The value as byte (its low 8 bits; text is parsed invariantly, null gives 0).
		/// </summary>
		public byte Byte
		{
			get { return (byte)(Int & 0xFF); }
		}

		/// <summary>
		/// The value as float (text is parsed invariantly, null gives 0).
		/// </summary>
		public float Float
		{
			get { return m_Value == null ? 0f : Convert.ToSingle(m_Value, CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// The value as text, numbers written invariantly; null gives "".
		/// </summary>
		public string String
		{
			get { return m_Value == null ? "" : Convert.ToString(m_Value, CultureInfo.InvariantCulture); }
			set { Value = value; }
		}

		public string Unit
		{
			get { return m_Unit; }
			set { m_Unit = value; }
		}

		public bool Available
		{
			get { return m_Available; }
			set
			{
				if (m_Available != value)
				{
					m_Available = value;
					if (m_AvailableChanged != null)
						m_AvailableChanged(value);
				}
			}
		}

		public HANDLING Handling
		{
			get { return m_Handling; }
			set
			{
				if (m_Handling != value)
				{
					m_Handling = value;
					if (m_HandlingChanged != null)
						m_HandlingChanged(value);
				}
			}
		}

		public int IconIndex
		{
			get { return m_IconIndex; }
			set
			{
				if (m_IconIndex != value)
				{
					m_IconIndex = value;
					if (m_IconChanged != null)
						m_IconChanged(value);
				}
			}
		}

		/// <summary>
		/// Status code of the variable as the device reports it (0: none).
		/// </summary>
		public int Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		}

		/// <summary>
		/// Whether the current value is valid.
		/// </summary>
		public bool Validity
		{
			get { return m_Validity; }
			set { m_Validity = value; }
		}

		/// <summary>
		/// Allowed value range(s) of the variable, or null when unrestricted.
		/// </summary>
		public object Ranges
		{
			get { return m_Ranges; }
			set { m_Ranges = value; }
		}

		/// <summary>
		/// Enum items currently allowed, or null when all are.
		/// </summary>
		public int[] ValidEnumItems
		{
			get { return m_ValidEnumItems; }
			set { m_ValidEnumItems = value; }
		}

		public void AddDelegate(DelegateValueChanged handler)
		{
			m_ValueChanged = (DelegateValueChanged)Delegate.Combine(m_ValueChanged, handler);
		}

		public void RemoveDelegate(DelegateValueChanged handler)
		{
			m_ValueChanged = (DelegateValueChanged)Delegate.Remove(m_ValueChanged, handler);
		}

		public void AddAvailableDelegate(AvailableChanged handler)
		{
			m_AvailableChanged = (AvailableChanged)Delegate.Combine(m_AvailableChanged, handler);
		}

		public void RemoveAvailableDelegate(AvailableChanged handler)
		{
			m_AvailableChanged = (AvailableChanged)Delegate.Remove(m_AvailableChanged, handler);
		}

		public void AddHandlingDelegate(HandlingChanged handler)
		{
			m_HandlingChanged = (HandlingChanged)Delegate.Combine(m_HandlingChanged, handler);
		}

		public void RemoveHandlingDelegate(HandlingChanged handler)
		{
			m_HandlingChanged = (HandlingChanged)Delegate.Remove(m_HandlingChanged, handler);
		}

		public void AddIconDelegate(IconChanged handler)
		{
			m_IconChanged = (IconChanged)Delegate.Combine(m_IconChanged, handler);
		}

		public void RemoveIconDelegate(IconChanged handler)
		{
			m_IconChanged = (IconChanged)Delegate.Remove(m_IconChanged, handler);
		}
	}
}
