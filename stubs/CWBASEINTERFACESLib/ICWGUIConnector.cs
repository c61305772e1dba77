// Stand-in for the CW base interfaces type library (namespace CWBASEINTERFACESLib): the GUI
// connector through which the frame's ActiveX container talks to the DTM's user interfaces.
namespace CWBASEINTERFACESLib
{
	public interface ICWGUIInformer
	{
	}

	public interface ICWGUIConnector
	{
		bool OnInit(string strInvokeId, string strFunctionCall);
		string GetInnerControlGUID(string strInvokeId, string strFunctionCall);
		void OnInnerControlCreated(string strInvokeId, object oInner);
		bool OnPrepareToRelease(string strInvokeId);
		void OnError(string strInvokeId, string strMessage);
	}

	public interface ICWGUIConnector2
	{
		void SetGuiInformer(string strInvokeId, ICWGUIInformer pInformer);
	}
}
