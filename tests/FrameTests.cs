/*
 * Runs FrameHost against the simulated sensor in two ways. With its defaults it goes online, an
 * upload fills the business object, and the values are compared with bytes read straight from the
 * sensor. With a sensor built from other ids the connect fails, an error message is posted and
 * Upload is refused.
 */
using System.Threading;
using System.Windows.Forms;
using CWBaseDefinitions;
using SELBERO.PF.UCF77.Dtm;
using Stubs.Device;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The frame's sequence (create, Environment, InitNew, SetCommunication, connect, upload)
    /// with the UCF77 DTM against the simulated sensor.
    /// </summary>
    public class FrameTests
    {
        [Fact]
        public void UploadFillsTheVariablesWithTheSensorsValues()
        {
            FrameHost frame = new FrameHost(null);
            Assert.True(frame.Start(null, null));
            Assert.True(frame.IsOnline);

            Assert.True(frame.Upload());
            // the upload may end on the polling thread after Upload() returned
            for (int i = 0; i < 50 && !frame.Messages.Contains("Upload finished"); i++)
            {
                // Pumps the message queue between checks, up to 5 s in all.
                Application.DoEvents();
                Thread.Sleep(100);
            }

            DtmBo bo = (DtmBo)frame.Dtm.BOModule;
            byte[] points;
            // Raw switch point bytes from the sensor, compared big-endian with VarSwitchPoint11
            // below.
            frame.Sensor.Read(0x3C, 1, out points);
            Assert.Contains("Upload finished", frame.Messages);
            Assert.Equal("Northwind Sensors", bo.GetObject(DATASET.DEVICE, (int)VAR.VarDeviceManufacturer).String);
            Assert.Equal((points[0] << 8) | points[1], bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Int);
            Assert.Equal("0x100705", bo.GetObject(DATASET.DEVICE, (int)VAR.VarIOLinkDeviceIdHex).String);
            Assert.Equal(1, bo.GetObject(DATASET.DEVICE, (int)VAR.VarEvent3).Int);
            frame.Release();
        }

        [Fact]
        public void ASensorWithOtherIdsIsRefused()
        {
            FrameHost frame = new FrameHost(null);
            frame.Start("UCF77-800-SS", new SimulatedSensor(0x00, 0x01, 0x10, 0x07, 0x06));

            // The expected text is the localised connect-failed message, looked up with an empty
            // default.
            string connectfailed = ((DtmBo)frame.Dtm.BOModule).GetLangStringMsg(VAR.MsgConnectFailed.ToString(), "");
            Assert.False(frame.IsOnline);
            Assert.Contains("Error: " + connectfailed, frame.Messages);
            // While offline, Upload answers false.
            Assert.False(frame.Upload());
        }
    }
}
