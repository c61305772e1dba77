/*
 * Drives the configuration window that the base class opens against the simulated sensor, and
 * checks what reaches the sensor's objects. A click on Upload fills the page, Apply writes kept
 * edits and Discard drops them. An out-of-range value is refused, and the window follows the
 * frame's connection state. Each test opens one page with OpenPage, acts through the window's
 * buttons or the base class helpers, then reads the sensor or the DTM's business object directly.
 * Values shown by the page arrive on another thread, so several tests pump the message loop until
 * the expected text appears.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CWBaseDefinitions;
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
    /// The configuration window (function 100) against the simulated sensor: the sensor
    /// information page, the Upload, Download and Apply buttons.
    /// </summary>
    public class ConfigurationTests : ConfigurationWindowTests
    {
        /// <summary>
        /// A sensor that refuses every write.
        /// </summary>
        private class LockedSensor : SimulatedSensor
        {
            /// <summary>
            /// Read is not overridden, so reads answer as usual and only writes fail.
            /// </summary>
            public LockedSensor() : base(0x00, 0x01, 0x10, 0x07, 0x05)
            {
            }

            public override int Write(ushort index, byte subindex, byte[] data)
            {
                return CERR_ACCESS_DENIED;
            }
        }


        /// <summary>
        /// Reads subindex 0, the object's whole byte array. A read error fails the test at once.
        /// </summary>
        private string SensorText(ushort index)
        {
            byte[] data;
            Assert.Equal(0, m_Frame.Sensor.Read(index, 0, out data));
            // Trailing spaces and NULs are trimmed, so a padded text field compares equal to the
            // plain string.
            return Encoding.ASCII.GetString(data).TrimEnd(' ', '\0');
        }

        [Fact]
        public void UploadFillsTheSensorInformationPageAndAnEditedTagReachesTheSensor()
        {
            Control page = OpenPage(null, VAR.MenuSensorInformation);
            Control vendor = Find(Find(page, "ctrlVarVendor"), "txtVar");
            Assert.Equal("", vendor.Text);

            ((Button)Find(m_Configuration, "btUpload")).PerformClick();
            // the page shows the values read on its own thread
            for (int i = 0; i < 100 && vendor.Text == ""; i++)
            {
                // At most 100 rounds of 20 ms, about two seconds. If the text never arrives, the
                // assertion below fails.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.Equal("Northwind Sensors", vendor.Text);

            Find(Find(page, "ctrlVarTag"), "txtVar").Text = "Tank 4";
            ((Button)Find(m_Configuration, "btApply")).PerformClick();
            // The sensor is read straight after the click with no wait, so Apply must have written
            // the tag to object 0xC0 by the time PerformClick returns.
            Assert.Equal("Tank 4", SensorText(0xC0));
        }

        [Fact]
        public void AnEditLeftIsKeptUntilApplyAndDiscardRestoresIt()
        {
            Control page = OpenPage(null, VAR.MenuSensorInformation);
            TextBox tag = (TextBox)Find(Find(page, "ctrlVarTag"), "txtVar");
            string before = tag.Text;

            // Leaving the box only has the value checked and kept by the window. The sensor keeps
            // its earlier text until Apply.
            tag.Text = "Discard-Me";
            Leave(tag);
            Assert.Equal("***", SensorText(0xC0));

            ((Button)Find(m_Configuration, "btDiscard")).PerformClick();
            // Discard puts back the text shown before the edit.
            Assert.Equal(before, tag.Text);
            ((Button)Find(m_Configuration, "btApply")).PerformClick();
            // The Apply after Discard finds no kept edit left, so the sensor's text stays as it
            // was.
            Assert.Equal("***", SensorText(0xC0));
        }

        [Fact]
        public void ApplyRefusesAValueOutsideItsRangeShowsTheStoredOneAndWritesNothing()
        {
            Control page = OpenPage(null, VAR.MenuConfigurationOutput1);
            byte[] before;
            m_Frame.Sensor.Read(0x3C, 0, out before);
            Control point = Find(Find(page, "ctrlVarSwitchPoint1"), "txtVar");
            string shown = point.Text;

            // 50000 lies outside the switch point's range, so Apply refuses it and the sensor's
            // bytes stay unchanged.
            point.Text = "50000";
            ((Button)Find(m_Configuration, "btApply")).PerformClick();
            // the stored value comes back through the DTM's job queue
            for (int i = 0; i < 100 && point.Text != shown; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.Equal(shown, point.Text);

            byte[] after;
            m_Frame.Sensor.Read(0x3C, 0, out after);
            Assert.Equal(before, after);
            // The DTM records the refused variable by its enum name in
            // VarLastValidationFailVariable of the device data set.
            Assert.Equal(VAR.VarSwitchPoint11.ToString(),
                ((DtmBo)m_Frame.Dtm.BOModule).GetObject(DATASET.DEVICE, (int)VAR.VarLastValidationFailVariable).String);
        }

        [Fact]
        public void TheOpenWindowFollowsDisconnectAndConnect()
        {
            OpenPage(null, VAR.MenuSensorInformation);
            Assert.Equal(SDKTYPELIBLib.enumSDKConnectionState.SDK_CS_ONLINE, m_Configuration.CurrentConnectionState);

            m_Frame.Disconnect();
            // Settle lets the state change reach the window before its state is read.
            Settle();
            Assert.Equal(SDKTYPELIBLib.enumSDKConnectionState.SDK_CS_OFFLINE, m_Configuration.CurrentConnectionState);
            m_Frame.Connect();
            Settle();
            Assert.Equal(SDKTYPELIBLib.enumSDKConnectionState.SDK_CS_ONLINE, m_Configuration.CurrentConnectionState);
        }

        [Fact]
        public void ADownloadTheSensorRefusesShowsTheDownloadErrorMessage()
        {
            OpenPage(null, VAR.MenuSensorInformation, new LockedSensor());

            ((Button)Find(m_Configuration, "btDownload")).PerformClick();

            // The expected text is the DTM's own download error template with %1 dropped. The
            // frame's message must start with "Error: " followed by that text.
            string message = ((DtmBo)m_Frame.Dtm.BOModule).GetLangStringMsg("MsgDownloadError", "");
            Assert.Contains(m_Frame.Messages, text => text.StartsWith("Error: " + message.Replace("%1", "")));
        }
    }
}
