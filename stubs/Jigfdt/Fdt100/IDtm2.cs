// Stand-in for the FDT 1.0 interfaces (namespace Jigfdt.Fdt100): the further DTM interfaces a
// frame calls: the second DTM interface, device identification and the single data access.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// Second DTM interface: the frame's container and the label of the frame's user interface.
	/// </summary>
	public interface IDtm2
	{
		bool Environment2(string systemTag, IFdtContainer container, string frameInfo);
		bool SetSystemGuiLabel(string systemGuiLabel);
	}

	/// <summary>
	/// The identification of the device types of the DTM (XML), for a frame that scans a bus.
	/// </summary>
	public interface IDtmInformation2
	{
		string GetDeviceIdentificationInformation(string request, string protocolId);
	}

	/// <summary>
	/// Single data access to the DTM's items (XML), answered at once from the DTM's data.
	/// </summary>
	public interface IDtmSingleInstanceDataAccess
	{
		string GetItemList();
		string Read(string itemSelectionList);
		string Write(string itemList);
	}

	/// <summary>
	/// Single data access to the device's items; the answers come through the DTM's events.
	/// </summary>
	public interface IDtmSingleDeviceDataAccess
	{
		bool CancelRequest(string invokeId);
		void ItemListRequest(string invokeId);
		void ReadRequest(string invokeId, string itemSelectionList);
		void WriteRequest(string invokeId, string itemList);
	}
}
