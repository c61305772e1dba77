using Jigfdt.Fdt100;

namespace SELBERO.DTM.Dtm{
	/// <summary>
	/// Dieses Interface muss für jede DTM implementiert sein
	/// Wird benötigt, um auf den Container ohne nachfrage zuzugreifen.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public interface IBaseDtmAccess {
		#region Public Properties

        /// <summary>
        /// Gives direct access to the FDT container without going through the frame.
        /// </summary>
        IFdtContainer FDTContainer { get; }

		#endregion
	}
}
