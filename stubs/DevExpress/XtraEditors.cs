// Stand-in for the DevExpress WinForms editors library (namespace DevExpress.XtraEditors): the
// panel controls, thin subclasses of the WinForms panel.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A panel that hosts content; base of PanelControl and of the tab pages.
	/// </summary>
	public class XtraPanel : Panel
	{
	}

	/// <summary>
	/// Panel whose back colour, fore colour and font follow its Appearance.
	/// </summary>
	public class PanelControl : XtraPanel, ISupportInitialize
	{
		private readonly AppearanceObject m_Appearance = new AppearanceObject();
		private readonly UserLookAndFeel m_LookAndFeel = new UserLookAndFeel();
		private BorderStyles m_BorderStyle = BorderStyles.Simple;

		public PanelControl()
		{
			m_Appearance.Changed += delegate { ApplyAppearance(); };
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public AppearanceObject Appearance
		{
			get { return m_Appearance; }
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return m_LookAndFeel; }
		}

		public new BorderStyles BorderStyle
		{
			get { return m_BorderStyle; }
			set
			{
				m_BorderStyle = value;
				base.BorderStyle = (value == BorderStyles.NoBorder) ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if (m_Appearance.Options.UseBackColor && !m_Appearance.BackColor.IsEmpty)
				BackColor = m_Appearance.BackColor;
			if (m_Appearance.Options.UseForeColor && !m_Appearance.ForeColor.IsEmpty)
				ForeColor = m_Appearance.ForeColor;
			if (m_Appearance.Options.UseFont && m_Appearance.Font != null)
				Font = m_Appearance.Font;
		}
	}
}
