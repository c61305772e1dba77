namespace CWIoLinkCommunication
{
	using System;

	/// <summary>
	/// Direction of the IO-Link process data.
	/// </summary>
	public enum enumIOLinkDirection
	{ 
		/// <summary>Generated enum item 'input'</summary>
		input, 
		/// <summary>Generated enum item 'output'</summary>
		output, 
	}
	/// <summary>
	/// Instance of an IO-Link event.
	/// </summary>
	public enum enumIoLinkInstance
	{ 
		/// <summary>Generated enum item 'notset'</summary>
		notset, 
		/// <summary>Generated enum item 'unknown'</summary>
		unknown, 
		/// <summary>Generated enum item 'physicalLayer'</summary>
		physicalLayer, 
		/// <summary>Generated enum item 'dataLinkLayer'</summary>
		dataLinkLayer, 
		/// <summary>Generated enum item 'applicationLayer'</summary>
		applicationLayer, 
		/// <summary>Generated enum item 'application'</summary>
		application, 
	}
	/// <summary>
	/// Mode of an IO-Link event.
	/// </summary>
	public enum enumIoLinkMode
	{ 
		/// <summary>Generated enum item 'notset'</summary>
		notset, 
		/// <summary>Generated enum item 'singleshot'</summary>
		singleshot, 
		/// <summary>Generated enum item 'appears'</summary>
		appears, 
		/// <summary>Generated enum item 'disappears'</summary>
		disappears, 
	}
	/// <summary>
	/// Type of an IO-Link event.
	/// </summary>
	public enum enumIoLinkType
	{ 
		/// <summary>Generated enum item 'notset'</summary>
		notset, 
		/// <summary>Generated enum item 'error'</summary>
		error, 
		/// <summary>Generated enum item 'warning'</summary>
		warning, 
		/// <summary>Generated enum item 'message'</summary>
		message, 
	}
}
