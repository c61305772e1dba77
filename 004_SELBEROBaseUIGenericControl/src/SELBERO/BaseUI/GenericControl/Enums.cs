using System;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// What a labelled control shows of its variable: the label (caption), the value, the unit,
	/// or the value mapped to the text of its enum entry.
	/// </summary>
	public enum EnumBaseLabelType
	{
		Label = 0,
		enumSDKLabel = 0,
		enumBaseDescriptionLabel = 0,

		Value = 1,
		enumSDKTextfieldLabel = 1,
		ControlTextVariable = 1,
		Caption = 1,
		InterfaceData = 1,

		Unit = 2,
		enumSDKLabelUnit = 2,

		ValueEnum = 3,
		enumLabelFromCapabilityVariable = 3,
		TextLabel = 3,
		InsideLeft = 3,
		Variable = 3,
		enumBaseLabelRight = 3,
	}

	/// <summary>
	/// Whether a label shortens a text that does not fit. The values are those of EllipsisFormat.
	/// </summary>
	public enum EnumEllipsisMode
	{
		None = 0,
		NoEllipsis = 0,

		PathElipsis = 1,
	}

	/// <summary>
	/// How the entries of an enum variable are listed: by their text, or by key and text.
	/// </summary>
	public enum enumSDKShowEnumItems
	{
		enumSDKShowEnumDescription = 0,
		EnumName = 0,
		IDAndValue = 0,
		Idx_slash_Text = 0,
		SDKShowEnumKey = 0,
		SDK_SHOW_APPLICATION_ENUMITEMS = 0,
		SHOW_ACTIVEATEDENUMS = 0,
		ShowEnumItemsValue = 0,
		Text = 0,
		ValueName = 0,
		value = 0,

		KeyAndText = 2,
	}

	/// <summary>
	/// The value control a ctrlVariableControl shows beside its caption.
	/// </summary>
	public enum enumVariableControlType
	{
		None = 0,

		TextBox = 1,
		InputBox = 1,
		Numeric = 1,
		ReadableFormatedComment = 1,
		SDKNumericVariableControl = 1,
		TextBoxWithIndeactivatedEnter = 1,
		TextValue = 1,
		Write = 1,

		MultilineTextBox = 2,

		ComboBox = 3,
		ComboBoxItems = 3,
		ControlEnumLabelButton = 3,
		Enum = 3,
		ListBox = 3,
		ReadWrite = 3,
		SDKDropDownVariableControl = 3,
		VARIABLECONTROLTYPE_COMBO = 3,
		enumVariableControlComboBox = 3,

		Label = 4,
		Boolean = 4,
		ControlStringLabel = 4,
		VARIABLECONTROLTYPE_TEXTBOX_OUTPUT = 4,
		enumVariableControlUnifiedEvent = 4,

		Button = 5,
	}

	/// <summary>
	/// Whether a ctrlVariableControl shows its device value state icon.
	/// </summary>
	public enum enumStatusVisibilty
	{
		Visible = 0,
		ShowAlways = 0,

		NotVisible = 1,
		ShowNever = 1,
		LEFT = 1,
		Left = 1,
		OnlyPhysicalLinkStatus = 1,
		Read_Only = 1,
	}

	/// <summary>
	/// Layout of a ctrlVariableControl: caption and value side by side (Horizontal), or the value
	/// on a row below the caption (LabelLeft).
	/// </summary>
	public enum enumControlOrientation
	{
		Horizontal = 0,
		LabelLeft = 1,
	}
}
