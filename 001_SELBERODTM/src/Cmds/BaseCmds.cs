using System;
using CWGenericBase;

namespace SELBERO.DTM.Cmds{
	/// <summary>
	/// Callback für den Abschluss einer Leseoperation. Wird vom Callback in der Queue aufgerufen.
	/// </summary>
	public delegate void DelegateOnCmdReadResponse(Object source, BaseTransactionInfo info, Boolean success);
}
