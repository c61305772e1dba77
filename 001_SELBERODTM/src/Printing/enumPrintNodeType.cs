namespace SELBERO.DTM.Printing{
	/// <summary>
	/// Gibt die Art eines Knotens im Ausdruckeintrag an
	/// </summary>
	public enum enumPrintNodeType {
		/// <summary>
		/// Oberster Knoten, beinhaltet Menus.
		/// </summary>
		RootMenu,
		/// <summary>
		/// Knoten muss definierter Menüknoten sein
		/// </summary>
		Menu,
		/// <summary>
		/// Knoten muss definierte Variable sein
		/// </summary>
		Variable,
	}
}
