using System;
using SELBERO.DTM.General;
using System.Collections;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.Communication;
using SELBERO.DTM.SingleDataAccess.Data;
using SDKTYPELIBLib;
using Jigfdt.Fdt100;

namespace SELBERO.DTM.Cmds{
	/// <summary>
	/// Callback für den Abschluss einer Leseoperation. Wird vom Callback in der Queue aufgerufen.
	/// </summary>
	public delegate void DelegateOnCmdReadResponse(Object source, BaseTransactionInfo info, Boolean success);
}
