using System;
using System.Runtime.InteropServices;
using CWGenericBase;
using SELBERO.DTM.SDKManager;

namespace SELBERO.DTM.Dtm{
	/// <summary>
	/// Helpers the DTMs call while they are set up.
	/// </summary>
	[ComVisible(false)]
	public static class DTMStaticHelpers{
		/// <summary>
		/// Gives the DTM's label module to the SDK managers among the components: the labels of
		/// the DTM's data path (Labels.xml) in the DTM's language, with no external resource
		/// module. False when no component is an SDK manager.
		/// </summary>
		public static Boolean LoadLabelModule(CWComponents components){
			Boolean loaded = false;
			foreach (IComponent component in components.Items) {
				FENNORIXManager manager = component as FENNORIXManager;
				if (manager != null) {
					loaded = manager.InitializeResourceManager("") || loaded;
				}
			}
			return loaded;
		}
	}
}
