// Stand-in for the DevExpress WinForms libraries (namespaces DevExpress.Utils,
// DevExpress.LookAndFeel, DevExpress.XtraEditors.Controls): appearance settings, look-and-feel
// settings and border styles of the tab and panel controls.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
	/// <summary>
	/// Which values of an appearance are applied.
	/// </summary>
	public class AppearanceOptions
	{
		private bool m_UseBackColor;
		private bool m_UseBorderColor;
		private bool m_UseFont;
		private bool m_UseForeColor;

		public event EventHandler Changed;

		public bool UseBackColor { get { return m_UseBackColor; } set { m_UseBackColor = value; OnChanged(); } }
		public bool UseBorderColor { get { return m_UseBorderColor; } set { m_UseBorderColor = value; OnChanged(); } }
		public bool UseFont { get { return m_UseFont; } set { m_UseFont = value; OnChanged(); } }
		public bool UseForeColor { get { return m_UseForeColor; } set { m_UseForeColor = value; OnChanged(); } }

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Colours and font of a part of a control; a value counts only when its Use option is set.
	/// </summary>
	public class AppearanceObject
	{
		private Color m_BackColor = Color.Empty;
		private Color m_BorderColor = Color.Empty;
		private Color m_ForeColor = Color.Empty;
		private Font m_Font;
		private readonly AppearanceOptions m_Options = new AppearanceOptions();

		public event EventHandler Changed;

		public AppearanceObject()
		{
			m_Options.Changed += delegate { OnChanged(); };
		}

		public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; OnChanged(); } }
		public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; OnChanged(); } }
		public Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; OnChanged(); } }
		public Font Font { get { return m_Font; } set { m_Font = value; OnChanged(); } }
		public AppearanceOptions Options { get { return m_Options; } }

		/// <summary>
		/// The back colour if used, else the fallback; the other Get methods alike.
		/// </summary>
		public Color GetBackColor(Color fallback) { return m_Options.UseBackColor && !m_BackColor.IsEmpty ? m_BackColor : fallback; }
		public Color GetBorderColor(Color fallback) { return m_Options.UseBorderColor && !m_BorderColor.IsEmpty ? m_BorderColor : fallback; }
		public Color GetForeColor(Color fallback) { return m_Options.UseForeColor && !m_ForeColor.IsEmpty ? m_ForeColor : fallback; }
		public Font GetFont(Font fallback) { return m_Options.UseFont && m_Font != null ? m_Font : fallback; }

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle
	{
		Flat = 0,
	}

	/// <summary>
	/// Drawing style of a control; UseDefaultLookAndFeel false makes Style count.
	/// </summary>
	public class UserLookAndFeel
	{
		private LookAndFeelStyle m_Style = LookAndFeelStyle.Flat;
		private bool m_UseDefaultLookAndFeel = true;

		public LookAndFeelStyle Style { get { return m_Style; } set { m_Style = value; } }
		public bool UseDefaultLookAndFeel { get { return m_UseDefaultLookAndFeel; } set { m_UseDefaultLookAndFeel = value; } }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles
	{
		NoBorder = 0,
		Simple = 1,
	}
}
