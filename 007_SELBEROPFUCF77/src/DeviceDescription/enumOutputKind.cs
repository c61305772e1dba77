namespace SELBERO.PF.UCF77.DeviceDescription
{
	/// <summary>
	/// Output kind
	/// </summary>
	public enum enumOutputKind
	{
		/// <summary>
		/// None is the first member and so the enum's default value.
		/// </summary>
		None,
		Switch,
		Analog,
	}
}
