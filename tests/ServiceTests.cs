/*
 * Runs the DTM in a FrameHost against a simulated sensor and checks restore of factory settings
 * and the locator indication. Each test writes GUI values through the DtmBo and then reads the
 * sensor or the DTM's datasets back. User answers every question with Answer, so a test decides
 * whether a restore is confirmed by setting it before pressing the button. LockedSensor lets the
 * failure path be reached. Every test starts the frame and ends with Release.
 */
using CWBaseDefinitions;
using SELBERO.PF.UCF77.Dtm;
using Stubs.Device;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The service page against the simulated sensor: restore factory settings (system command
    /// 0x82 at index 0x0002, then the parameters are read back) and the locator indication (0x7F).
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// A user who answers the DTM's questions with Answer.
        /// </summary>
        private class User : IFrameView
        {
            /// <summary>
            /// Read each time the DTM asks a question, so it can be changed between steps of one
            /// test.
            /// </summary>
            public string Answer = "Yes";

            public void ShowMessage(string text) { }
            public void ShowProgress(string title, short percent, bool show) { }
            /// <summary>
            /// Only dialogs of type "Question" get Answer; any other dialog gets its default
            /// button.
            /// </summary>
            public string ShowDialog(string text, string type, string[] buttons, string defaultButton) { return type == "Question" ? Answer : defaultButton; }
            public bool OpenUserInterface(string invokeId, string functionCall) { return false; }
            public bool CloseUserInterface(string invokeId) { return false; }
        }

        /// <summary>
        /// A sensor that refuses system commands.
        /// </summary>
        private class LockedSensor : SimulatedSensor
        {
            public LockedSensor() : base(0x00, 0x01, 0x10, 0x07, 0x05) { }

            public override int Write(ushort index, byte subindex, byte[] data)
            {
                // Only writes to the system command index are refused with CERR_ACCESS_DENIED;
                // other writes go to the base sensor, so the online switch point change still
                // succeeds.
                return (index == CINDEX_SYSTEMCOMMAND) ? CERR_ACCESS_DENIED : base.Write(index, subindex, data);
            }
        }

        private readonly User m_User = new User();
        private readonly FrameHost m_Frame;

        public ServiceTests()
        {
            // The frame gets this same User instance, which is why later changes to m_User.Answer
            // take effect.
            m_Frame = new FrameHost(m_User);
        }

        private DtmBo Bo
        {
            get { return (DtmBo)m_Frame.Dtm.BOModule; }
        }

        private int SensorSwitchPoint
        {
            get
            {
                byte[] data;
                // Subindex 1 at 0x3C holds the point as a big-endian 16-bit value in its first two
                // bytes.
                m_Frame.Sensor.Read(0x3C, 1, out data);
                return (data[0] << 8) | data[1];
            }
        }

        /// <summary>
        /// Starts against sensor and changes switch point 1 of output 1 online by 10 mm; returns
        /// the factory value.
        /// </summary>
        private int StartAndChangeSwitchPoint(SimulatedSensor sensor)
        {
            Assert.True(m_Frame.Start("UCF77-800-SS", sensor));
            int factory = SensorSwitchPoint;
            // Writing to CURRENTDS while started goes straight to the sensor, which the next line
            // checks.
            Assert.True(Bo.WriteGUIValue(DATASET.CURRENTDS, (int)VAR.VarSwitchPoint11, factory + 10));
            Assert.Equal(factory + 10, SensorSwitchPoint);
            return factory;
        }

        [Fact]
        public void RestoreReturnsAChangedSwitchPointToItsFactoryValueAfterConfirmation()
        {
            int factory = StartAndChangeSwitchPoint(null);

            // With "No" the restore is declined and the sensor keeps factory + 10.
            m_User.Answer = "No";
            Bo.WriteGUIValue(DATASET.CONFIGSET, (int)VAR.ButtonRestoreFactorySettings, 1);
            Assert.Equal(factory + 10, SensorSwitchPoint);

            m_User.Answer = "Yes";
            Bo.WriteGUIValue(DATASET.CONFIGSET, (int)VAR.ButtonRestoreFactorySettings, 1);
            // After confirming, the sensor, the device dataset and the online dataset must all
            // hold the factory value again.
            Assert.Equal(factory, SensorSwitchPoint);
            Assert.Equal(factory, Bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Int);
            Assert.Equal(factory, Bo.GetObject(DATASET.ONLINEDS, (int)VAR.VarSwitchPoint11).Int);
            m_Frame.Release();
        }

        [Fact]
        public void ARefusedRestoreLeavesTheValuesAndReportsTheFailure()
        {
            int factory = StartAndChangeSwitchPoint(new LockedSensor());

            Bo.WriteGUIValue(DATASET.CONFIGSET, (int)VAR.ButtonRestoreFactorySettings, 1);

            // The localized failure text is fetched so the reported message can be matched by its
            // prefix.
            string fail = Bo.GetLangStringMsg("MsgRestoreFactorySettingsFail", "");
            Assert.Equal(factory + 10, SensorSwitchPoint);
            Assert.Equal(factory + 10, Bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Int);
            // The failure is reported as a message starting with "Error: " followed by that text.
            Assert.Contains(m_Frame.Messages, message => message.StartsWith("Error: " + fail));
            m_Frame.Release();
        }

        [Fact]
        public void OfflineTheDtmsParametersTakeTheirStartValues()
        {
            Assert.True(m_Frame.Start(null, null));
            // Once disconnected, restore works on the DTM's own parameters rather than the sensor.
            m_Frame.Disconnect();
            int start = Bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Int;
            Bo.WriteGUIValue(DATASET.CURRENTDS, (int)VAR.VarSwitchPoint11, start + 10);

            Bo.WriteGUIValue(DATASET.CONFIGSET, (int)VAR.ButtonRestoreFactorySettings, 1);

            Assert.Equal(start, Bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Int);
            // Offline, the DTM asks its own factory-settings question, recorded as "Question: "
            // plus that text.
            Assert.Contains("Question: " + Bo.GetLangString("MsgRestoreDTMFactorySettings", ""), m_Frame.Messages);
            m_Frame.Release();
        }

        [Fact]
        public void TheLocatorIsSwitchedInTheSensor()
        {
            Assert.True(m_Frame.Start(null, null));
            byte[] data;

            Bo.WriteGUIValue(DATASET.CURRENTDS, (int)VAR.VarLocatorIndication, 1);
            m_Frame.Sensor.Read(0x7F, 0, out data);
            // The locator index holds a single byte: 1 while the indication is on, 0 after it is
            // switched off.
            Assert.Equal(new byte[] { 1 }, data);

            Bo.WriteGUIValue(DATASET.CURRENTDS, (int)VAR.VarLocatorIndication, 0);
            m_Frame.Sensor.Read(0x7F, 0, out data);
            Assert.Equal(new byte[] { 0 }, data);
            m_Frame.Release();
        }
    }
}
