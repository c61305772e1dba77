// Stand-in for the CW generic base library (namespace CWGenericBase): the business object of a
// DTM. Holds the variable store: every variable once per data set, found by id or by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using CWBaseDefinitions;

namespace CWGenericBase
{
	public class CWBaseBusinessObject : ITransactionCallback
	{
		private readonly Dictionary<int, Dictionary<int, CWGenericDataType>> m_DataSets = new Dictionary<int, Dictionary<int, CWGenericDataType>>();
		private readonly Dictionary<string, int> m_Ids = new Dictionary<string, int>();
		private readonly Stack<int> m_OpenMenus = new Stack<int>();
		private string m_DtmDataPath;
		private CWBaseDTM m_DTMModule;
		private CWTracer m_Tracer;

		public CWBaseBusinessObject() : this(null) { }

		protected CWBaseBusinessObject(string dtmdatapath)
		{
			m_DtmDataPath = dtmdatapath;
		}

		#region modules
		/// <summary>
		/// The DTM this business object belongs to (set when the DTM takes it over).
		/// </summary>
		public CWBaseDTM DTMModule
		{
			get { return m_DTMModule; }
			internal set { m_DTMModule = value; }
		}

		/// <summary>
		/// The DTM's tracer; a disabled one while no DTM is attached.
		/// </summary>
		public CWTracer Tracer
		{
			get
			{
				if (m_DTMModule != null)
					return m_DTMModule.Tracer;
				if (m_Tracer == null)
					m_Tracer = new CWTracer();
				return m_Tracer;
			}
		}

		/// <summary>
		/// Folder of the DTM's data files: the one given at construction, else the DTM's.
		/// </summary>
		public string DtmDataPath
		{
			get
			{
				if (m_DtmDataPath == null && m_DTMModule != null)
					return m_DTMModule.DtmDataPath;
				return m_DtmDataPath;
			}
		}
		#endregion

		#region variable store
		/// <summary>
		/// Creates a variable in every data set, each with its own copy of the start value.
		/// Ids start at 1; 0 stands for "not found".
		/// </summary>
		public void AddVariable(int id, string name, DATATYPES datatype, object value, string unit = "")
		{
			if (id == 0)
				throw new ArgumentException("Variable id 0 is reserved for 'not found'", "id");
			HashSet<int> done = new HashSet<int>();
			foreach (DATASET dataset in Enum.GetValues(typeof(DATASET)))
			{
				Dictionary<int, CWGenericDataType> set;
				// names that alias one data set are created once
				if (!done.Add((int)dataset))
					continue;
				if (!m_DataSets.TryGetValue((int)dataset, out set))
				{
					set = new Dictionary<int, CWGenericDataType>();
					m_DataSets[(int)dataset] = set;
				}
				CWGenericDataType variable = new CWGenericDataType(name, datatype, value);
				variable.Unit = unit;
				variable.DataSet = dataset;
				variable.AddDelegate(OnVariableChanged);
				set[id] = variable;
			}
			m_Ids[name] = id;
		}

		/// <summary>
		/// The variable with this id in the data set, or null.
		/// </summary>
		public CWGenericDataType GetObject(DATASET dataset, int id)
		{
			Dictionary<int, CWGenericDataType> set;
			CWGenericDataType variable = null;
			if (m_DataSets.TryGetValue((int)dataset, out set))
				set.TryGetValue(id, out variable);
			return variable;
		}

		/// <summary>
		/// Id of the named variable in the data set; 0 when there is none.
		/// </summary>
		public int GetIdByName(DATASET dataset, string name)
		{
			int id;
			if (name != null && m_Ids.TryGetValue(name, out id) && GetObject(dataset, id) != null)
				return id;
			return 0;
		}

		/// <summary>
		/// The variables of a data set, by id.
		/// </summary>
		public IEnumerable<CWGenericDataType> GetObjects(DATASET dataset)
		{
			Dictionary<int, CWGenericDataType> set;
			if (m_DataSets.TryGetValue((int)dataset, out set))
				return set.Values;
			return new CWGenericDataType[0];
		}

		/// <summary>
		/// Whether the variable is kept in the DTM's persistent data (all are, unless a derived
		/// business object says otherwise).
		/// </summary>
		public virtual bool IsPersistent(string name)
		{
			return true;
		}
		#endregion

		#region device type
		/// <summary>
		/// The DTM was set to a device type (DTMModule.DtmDeviceName); the business object gives
		/// its variables the values of that type. False when it cannot.
		/// </summary>
		public virtual bool InitNew()
		{
			return true;
		}
		#endregion

		#region values from the user interface
		/// <summary>
		/// Checks a value typed in the user interface and converts it to the variable's type
		/// (text is read invariantly). False when the variable is unknown or the value does not
		/// convert.
		/// </summary>
		public virtual bool PreValidateGUIValue(DATASET dataset, int id, ref object value)
		{
			CWGenericDataType variable = GetObject(dataset, id);
			if (variable == null || value == null)
				return false;
			try
			{
				switch (variable.DataType)
				{
					case DATATYPES.tt_BOOLEAN:
						value = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
						break;
					case DATATYPES.tt_INTEGER:
					case DATATYPES.tt_ENUM:
					case DATATYPES.tt_BITENUM:
						value = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						break;
					case DATATYPES.tt_REAL:
						value = Convert.ToSingle(value, CultureInfo.InvariantCulture);
						break;
					case DATATYPES.CW_DATATYPE_STRING:
						value = Convert.ToString(value, CultureInfo.InvariantCulture);
						break;
				}
			}
			catch (FormatException)
			{
				return false;
			}
			catch (InvalidCastException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Stores a value from the user interface and shows the variable again. False when the
		/// variable is unknown.
		/// </summary>
		public virtual bool WriteGUIValue(DATASET dataset, int id, object value)
		{
			CWGenericDataType variable = GetObject(dataset, id);
			if (variable == null)
				return false;
			variable.Value = value;
			ShowObject(dataset, id);
			return true;
		}

		/// <summary>
		/// Asks for the variable to be shown again; false when it is unknown.
		/// </summary>
		public virtual bool ShowObject(DATASET dataset, int id)
		{
			CWGenericDataType variable = GetObject(dataset, id);
			if (variable == null)
				return false;
			OnVariableChanged(variable);
			return true;
		}

		/// <summary>
		/// Raised when a variable changed its value or is to be shown again: the user interface
		/// (the SDK manager's observers) shows it.
		/// </summary>
		public event DelegateValueChanged ObjectShown;

		private void OnVariableChanged(CWGenericDataType variable)
		{
			DelegateValueChanged handler = ObjectShown;
			if (handler != null)
				handler(variable);
		}
		#endregion

		#region menus
		/// <summary>
		/// The menu last opened with StartMenu and not yet closed, or 0.
		/// </summary>
		public int CurrentMenu
		{
			get { return m_OpenMenus.Count > 0 ? m_OpenMenus.Peek() : 0; }
		}

		public virtual void StartMenu(DATASET dataset, int menu)
		{
			m_OpenMenus.Push(menu);
		}

		public virtual void EnterMenuObject(DATASET dataset, int menu, int element)
		{
		}

		public virtual void ExitMenuObject(DATASET dataset, int menu, int element)
		{
		}

		public virtual void ExitMenu(DATASET dataset, int menu)
		{
			if (m_OpenMenus.Count > 0 && m_OpenMenus.Peek() == menu)
				m_OpenMenus.Pop();
		}
		#endregion

		#region transactions
		public virtual void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
		{
		}

		public virtual void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
		{
		}
		#endregion
	}
}
