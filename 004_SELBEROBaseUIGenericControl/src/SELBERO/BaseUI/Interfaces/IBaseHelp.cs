using System;

namespace SELBERO.BaseUI.Interfaces
{
	/// <summary>
	/// Context help of a control: HelpContextId names the help topic, HelpAnchor the place within
	/// it that dynamic hyperlinks are updated to.
	/// </summary>
	public interface IBaseHelp
	{
		string HelpContextId { get; set; }

		string HelpAnchor { get; set; }
	}
}
