namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Holds all the necessary informations for one registered ObjectObserver.
	/// </summary>
	internal class FSObjectObserverInfo
	{
		public FENNORIXObjectObserver ObjectObserver;
		public bool bEnabled = false;
		public bool bToRemove = false;
		public long lAttachedCounter = 0;
		public FSSDKGUIChannel Channel = null;
	}
}
