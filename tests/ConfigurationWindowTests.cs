using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Jigfdt.Fdt100;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Container;
using Stubs.Device;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The configuration window (function 100) as the frame opens it against the simulated sensor,
    /// for the tests of its pages.
    /// </summary>
    public abstract class ConfigurationWindowTests : IDisposable
    {
        protected readonly FrameHost m_Frame = new FrameHost(null);
        protected readonly Form m_Form = new Form();
        protected readonly ctrlConfiguration m_Configuration = new ctrlConfiguration();

        protected Control OpenPage(string devicetype, VAR page, SimulatedSensor sensor = null)
        {
            Assert.True(m_Frame.Start(devicetype, sensor));
            m_Frame.GetFunctions();
            m_Form.Controls.Add(m_Configuration);
            m_Form.Show();
            Assert.True(((IDtmActiveXControl)m_Configuration).Init(m_Frame.Dtm, FrameHost.NewInvokeId(), FrameHost.FunctionCall(100)));
            return ShowPage(page);
        }

        /// <summary>
        /// Shows the tree item of the page and selects the tab the page is in.
        /// </summary>
        protected Control ShowPage(VAR page)
        {
            Assert.True(m_Configuration.ShowDisplay(page.ToString()));
            XtraTabControl tabs = (XtraTabControl)Find(m_Configuration, "tabData");
            foreach (XtraTabPage tab in tabs.TabPages)
            {
                tabs.SelectedTabPage = tab;
                if (Find(tab, page.ToString()) != null)
                    return Find(tab, page.ToString());
            }
            return null;
        }

        protected static Control Find(Control parent, string name)
        {
            foreach (Control child in parent.Controls)
            {
                Control found = (child.Name == name) ? child : Find(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Types the value into the text box of the row and presses Enter.
        /// </summary>
        protected static void Enter(Control page, string row, string value)
        {
            BaseTextBox text = (BaseTextBox)Find(Find(page, row), "txtVar");
            text.Text = value;
            typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(text, new object[] { new KeyPressEventArgs('\r') });
        }

        /// <summary>
        /// The focus leaves the text box: the window has the value checked.
        /// </summary>
        protected static void Leave(TextBox text)
        {
            typeof(TextBox).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Presses Apply: the window writes the edits it keeps.
        /// </summary>
        protected void Apply()
        {
            ((Button)Find(m_Configuration, "btApply")).PerformClick();
        }

        /// <summary>
        /// Lets the values the DTM queued for the page arrive: one arriving later would drop an edit made before it.
        /// </summary>
        protected static void Settle()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            m_Form.Close();
            m_Frame.Release();
        }
    }
}
