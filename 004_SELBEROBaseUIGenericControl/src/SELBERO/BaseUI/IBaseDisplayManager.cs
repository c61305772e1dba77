using System;
using System.Windows.Forms;
using CodeWrights.WinForms.Controls;
using SDKTYPELIBLib;
using SELBERO.Language;

namespace SELBERO.BaseUI
{
	/// <summary>
	/// Services the container gives the controls inside it.
	/// </summary>
	public interface IBaseDisplayManager
	{
		void SetTooltip(Control control, string text);

		/// <summary>
		/// Name of the menu a value of the shown display is written under.
		/// </summary>
		string WriteMenuName { get; }

		/// <summary>
		/// Write mode of the controls set to UseContainerSetting.
		/// </summary>
		enumWriteValueMode DefaultWriteValueMode { get; }

		ToolTipManager ToolTipManager { get; }

		/// <summary>
		/// Text that all edit controls in the container show within their tooltip while an edit
		/// waits for the Enter key.
		/// </summary>
		string KeyEnterTooltip { get; }

		bool GetCurrentValue(string variablename, ref object value);

		void ShowErrorMessage(string text);

		DianavLoc DianavLoc { get; }

		string LanguageId { get; }

		bool CloseUI();

		enumSDKConnectionState ConnectionState { get; }
	}

	/// <summary>
	/// Writes variables for the controls and is told when their "changed" flag flips.
	/// </summary>
	public interface IBaseVariableWriter
	{
		bool WriteVariable(SDKTYPELIBLib.enumSDKAccessType accesstype, string displayname, string variablename, object newvalue);

		void OnChanged(object sender, bool changed);
	}
}
