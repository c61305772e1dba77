// Stand-in for the CW base definitions library (namespace CWBaseDefinitions): data sets and
// data types of the business-object variable store.
namespace CWBaseDefinitions
{
	/// <summary>
	/// The business object keeps every variable once per data set (same id in each).
	/// 0 is the device data set the user works on (read by online functions, exported and
	/// imported), 1 the set of the device's own values: the configuration set that write
	/// accesses go to and the values read directly from the device while online. The SDK
	/// shows set 0 to MANUALADJUST accesses and set 1 to every other access (the online view).
	/// </summary>
	public enum DATASET
	{
		DATASET = 0,
		DATASET_READ = 0,
		CW_DATASET_VALUE = 0,
		CURRENTDS = 0,
		DATASET_0 = 0,
		DEVICE = 0,
		DATASET_RW = 0,
		CONFIGSET = 1,
		DATASET_WRITE = 1,
		DATASET_1 = 1,
		ONLINEDS = 1,
		DATASET_RO = 1,
	}

	/// <summary>
	/// Type of a variable's value. tt_REAL and CW_DATATYPE_FLOAT are the same float type.
	/// </summary>
	public enum DATATYPES
	{
		tt_BOOLEAN = 1,
		tt_INTEGER = 2,
		tt_ENUM = 3,
		tt_BITENUM = 4,
		tt_REAL = 5,
		CW_DATATYPE_FLOAT = 5,
		CW_DATATYPE_STRING = 6,
	}

	/// <summary>
	/// How a variable may be handled in the user interface.
	/// </summary>
	public enum HANDLING
	{
		Unknown = 0,
		// the user may read the variable but not change it (the SDK's read-only handling)
		READONLY = 1,
	}
}
