// Stand-in for the CW base definitions library (namespace CWBaseDefinitions): DTM state,
// function status/feature flags and transaction enums.
namespace CWBaseDefinitions
{
	/// <summary>
	/// FDT state of the DTM.
	/// </summary>
	public enum FDT_STATE
	{
		FDT_STATE_RAW = 0,
		FDT_STATE_LOADED = 1,
		FDT_STATE_SELECTED = 2,
		FDT_STATE_PREPARED = 3,
		FDT_STATE_PARAMETERIZED = 4,
		FDT_STATE_OFFLINE = 5,
		FDT_STATE_ONLINE = 6,
		FDT_STATE_COMMUNICATIONERROR = 7,
	}

	/// <summary>
	/// State flags of a DTM function (combined with |).
	/// </summary>
	[System.Flags]
	public enum STATUS
	{
		FUNC_STATE_ONLINE = 0x01,
		FUNC_STATE_OFFLINE = 0x02,
		// available while connected / while not connected
		CONNECTED = 0x01,
		NOT_CONNECTED = 0x02,
		// the DTM implements the function
		IMPLEMENTED = 0x04,
		// available while one of the DTM's dialogs is open
		DIALOGOPENED = 0x08,
	}

	/// <summary>
	/// Feature flags of a DTM function (combined with |).
	/// </summary>
	[System.Flags]
	public enum FEATURE
	{
		FEATURE_HELP_FILE_EXISTS = 0x01,
		FEATURE_PRINT = 0x02,
		// the function the frame starts by default (double click)
		DEFAULT_ACTION = 0x04,
		// the function opens no user interface of its own in the frame
		NOGUI = 0x08,
		// the frame creates the user interface control named by the function's ProgID
		CREATEGUI = 0x10,
	}

	/// <summary>
	/// Standard functions of an FDT DTM.
	/// </summary>
	public enum APPLIDS
	{
		PARAM_SET = 1,
	}

	/// <summary>
	/// Access a DTM grants to its information and parameters.
	/// </summary>
	public enum DTMACCESS
	{
		READ_ONLY = 0,
		READ_WRITE = 1,
	}

	/// <summary>
	/// Kind of communication of a bus category.
	/// </summary>
	public enum COMMTYPE
	{
		DIGITAL = 0,
		ANALOG = 1,
	}

	/// <summary>
	/// Whether the DTM offers the export of its data.
	/// </summary>
	public enum EXPORT
	{
		DISABLE_EXPORT = 0,
		ENABLE_EXPORT = 1,
	}

	/// <summary>
	/// Windows language id (LCID) of a language the DTM supports.
	/// </summary>
	public enum LANGUAGE_ID
	{
		GERMAN = 1031,
		ENGLISH = 1033,
	}

	/// <summary>
	/// State of a block of transactions (upload, download).
	/// </summary>
	public enum TBLOCK_STATE
	{
		PROCESSING = 0,
		COMPLETE = 1,
		FAILED = 2,
		ABORTED = 3,
	}

	/// <summary>
	/// Why a transaction is made: a single direct access, or part of an upload or download.
	/// </summary>
	public enum TRANSACTION_TYPE
	{
		DIRECT = 0,
		UPLOAD = 1,
		DOWNLOAD = 2,
	}

	/// <summary>
	/// Communication error of a transaction; NO_COMM_ERROR means it went through.
	/// </summary>
	public enum COMMUNICATION_ERROR
	{
		NO_COMM_ERROR = 0,
		ABORT = 1,
		BUSY = 2,
		INVALID_COMM_REF = 3,
		NO_CONNECTION = 4,
		NO_PARALLEL_SERVICES = 5,
		NO_PENDING_REQUEST = 6,
		TIMEOUT = 7,
		DTM_SPECIFIC = 8,
		UNSPECIFIED = 9,
	}

	/// <summary>
	/// Modbus function codes.
	/// </summary>
	public enum MODBUS_COMMAND
	{
		UNDEFINED = 0,
		READ_COIL_STATUS = 1,
		READ_DISCREATE_INPUT_STATUS = 2,
		READ_HOLDING_REGISTERS = 3,
		READ_INPUT_REGISTERS = 4,
		FORCE_SINGLE_COIL = 5,
		PRESET_SINGLE_REGISTER = 6,
		CONFIG_LOOP_QUERY_RESPONSE = 8,
		FORCE_MULTIPLE_COILS = 15,
		PRESET_MULTIPLE_REGISTERS = 16,
		MASK_WRITE_4X_REGISTER = 22,
		READ_WRITE_MULTIPLE_REGISTERS = 23,
		DEVICE_IDENTIFICATION = 43,
	}
}
