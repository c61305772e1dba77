/*
 * Gives four extension variable kinds the fixed values 0 to 3.
 */
using System.Runtime.InteropServices;

namespace SELBERO.DTM.BusinessObject{
	[ComVisible(false)]
	public enum enumExtensionVariable {
		UserAddress = 0,
		MasterSlaveAddress = 1,
		SlaveAddress = 2,
		FdtTagName = 3,
	}
}
