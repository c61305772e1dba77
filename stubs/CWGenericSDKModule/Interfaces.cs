// Stand-in for the CW generic SDK module library (namespace CWGenericSDKModule): the component
// and callback interfaces of the observers a user interface registers with its component
// manager.
using SDKTYPELIBLib;

namespace CWGenericSDKModule
{
	/// <summary>
	/// A component (observer) the component manager holds. The manager connects it to the SDK
	/// manager when it is added, disconnects it when it is removed and tells it when the
	/// language changes.
	/// </summary>
	public interface IXPComponent
	{
		void Connect(ISDKManager sdkmanager);

		void Disconnect();

		void OnLanguageChange();
	}

	/// <summary>
	/// Holds the components of one user interface by key.
	/// </summary>
	public interface IXPComponentManager
	{
		void AddComponent(string key, IXPComponent component);

		void RemoveComponent(string key);
	}

	/// <summary>
	/// Receives attribute updates of a variable; iVariable is the id the observer was created with.
	/// </summary>
	public interface IXPObserverCallback
	{
		void OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
	}

	/// <summary>
	/// Receives label updates of a variable; iVariable is the id the observer was created with.
	/// </summary>
	public interface IXPLabelModuleObserverCallback
	{
		void OnUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);
	}

	/// <summary>
	/// What a label module observer reports: the label (text) of the variable, or the choice
	/// list of its enum entries as "value=text|value=text".
	/// </summary>
	public enum enumLabelModuleObserverType
	{
		LABELS = 0,
		CW_LABEL_OBSERVER_INFOS = 0,
		xpLabelModuleObserver_Label = 0,
		LABELMODULE_TYPE_LABEL = 0,
		CAR_LABELOBSERVER_NAME = 0,
		enumStateVisual = 0,

		CW_LABEL_OBSERVER_ENUMDATA = 1,
		xpLabelModuleObserver_LabelSpecificChoice = 1,
		LABELMODULE_TYPE_VALUELABELS = 1,
		CAR_LABELOBSERVER_TEXT = 1,
	}
}
