// Stand-in for the FDT frame application: its window. The menu lists the DTM's functions and
// the frame's own actions; the user interfaces of the functions are placed in tabs; the DTM's
// messages are listed at the bottom, its progress and the connection state in the status line.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Jigfdt.Fdt100;
using SELBERO.PF.UCF77.Dtm;

namespace Stubs.Frame
{
	public class FrameForm : Form, IFrameView
	{
		private readonly FrameHost m_Host;
		private readonly string m_DeviceType;
		private readonly int m_StartFunction;
		private readonly Dictionary<string, TabPage> m_UserInterfaces = new Dictionary<string, TabPage>();
		private MenuStrip m_Menu;
		private ToolStripMenuItem m_FunctionsMenu;
		private TabControl m_Tabs;
		private ListBox m_Messages;
		private ToolStripStatusLabel m_StateLabel;
		private ToolStripStatusLabel m_ProgressLabel;
		private ToolStripProgressBar m_Progress;
		private Timer m_StateTimer;

		/// <summary>
		/// devicetype null: the first device type of the DTM; startfunction &lt; 0: none.
		/// </summary>
		public FrameForm(string devicetype, int startfunction)
		{
			m_DeviceType = devicetype;
			m_StartFunction = startfunction;
			m_Host = new FrameHost(this);
			InitializeWindow();
		}

		public FrameHost Host
		{
			get { return m_Host; }
		}

		#region window
		private void InitializeWindow()
		{
			Text = "Frame";
			Size = new Size(1100, 800);

			m_Menu = new MenuStrip();
			ToolStripMenuItem device = new ToolStripMenuItem("&Device");
			device.DropDownItems.Add("&Connect", null, delegate { m_Host.Connect(); UpdateState(); });
			device.DropDownItems.Add("&Disconnect", null, delegate { m_Host.Disconnect(); UpdateState(); });
			device.DropDownItems.Add(new ToolStripSeparator());
			device.DropDownItems.Add("&Upload", null, delegate { m_Host.Upload(); });
			device.DropDownItems.Add("Do&wnload", null, delegate { m_Host.Download(); });
			device.DropDownItems.Add(new ToolStripSeparator());
			device.DropDownItems.Add("&Print", null, delegate { ShowPrint(); });
			device.DropDownItems.Add(new ToolStripSeparator());
			device.DropDownItems.Add("&Save project...", null, delegate { SaveProject(); });
			device.DropDownItems.Add("&Load project...", null, delegate { LoadProject(); });
			device.DropDownItems.Add(new ToolStripSeparator());
			device.DropDownItems.Add("E&xit", null, delegate { Close(); });
			m_FunctionsMenu = new ToolStripMenuItem("&Functions");
			ToolStripMenuItem window = new ToolStripMenuItem("&Window");
			window.DropDownItems.Add("&Close tab", null, delegate { CloseSelectedTab(); });
			m_Menu.Items.AddRange(new ToolStripItem[] { device, m_FunctionsMenu, window });

			m_Tabs = new TabControl();
			m_Tabs.Dock = DockStyle.Fill;

			m_Messages = new ListBox();
			m_Messages.Dock = DockStyle.Bottom;
			m_Messages.Height = 110;
			m_Messages.HorizontalScrollbar = true;

			StatusStrip status = new StatusStrip();
			m_StateLabel = new ToolStripStatusLabel("Offline");
			m_ProgressLabel = new ToolStripStatusLabel("");
			m_Progress = new ToolStripProgressBar();
			m_Progress.Visible = false;
			status.Items.AddRange(new ToolStripItem[] { m_StateLabel, m_ProgressLabel, m_Progress });

			Controls.Add(m_Tabs);
			Controls.Add(m_Messages);
			Controls.Add(status);
			Controls.Add(m_Menu);
			MainMenuStrip = m_Menu;

			m_StateTimer = new Timer();
			m_StateTimer.Interval = 500;
			m_StateTimer.Tick += delegate { UpdateState(); };
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_Host.Start(m_DeviceType, null);
			Text = "Frame - " + m_Host.Dtm.DtmDeviceName;
			FillFunctionsMenu();
			UpdateState();
			m_StateTimer.Start();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (m_StartFunction >= 0)
			{
				FrameFunction function = FindFunction(m_StartFunction);
				if (function != null)
					OpenFunction(function);
				else
					ShowMessage("The DTM has no function " + m_StartFunction);
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			m_StateTimer.Stop();
			foreach (string invokeId in new List<string>(m_UserInterfaces.Keys))
				CloseNow(invokeId);
			m_Host.Release();
			base.OnFormClosing(e);
		}

		private void UpdateState()
		{
			m_StateLabel.Text = m_Host.IsOnline ? "Online" : "Offline";
		}
		#endregion

		#region functions
		private void FillFunctionsMenu()
		{
			m_FunctionsMenu.DropDownItems.Clear();
			foreach (FrameFunction function in m_Host.GetFunctions())
			{
				FrameFunction item = function;
				m_FunctionsMenu.DropDownItems.Add(function.Label, null, delegate { OpenFunction(item); });
			}
		}

		private FrameFunction FindFunction(int functionId)
		{
			foreach (FrameFunction function in m_Host.GetFunctions())
			{
				if (function.FunctionId == functionId)
					return function;
			}
			return null;
		}

		/// <summary>
		/// A function with a user interface opens it in a tab, one without is invoked.
		/// </summary>
		public void OpenFunction(FrameFunction function)
		{
			if (function.CreateGui || (!function.NoGui && function.ProgId != ""))
				OpenUserInterface(FrameHost.NewInvokeId(), FrameHost.FunctionCall(function.FunctionId));
			else
				m_Host.InvokeFunction(function);
		}

		/// <summary>
		/// The type whose [ProgId] is progid, among the loaded assemblies (the DTM's first).
		/// </summary>
		private static Type FindProgIdType(string progid)
		{
			List<Assembly> assemblies = new List<Assembly>();
			assemblies.Add(typeof(DtmMain).Assembly);
			assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());
			foreach (Assembly assembly in assemblies)
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException)
				{
					continue;
				}
				foreach (Type type in types)
				{
					ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute), false);
					if (attribute != null && attribute.Value == progid)
						return type;
				}
			}
			return null;
		}
		#endregion

		#region IFrameView
		public void ShowMessage(string text)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<string>(ShowMessage), text);
				return;
			}
			m_Messages.Items.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + text);
			m_Messages.TopIndex = m_Messages.Items.Count - 1;
		}

		public void ShowProgress(string title, short percent, bool show)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<string, short, bool>(ShowProgress), title, percent, show);
				return;
			}
			m_ProgressLabel.Text = show ? title : "";
			m_Progress.Visible = show;
			m_Progress.Value = Math.Max(0, Math.Min(100, (int)percent));
		}

		public string ShowDialog(string text, string type, string[] buttons, string defaultButton)
		{
			if (InvokeRequired)
				return (string)Invoke(new Func<string, string, string[], string, string>(ShowDialog), text, type, buttons, defaultButton);
			MessageBoxButtons mbbuttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), string.Join("", buttons));
			MessageBoxIcon icon = (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), type);
			int index = Array.IndexOf(buttons, defaultButton);
			MessageBoxDefaultButton mbdefault = (index == 2) ? MessageBoxDefaultButton.Button3 :
				((index == 1) ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
			return MessageBox.Show(this, text, Text, mbbuttons, icon, mbdefault).ToString();
		}

		/// <summary>
		/// Creates the control whose ProgId the function names, places it in a tab and hands it
		/// the DTM (IDtmActiveXControl.Init).
		/// </summary>
		public bool OpenUserInterface(string invokeId, string functionCall)
		{
			if (InvokeRequired)
				return (bool)Invoke(new Func<string, string, bool>(OpenUserInterface), invokeId, functionCall);
			XmlNode node = new CWGenericBase.XmlSeeker(functionCall).SelectSingleNode("//@*[local-name()='functionId']");
			FrameFunction function = (node != null) ? FindFunction(int.Parse(node.Value)) : null;
			if (function == null || function.ProgId == "")
			{
				ShowMessage("No user interface for " + functionCall);
				return false;
			}
			// The control's type is looked up by its [ProgId] attribute among the loaded
			// assemblies and created with Activator, whereas an FDT 1.2 frame application creates
			// the ActiveX control registered under that ProgId through COM.
			Type type = FindProgIdType(function.ProgId);
			if (type == null)
			{
				ShowMessage("No control with the ProgId " + function.ProgId);
				return false;
			}

			Control control = (Control)Activator.CreateInstance(type);
			control.Dock = DockStyle.Fill;
			TabPage page = new TabPage(function.Label);
			page.Controls.Add(control);
			m_Tabs.TabPages.Add(page);
			m_Tabs.SelectedTab = page;
			m_UserInterfaces[invokeId] = page;

			bool ok = ((IDtmActiveXControl)control).Init(m_Host.Dtm, invokeId, functionCall);
			if (!ok)
				ShowMessage(function.Label + ": the DTM did not initialise its user interface");
			return ok;
		}

		/// <summary>
		/// The DTM asks to close a user interface (also from inside it, on any thread): closed on
		/// the window's thread once the current event has been handled.
		/// </summary>
		public bool CloseUserInterface(string invokeId)
		{
			if (InvokeRequired)
				return (bool)Invoke(new Func<string, bool>(CloseUserInterface), invokeId);
			if (!m_UserInterfaces.ContainsKey(invokeId))
				return false;
			BeginInvoke(new MethodInvoker(delegate { CloseNow(invokeId); }));
			return true;
		}
		#endregion

		#region frame actions
		private void CloseNow(string invokeId)
		{
			TabPage page;
			if (!m_UserInterfaces.TryGetValue(invokeId, out page))
				return;
			m_UserInterfaces.Remove(invokeId);
			foreach (Control control in page.Controls)
			{
				IDtmActiveXControl gui = control as IDtmActiveXControl;
				if (gui != null)
					gui.PrepareToRelease();
			}
			// Mono's TabControl fails to paint when its selected page goes while a control of the
			// page was just clicked (a dialog closing itself): another page, or none, is selected first.
			if (m_Tabs.SelectedTab == page)
				m_Tabs.SelectedIndex = (m_Tabs.TabCount > 1) ? ((m_Tabs.SelectedIndex == 0) ? 1 : m_Tabs.SelectedIndex - 1) : -1;
			m_Tabs.TabPages.Remove(page);
			page.Dispose();
		}

		private void CloseSelectedTab()
		{
			TabPage page = m_Tabs.SelectedTab;
			if (page == null)
				return;
			foreach (KeyValuePair<string, TabPage> entry in m_UserInterfaces)
			{
				if (entry.Value == page)
				{
					CloseNow(entry.Key);
					return;
				}
			}
			m_Tabs.TabPages.Remove(page);
			page.Dispose();
		}

		/// <summary>
		/// The documentation as indented text in a tab of its own.
		/// </summary>
		private void ShowPrint()
		{
			string xml = m_Host.Print();
			if (xml == "")
			{
				ShowMessage("The DTM has no documentation");
				return;
			}
			string text = xml;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				StringWriter sw = new StringWriter();
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.OmitXmlDeclaration = true;
				using (XmlWriter xw = XmlWriter.Create(sw, settings))
					doc.Save(xw);
				text = sw.ToString();
			}
			catch (XmlException)
			{
			}
			TextBox box = new TextBox();
			box.Multiline = true;
			box.ReadOnly = true;
			box.ScrollBars = ScrollBars.Both;
			box.WordWrap = false;
			box.Font = new Font(FontFamily.GenericMonospace, 9f);
			box.Dock = DockStyle.Fill;
			box.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
			TabPage page = new TabPage("Print");
			page.Controls.Add(box);
			m_Tabs.TabPages.Add(page);
			m_Tabs.SelectedTab = page;
		}

		private void SaveProject()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "Project (*.xml)|*.xml";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					m_Host.SaveProject(dialog.FileName);
					ShowMessage("Project saved to " + dialog.FileName);
				}
			}
		}

		private void LoadProject()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Project (*.xml)|*.xml";
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				foreach (string invokeId in new List<string>(m_UserInterfaces.Keys))
					CloseNow(invokeId);
				if (m_Host.LoadProject(dialog.FileName))
				{
					Text = "Frame - " + m_Host.Dtm.DtmDeviceName;
					FillFunctionsMenu();
					ShowMessage("Project loaded from " + dialog.FileName);
				}
				UpdateState();
			}
		}
		#endregion
	}
}
