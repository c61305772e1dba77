// Stand-in for the CodeWrights WinForms controls library (namespace CodeWrights.WinForms.Controls):
// a tooltip manager over the standard WinForms tooltip that can pin a tooltip to a control until
// it is cleared.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CodeWrights.WinForms.Controls
{
	/// <summary>
	/// Where a static tooltip is shown relative to its control.
	/// </summary>
	public enum ToolTipStaticPosition
	{
		Top = 0,
	}

	/// <summary>
	/// The text of a tooltip; Empty removes a tooltip.
	/// </summary>
	public class ToolTipInfo
	{
		public static readonly ToolTipInfo Empty = new ToolTipInfo("");

		private readonly string m_Text;

		public ToolTipInfo(string text)
		{
			m_Text = text ?? "";
		}

		public string Text
		{
			get { return m_Text; }
		}

		public bool IsEmpty
		{
			get { return m_Text.Length == 0; }
		}
	}

	public class ToolTipManager : Component
	{
		private readonly ToolTip m_ToolTip;
		private int m_MaxWidth;

		public ToolTipManager(IContainer container)
		{
			m_ToolTip = new ToolTip();
			if (container != null)
				container.Add(this);
		}

		public int AutoPopDelay
		{
			get { return m_ToolTip.AutoPopDelay; }
			set { m_ToolTip.AutoPopDelay = value; }
		}

		public int InitialDelay
		{
			get { return m_ToolTip.InitialDelay; }
			set { m_ToolTip.InitialDelay = value; }
		}

		public bool IsBalloon
		{
			get { return m_ToolTip.IsBalloon; }
			set { m_ToolTip.IsBalloon = value; }
		}

		/// <summary>
		/// Width in pixels at which a tooltip text is wrapped (0: no wrapping).
		/// </summary>
		public int MaxWidth
		{
			get { return m_MaxWidth; }
			set { m_MaxWidth = value; }
		}

		public int ReshowDelay
		{
			get { return m_ToolTip.ReshowDelay; }
			set { m_ToolTip.ReshowDelay = value; }
		}

		/// <summary>
		/// Shows the tooltip at the position beside the control and keeps it there until another
		/// one, or Empty, is set for the control.
		/// </summary>
		public void SetStaticToolTip(Control control, ToolTipInfo info, ToolTipStaticPosition position)
		{
			if (control == null)
				return;
			m_ToolTip.Hide(control);
			if (info == null || info.IsEmpty || !control.IsHandleCreated || !control.Visible)
				return;
			string text = Wrap(info.Text, control);
			int y = -control.Height;
			m_ToolTip.Show(text, control, 0, y);
		}

		private string Wrap(string text, Control control)
		{
			if (m_MaxWidth <= 0)
				return text;
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			string line = "";
			foreach (string word in text.Split(' '))
			{
				string candidate = line.Length == 0 ? word : line + " " + word;
				if (line.Length > 0 && TextRenderer.MeasureText(candidate, control.Font).Width > m_MaxWidth)
				{
					result.Append(line).Append('\n');
					line = word;
				}
				else
				{
					line = candidate;
				}
			}
			result.Append(line);
			return result.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_ToolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
