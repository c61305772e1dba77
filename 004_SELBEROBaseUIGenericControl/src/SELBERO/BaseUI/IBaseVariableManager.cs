using System;
using CWGenericSDKModule;
using SDKTYPELIBLib;

namespace SELBERO.BaseUI
{
	/// <summary>
	/// Implemented by the controls the container initialises: it hands them its component manager
	/// and itself as display manager, tells them the connection state and locks or unlocks them.
	/// </summary>
	public interface IBaseVariableManager
	{
		void OnConnectionStatusChange(enumSDKConnectionState iStatus);

		void InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager);

		void Lock();

		void Unlock();
	}

	/// <summary>
	/// A variable manager that is also told when the language changes.
	/// </summary>
	public interface IBaseVariableManager2 : IBaseVariableManager
	{
		void OnLanguageIdChange(string languageid);
	}
}
