/*
 * Works the evaluation, synchronisation, error handling and local controls pages of the
 * configuration window. It checks the bytes each choice or entry leaves in the simulated sensor's
 * objects, and that bytes written straight to the sensor show on the page after an upload. Choose
 * and the base class's Enter act like a user's pick or entry, and Apply sends the kept edits.
 * WaitFor pumps the message loop until the sensor or the page reaches the expected state. Settle
 * comes before edits that values still queued by the DTM would otherwise overwrite. The last test
 * watches the user's data set to see that a refused write is not copied into it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CWBaseDefinitions;
using CWGenericBase;
using DevExpress.XtraTab;
using Jigfdt.Fdt100;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Container;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The evaluation, synchronisation, error handling and local controls pages of the
    /// configuration window (function 100) against the simulated sensor.
    /// </summary>
    public class EvaluationTests : ConfigurationWindowTests
    {

        private DtmBo Bo
        {
            get { return (DtmBo)m_Frame.Dtm.BOModule; }
        }

        /// <summary>
        /// Picks the index-th entry of the row's list.
        /// </summary>
        private static void Choose(Control page, string row, int index)
        {
            ComboBox box = (ComboBox)Find(Find(page, row), "cmbVar");
            box.SelectedIndex = index;
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
            // Windows Forms raises only for a user's change. The protected handler is therefore
            // called directly so the window takes the pick.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { EventArgs.Empty });
        }

        private static string Shown(Control page, string row)
        {
            return Find(Find(page, row), "cmbVar").Text;
        }

        /// <summary>
        /// Lets the page show what arrived (answers may come on the communication's thread).
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            // At most 100 rounds of 20 ms. The final assertion fails the test if the condition
            // never came true.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private byte[] Sensor(ushort index)
        {
            byte[] data;
            // Subindex 0 returns the object's whole byte array, so callers pick single bytes out
            // of it.
            Assert.Equal(0, m_Frame.Sensor.Read(index, 0, out data));
            return data;
        }

        private void Upload()
        {
            Assert.True(m_Frame.Upload());
            // The frame posts "Upload finished" once the upload is done, and waiting for it keeps
            // a test from reading the page too early.
            WaitFor(() => m_Frame.Messages.Contains("Upload finished"));
        }

        [Fact]
        public void EvaluationValuesReachTheirBytesAndAnUploadFillsThePage()
        {
            Control page = OpenPage(null, VAR.MenuSensorEvaluation);

            Choose(page, "ctrlVarBeamWidth", 2);
            Enter(page, "ctrlVarSkipTime", "300");
            Enter(page, "ctrlVarOperatingTemperature", "30");
            Apply();
            // A skip time of 300 is stored high byte first in bytes 6 and 7 of object 0x63: 300 =
            // 0x012C, giving 0x01 and 0x2C.
            WaitFor(() => Sensor(0x61)[0] == 2 && Sensor(0x63)[6] == 0x01 && Sensor(0x63)[7] == 0x2C && Sensor(0x64)[1] == 30);

            // evaluation method "Averaging", pulse length 7
            Assert.Equal(0, m_Frame.Sensor.Write(0x63, 3, new byte[] { 1 }));
            // These writes change single subindices behind the window's back, so only the upload
            // can bring the new values to the page.
            Assert.Equal(0, m_Frame.Sensor.Write(0x61, 5, new byte[] { 7 }));
            Upload();
            WaitFor(() => Shown(page, "ctrlVarEvaluationMethod") == "Averaging" && Shown(page, "ctrlVarPulseLength") == "7");
        }

        [Fact]
        public void TheViewAndTheEvaluationMethodChooseTheRowsShown()
        {
            Control page = OpenPage(null, VAR.MenuSensorEvaluation);
            // Both rows are hidden in the page's first view. Switching the view and choosing
            // evaluation method entry 2 shows them.
            Assert.False(Find(page, "ctrlVarSmallBeamWidth").Visible);
            Assert.False(Find(page, "ctrlVarWeighting").Visible);

            ((RadioButton)Find(page, "rdViewSelection1")).PerformClick();
            Choose(page, "ctrlVarEvaluationMethod", 2);
            Apply();
            WaitFor(() => Find(page, "ctrlVarSmallBeamWidth").Visible && Find(page, "ctrlVarWeighting").Visible);
            // A row that belongs to another evaluation method stays hidden.
            Assert.False(Find(page, "ctrlVarAverageSkipCount").Visible);
        }

        [Fact]
        public void AHelpButtonWithATopicOfItsOwnOpensThatTopic()
        {
            // the help viewer Mono starts for Help.ShowHelp notes the topic it is given
            string log = System.IO.Path.GetTempFileName();
            // The script appends its first argument, the topic, to the log file. chmod makes the
            // script runnable.
            string viewer = log + ".sh";
            System.IO.File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);

            Control page = OpenPage(null, VAR.MenuSensorEvaluation);
            ((Button)Find(page, "btHelp1")).PerformClick();
            // btHelp1 has a topic of its own, so that file name must appear in what the viewer was
            // given.
            WaitFor(() => System.IO.File.ReadAllText(log).Contains("SensorEchoEvaluation.html"));
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
            System.IO.File.Delete(viewer);
            System.IO.File.Delete(log);
        }

        [Fact]
        public void SynchronisationErrorHandlingAndLocalControlsReachTheirBytes()
        {
            Control page = OpenPage("UCF77-1600-AS", VAR.MenuSensorSynchronization);
            Choose(page, "ctrlVarSynchronizationMode", 2);
            Apply();
            WaitFor(() => Sensor(0x65)[0] == 2);

            page = ShowPage(VAR.MenuSensorErrorHandling);
            // For this device type output 1 is analog and output 2 is switching (see DtmTests), so
            // the output 1 switching row is hidden.
            Assert.False(Find(page, "ctrlVarOutput1Switching").Visible);
            Choose(page, "ctrlVarOutput2Switching", 2);
            Choose(page, "ctrlVarOutput1Analog", 2);
            Apply();
            // Choosing entry 2 for the analog output shows its replacement current row. Settle
            // then lets queued values arrive so they do not drop the entry made next.
            WaitFor(() => Find(page, "ctrlVarReplacementValueCurrent1").Visible);
            Settle();
            Enter(page, "ctrlVarReplacementValueCurrent1", "5");
            Apply();
            // A replacement current of 5 is stored as 50 in byte 7 of object 0x72, ten times the
            // value typed. The last test shows 4.5 becoming 45 the same way.
            WaitFor(() => Sensor(0x41)[6] == 2 && Sensor(0x72)[6] == 2 && Sensor(0x72)[7] == 50);

            page = ShowPage(VAR.MenuSensorLocalControls);
            Choose(page, "ctrlVarProgrammingButtons", 1);
            Apply();
            WaitFor(() => Sensor(0x75)[0] == 1);
            // Resetting the byte in the sensor and uploading must bring entry 0 back to the page,
            // shown as Unlocked.
            Assert.Equal(0, m_Frame.Sensor.Write(0x75, 0, new byte[] { 0 }));
            Upload();
            WaitFor(() => Shown(page, "ctrlVarProgrammingButtons") == "Unlocked");
        }

        [Fact]
        public void AWriteTheSensorRefusesIsNotTakenAsWritten()
        {
            Control page = OpenPage("UCF77-1600-AS", VAR.MenuSensorErrorHandling);
            Upload();
            // Settle after the upload keeps late values from undoing the choice made next.
            Settle();
            Choose(page, "ctrlVarOutput1Analog", 2);
            Apply();
            WaitFor(() => Sensor(0x72)[6] == 2);
            int id = (int)VAR.VarErrorReplacementValueCurrentOutput1;

            // the sensor takes at most 24.0 mA: a write of the device's data set goes into the
            // user's data set only when it went through
            List<float> taken = new List<float>();
            // Collects every value that lands in the user's data set for this variable.
            Bo.GetObject(DATASET.DATASET_0, id).AddDelegate(delegate(CWGenericDataType obj) { taken.Add(obj.Float); });
            IoLinkBaseCmd cmd = (IoLinkBaseCmd)Bo.GetCmd(id);
            // With the command pointed at DATASET_1, DownloadValue sends the value held there. The
            // delegate then shows which writes were copied into DATASET_0.
            cmd.Dataset = DATASET.DATASET_1;
            Bo.GetObject(DATASET.DATASET_1, id).Value = 24.5f;
            // DownloadValue returns true for both calls; the refusal of 24.5 shows only in what
            // reaches DATASET_0.
            Assert.True(Bo.DownloadValue(id, DATASET.DATASET_1));
            Bo.GetObject(DATASET.DATASET_1, id).Value = 4.5f;
            Assert.True(Bo.DownloadValue(id, DATASET.DATASET_1));
            WaitFor(() => taken.Contains(4.5f));
            cmd.Dataset = DATASET.DATASET_0;
            // Only 4.5 was taken, and byte 7 holds 45, ten times that value, with no trace of
            // 24.5.
            Assert.Equal(new float[] { 4.5f }, taken);
            Assert.Equal(45, Sensor(0x72)[7]);
        }
    }
}
