// Stand-in for the CW generic base library (namespace CWGenericBase): the list of functions a
// DTM offers to the frame.
using System.Collections.Generic;
using CWBaseDefinitions;

namespace CWGenericBase
{
	public class FunctionInfo
	{
		/// <summary>
		/// One function: its label and name, id, status and features, the ProgID and init
		/// string of the module behind it, and the data set it works on.
		/// </summary>
		public class FunctionEntry
		{
			public string Label;
			public string Name;
			public string Description;
			public int FunctionId;
			public STATUS Status;
			public FEATURE Feature;
			public string ProgID;
			public string InitString;
			public DATASET DataSet;
		}

		private readonly List<FunctionEntry> m_Entries = new List<FunctionEntry>();

		public IList<FunctionEntry> Entries
		{
			get { return m_Entries; }
		}

		public FunctionEntry AddUserFunction(string label, string name, string description, int functionId, STATUS status, FEATURE feature, string progId, string initString, DATASET dataset)
		{
			FunctionEntry entry = new FunctionEntry();
			entry.Label = label;
			entry.Name = name;
			entry.Description = description;
			entry.FunctionId = functionId;
			entry.Status = status;
			entry.Feature = feature;
			entry.ProgID = progId;
			entry.InitString = initString;
			entry.DataSet = dataset;
			m_Entries.Add(entry);
			return entry;
		}

		/// <summary>
		/// The function with this id, or null.
		/// </summary>
		public FunctionEntry GetFunctionEntry(int functionId)
		{
			foreach (FunctionEntry entry in m_Entries)
			{
				if (entry.FunctionId == functionId)
					return entry;
			}
			return null;
		}
	}
}
