/*
 * A Windows Forms Panel subclass that adds no behaviour of its own; disposal goes straight to the
 * base Panel.
 */
using System.Drawing;

namespace SELBERO.PF.BaseUi.UI.Controls
{
	public class PFPanel : System.Windows.Forms.Panel
	{
		private Color m_BackColor = Color.Transparent;

		public PFPanel()
		{
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
	}
}
