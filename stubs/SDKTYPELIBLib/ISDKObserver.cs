// Stand-in for the SDK type library (COM type library SDKTYPELIBLib): the observer interfaces
// through which SDK modules are told about changed variables.
namespace SDKTYPELIBLib
{
	public interface ISDKObjectObserver
	{
		ISDKObserver GetAttributeObserver(string strProgID);
		ISDKObserver GetStdAttributeObserver(enumSDKStdAttributeObserver idStdAttributeObserver);
	}

	public interface ISDKObserver
	{
		int Attach(int hObserver, ISDKObserverCallback pSDKObserverCallback);
		void Enable(int hCallback);
		void Disable(int hCallback);
		void Detach(int hCallback);
	}

	/// <summary>
	/// Implemented by the module: receives the new attribute value.
	/// </summary>
	public interface ISDKObserverCallback
	{
		void Update(int hCallback, object value);
	}
}
