using System;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SELBERO.PF.BaseUi.Properties
{
	/// <summary>
	/// The images of the part, from Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager s_ResourceManager;
		private static CultureInfo s_Culture;

		private Resources()
		{
		}

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (s_ResourceManager == null)
				{
					s_ResourceManager = new ResourceManager("SELBERO.PF.BaseUi.Properties.Resources", typeof(Resources).Assembly);
				}
				return s_ResourceManager;
			}
		}

		internal static CultureInfo Culture
		{
			get { return s_Culture; }
			set { s_Culture = value; }
		}

		/// <summary>
		/// Image of the button that opens the extended functions.
		/// </summary>
		internal static Bitmap ExtendedFunctions
		{
			get { return (Bitmap)ResourceManager.GetObject("ExtendedFunctions", s_Culture); }
		}
	}
}
