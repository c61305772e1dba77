/*
 * Runs function 500 in a frame window and checks which way values move between the DTM and the
 * simulated sensor for each button of the dialog. Choose opens the function, clicks one button and
 * requires the dialog to be gone afterwards. The switch point is then compared on both sides: in
 * the DTM's device data set and in the sensor's object 0x3C.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using CWBaseDefinitions;
using SELBERO.PF.UCF77.Dtm;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// Connect Up-/Download (function 500) opened in the frame's window against the simulated
    /// sensor: the dialog's choice is carried out and the dialog closes.
    /// </summary>
    public class ConnectUpDownloadTests : IDisposable
    {
        private readonly FrameForm m_Form = new FrameForm(null, -1);

        public ConnectUpDownloadTests()
        {
            m_Form.Show();
            // Pumping after Show lets the window finish starting before a test opens a function.
            Pump();
        }

        public void Dispose()
        {
            m_Form.Close();
            m_Form.Dispose();
        }

        private DtmBo Bo
        {
            get { return (DtmBo)m_Form.Host.Dtm.BOModule; }
        }

        private int DtmSwitchPoint
        {
            get { return Bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Int; }
        }

        private int SensorSwitchPoint
        {
            get
            {
                byte[] data;
                m_Form.Host.Sensor.Read(0x3C, 1, out data);
                // The switch point is two bytes, high byte first: 321 is stored as 0x01, 0x41, and
                // (0x01 << 8) | 0x41 = 321.
                return (data[0] << 8) | data[1];
            }
        }

        private void SetSensorSwitchPoint(int value)
        {
            // Splits the value the same way, so 300 becomes 0x01, 0x2C. The cast to byte keeps the
            // low eight bits.
            Assert.Equal(0, m_Form.Host.Sensor.Write(0x3C, 1, new byte[] { (byte)(value >> 8), (byte)value }));
        }

        /// <summary>
        /// Opens function 500 and presses the dialog's button; the dialog has closed afterwards.
        /// </summary>
        private void Choose(string button)
        {
            m_Form.OpenFunction(m_Form.Host.GetFunctions().Find(function => function.FunctionId == 500));
            Pump();
            ((Button)m_Form.Controls.Find(button, true)[0]).PerformClick();
            Pump();
            // Finding no control of that name shows that the dialog has closed.
            Assert.Empty(m_Form.Controls.Find(button, true));
        }

        private static void Pump()
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Runs the message loop for 300 ms so queued work and the dialog's closing get
            // handled.
            while (watch.ElapsedMilliseconds < 300)
                Application.DoEvents();
        }

        [Fact]
        public void DownloadWritesTheDtmsValuesAndUploadReadsTheSensors()
        {
            // changed in the DTM while offline
            m_Form.Host.Disconnect();
            // Written while offline, the value stays in the DTM; only the download below brings it
            // to the sensor.
            Bo.WriteGUIValue(DATASET.CURRENTDS, (int)VAR.VarSwitchPoint11, 321);
            Assert.True(m_Form.Host.Connect());

            Choose("btDownload");
            Assert.Equal(321, SensorSwitchPoint);

            SetSensorSwitchPoint(300);
            Choose("btUpload");
            Assert.Equal(300, DtmSwitchPoint);
        }

        [Fact]
        public void CancelTransfersNothing()
        {
            Bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Value = 321;
            SetSensorSwitchPoint(300);

            // Cancel must leave both values as they differ, 321 in the DTM and 300 in the sensor.
            Choose("btCancel");

            Assert.Equal(321, DtmSwitchPoint);
            Assert.Equal(300, SensorSwitchPoint);
        }
    }
}
