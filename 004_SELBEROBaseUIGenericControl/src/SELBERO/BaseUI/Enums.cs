using System;

namespace SELBERO.BaseUI
{
	/// <summary>
	/// When a control writes an edited value. The controls act on four modes: AutoWrite
	/// (written when the field is left or Enter is pressed, at once for check boxes and lists),
	/// EnterKeyTrigger (written on Enter only, dropped when the field is left), AtDisplayChanging
	/// (kept pending and marked until the container writes it on Apply, Close or a change of
	/// display, or Discard restores the shown value) and UseContainerSetting (the container's
	/// DefaultWriteValueMode decides). Every other name the parts use stands for one of these.
	/// </summary>
	public enum enumWriteValueMode
	{
		AutoWrite = 0,
		DirectIfPossible = 0,
		None = 0,
		NONE = 0,
		Always = 0,
		AlwaysOnline = 0,
		ConstantValue = 0,
		Direct = 0,
		Disabled = 0,
		EnterButton = 0,
		Immediate = 0,
		Immediately = 0,
		KeyAndClick = 0,
		OfflineOnline = 0,
		OnEntry = 0,
		SDK_WRITE_ON_LEAVING = 0,
		UsePreWriteValue = 0,
		WriteValueChange = 0,
		enumSegmentedWriting = 0,

		UseContainerSetting = 1,
		Default = 1,
		enumNotSet = 1,
		Cache = 1,
		Undefined = 1,
		WRITEVALUEMODE_DEFAULT = 1,

		EnterKeyTrigger = 2,

		AtDisplayChanging = 3,
	}

	/// <summary>
	/// Where a control puts the label of its variable: as its text, as its tooltip, or both.
	/// </summary>
	public enum enumSDKLabelUsage
	{
		Undefined = -1,
		LABELUSAGE_NO_SDK_TEXT = -1,

		Text = 0,
		enumDefault = 0,
		DisplayDefaultLabel = 0,

		Tooltip = 1,
		LabelUsageOnly = 1,
		ButtonLabel = 1,
		Dynamic = 1,
		Hidden = 1,
		Icon = 1,
		ImageText = 1,
		Label = 1,
		Legend = 1,
		NoLabel = 1,
		None = 1,
		SDK_LABEL_USAGE_SCREEN = 1,
		Static = 1,
		Value = 1,
		eslValue = 1,
		tooltiptext = 1,
		value = 1,

		TextAndTooltip = 2,
		LabelOrTooltip = 2,
	}

	/// <summary>
	/// Read-only versus writable handling of a control.
	/// </summary>
	public enum enumHandling
	{
		Undefined = -1,

		ReadWrite = 0,
		enumReadAndWrite = 0,
		HANDLING_NORMAL = 0,
		Log = 0,

		ReadOnly = 1,
		enumDisplay = 1,
	}

	/// <summary>
	/// How a read-only or locked control looks: Readonly keeps the text but makes it uneditable,
	/// Disabled disables the control, Invisible hides it.
	/// </summary>
	public enum enumReadonlyHandlingMode
	{
		Readonly = 0,
		Disabled = 1,
		Invisible = 2,
	}
}
