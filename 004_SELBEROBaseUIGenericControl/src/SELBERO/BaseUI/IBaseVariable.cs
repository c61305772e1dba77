using System;
using SDKTYPELIBLib;

namespace SELBERO.BaseUI
{
	/// <summary>
	/// Raised when the "changed" flag of a control flips: changed is true while the control holds
	/// an edit that has not been written yet.
	/// </summary>
	public delegate void DelegateOnChanged(object sender, bool changed);

	/// <summary>
	/// Implemented by every control that deals with the write of variables in the process data
	/// base. The container walks these controls to write, validate, discard and read values.
	/// </summary>
	public interface IBaseVariable
	{
		/// <summary>
		/// True when the handling (read-only) attribute of the variable is applied to the control.
		/// </summary>
		bool UseHandling { get; set; }

		enumHandling Handling { get; set; }

		event DelegateOnChanged OnChanged;

		/// <summary>
		/// Sends the displayed value to the validation variable; true when a validation was started.
		/// </summary>
		bool ValidateVariable();

		string VariableName { get; set; }

		SDKTYPELIBLib.enumSDKAccessType AccessType { get; set; }

		enumWriteValueMode WriteValueMode { get; set; }

		bool ShowToBeWrittenState { get; set; }

		enumSDKLabelUsage LabelUsage { get; set; }

		/// <summary>
		/// Writes a pending edit; true when nothing had to be written or the write succeeded.
		/// </summary>
		bool WriteValue();

		/// <summary>
		/// True when the validity attribute of the variable shows or hides the control.
		/// </summary>
		bool UseValidity { get; set; }

		/// <summary>
		/// Drops a pending edit; true when there was one.
		/// </summary>
		bool DiscardUnsavedChanges();

		bool GetValue(ref object value);

		bool SetValue(object value);
	}

	/// <summary>
	/// Extends IBaseVariable by the read-only look and the format of the shown value.
	/// </summary>
	public interface IBaseVariable2 : IBaseVariable
	{
		enumReadonlyHandlingMode ReadonlyHandlingMode { get; set; }

		string LabelFormat { get; set; }
	}
}
