/*
 * Defines enumerations for FDT data item metadata: data type, item error description, item kind,
 * and standard versus specific item type. Every member has an explicit value, numbered
 * consecutively from 0.
 */
namespace SELBERO.DTM.SingleDataAccess.Data{
	public enum enumFDTDataType {
		Type_byte = 0,
		Type_float = 1,
		Type_double = 2,
		Type_int = 3,
		Type_unsigned = 4,
		Type_enumerator = 5,
		Type_bitEnumerator = 6,
		Type_index = 7,
		Type_ascii = 8,
		Type_packedAscii = 9,
		Type_password = 10,
		Type_bitString = 11,
		Type_hexString = 12,
		Type_date = 13,
		Type_time = 14,
		Type_dateAndTime = 15,
		Type_duration = 16,
		Type_binary = 17,
		Type_structured = 18,
		Type_dtmSpecific = 19,
	}

	public enum enumFDTItemErrorDescription {
		/// <summary>
		/// Type_dtmSpecific is 0 here but 19 in enumFDTDataType. Members with the same name in
		/// these enums do not share values, so casting between them is not safe.
		/// </summary>
		Type_dtmSpecific = 0,
		Type_noLock = 1,
		Type_notLongerValid = 2,
		Type_outOfResources = 3,
		Type_invalidValue = 4,
	}

	public enum enumFDTItemKind {
		Type_alarm = 0,
		Type_analogInput = 1,
		Type_analogOutput = 2,
		Type_computation = 3,
		Type_contained = 4,
		Type_correction = 5,
		Type_device = 6,
		Type_diagnostic = 7,
		Type_digitalInput = 8,
		Type_digitalOutput = 9,
		Type_discrete = 10,
		Type_discreteInput = 11,
		Type_discreteOutput = 12,
		Type_dynamic = 13,
		Type_frequency = 14,
		Type_frequencyInput = 15,
		Type_frequencyOutput = 16,
		Type_hart = 17,
		Type_input = 18,
		Type_local = 19,
		Type_localDisplay = 20,
		Type_operate = 21,
		Type_output = 22,
		Type_sensorCorrection = 23,
		Type_service = 24,
		Type_tune = 25,
		Type_others = 26,
	}

	public enum enumFDTItemType {
		Type_standard = 0,
		Type_specific = 1,
	}
}
