/*
 * Starts a FrameHost per test and drives the observation page's logging through WriteGUIValue on
 * the DtmBo, as the page's controls would. Samples come either from the online DTM itself or,
 * after Disconnect, from Receive, which hands made-up process data to OnTransactionResponse. Log
 * files are read while the DTM may still hold them open. Trend export goes through
 * ExportImportDeviceData and import through reflection, and Dispose releases the frame before
 * deleting the directory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CWBaseDefinitions;
using CWIoLinkCommunication;
using SELBERO.DTM.BusinessObject;
using SELBERO.PF.UCF77.Dtm;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// Logging of the process data into the log file and the trend files of the observation page.
    /// </summary>
    public class ObservationTests : IDisposable
    {
        /// <summary>
        /// A fresh directory per test instance, named with a hyphen-free GUID.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "ucf77obs" + Guid.NewGuid().ToString("N"));
        private readonly FrameHost m_Frame = new FrameHost(null);
        private DtmBo m_Bo;

        public ObservationTests()
        {
            Directory.CreateDirectory(m_Dir);
            // Every test starts online; the tests that feed their own samples disconnect first.
            Assert.True(m_Frame.Start(null, null));
            m_Bo = (DtmBo)m_Frame.Dtm.BOModule;
        }

        public void Dispose()
        {
            m_Frame.Release();
            Directory.Delete(m_Dir, true);
        }

        [Fact]
        public void TimerBasedLoggingWritesTheSensorsSamplesUntilStopped()
        {
            string file = Path.Combine(m_Dir, "log.csv");
            Write(VAR.VarLogFilename, file);
            Write(VAR.VarLogMode, (int)VAR.ValueTrendModeTimerBased);
            Write(VAR.ButtonLogStart, 1);
            // Pressing the start button sets VarLogActive to 1 at once.
            Assert.Equal(1, m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogActive).Int);

            // the process data the DTM reads while online (on the thread that took it online)
            for (int i = 0; i < 50 && ReadLines(file).Length < 3; i++)
                Pump(100);
            // Stop, take the lines, then pump another 300 ms: the count must not grow, so nothing
            // is written after stopping.
            Write(VAR.ButtonLogStop, 1);
            string[] lines = ReadLines(file);
            Pump(300);

            Assert.True(lines.Length >= 3, lines.Length + " records");
            Assert.Equal(lines.Length, ReadLines(file).Length);
            // Each line is one ;-separated CSV record: the quoted name VarTrendData, then a quoted
            // timestamp followed by |0 or 1|0 or 1|number|0.
            Assert.All(lines, line => Assert.Matches("^\"VarTrendData\";\"\\d{4}/\\d\\d/\\d\\d [0-9:.]+\\|[01]\\|[01]\\|\\d+\\|0\"$", line));
        }

        [Fact]
        public void PresentValueChangedLogsAChangeBeyondTheToleranceWithTheRecordsBeforeAndAfter()
        {
            // the samples come from the test only
            m_Frame.Disconnect();
            string file = Path.Combine(m_Dir, "log.txt");
            Write(VAR.VarLogFilename, file);
            Write(VAR.VarLogMode, (int)VAR.ValueTrendModePresentValueChanged);
            // Tolerance 10, with one record kept before and one after each change.
            Write(VAR.VarLogToleranceValue, 10f);
            Write(VAR.VarLogBefore, 1);
            Write(VAR.VarLogAfter, 1);
            Write(VAR.ButtonLogStart, 1);

            // Receive gets the distance shifted left by two as two big-endian bytes: 500 gives 500
            // >> 6 = 7 and (500 << 2) & 0xFF = 208, and (7 * 256 + 208) / 4 = 500.
            foreach (int distance in new[] { 500, 510, 525, 530, 533 })
                Receive(new byte[] { (byte)(distance >> 6), (byte)(distance << 2) });

            // only 510 -> 525 is beyond 10 mm: a marker, the record before, the change, the record
            // after and a closing marker
            string[] lines = File.ReadAllLines(file);
            // The differences are 10, 15, 5 and 3. 500 to 510 only equals the tolerance, so a
            // change must exceed it, and 533 is not logged because VarLogAfter is 1.
            Assert.Equal(5, lines.Length);
            // A marker line carries -1 in all four fields after the timestamp; the first line
            // starts with VarTrendData=.
            Assert.Matches("^VarTrendData=.*\\|-1\\|-1\\|-1\\|-1$", lines[0]);
            Assert.EndsWith("|0|0|510|0", lines[1]);
            Assert.EndsWith("|0|0|525|0", lines[2]);
            Assert.EndsWith("|0|0|530|0", lines[3]);
            Assert.EndsWith("|-1|-1|-1|-1", lines[4]);
        }

        [Fact]
        public void LimitLoggingStartedAboveTheLimitWritesOnlyARealCrossing()
        {
            m_Frame.Disconnect();
            string file = Path.Combine(m_Dir, "limit.txt");
            Write(VAR.VarLogFilename, file);
            Write(VAR.VarLogMode, (int)VAR.ValueTrendModePresentValueHasExceeded);
            // Limit 400, with the first sample, 579, already above it.
            Write(VAR.VarLogLimitValue, 400f);
            Write(VAR.ButtonLogStart, 1);

            // 579 and 590 stay above 400, 590 to 380 crosses it and 370 stays below, so only 380
            // is recorded.
            foreach (int distance in new[] { 579, 590, 380, 370 })
                Receive(new byte[] { (byte)(distance >> 6), (byte)(distance << 2) });

            string[] lines = File.ReadAllLines(file);
            // a marker, the crossing 590 -> 380 and a closing marker; nothing for the first sample
            Assert.Equal(3, lines.Length);
            Assert.EndsWith("|0|0|380|0", lines[1]);
        }

        [Fact]
        public void LoggingDoesNotStartOnAnExistingFileUnlessAgreedNorOnAnUnwritableOne()
        {
            string file = Path.Combine(m_Dir, "log.csv");
            // An existing empty file is enough to raise the overwrite question.
            File.WriteAllText(file, "");
            Write(VAR.VarLogFilename, file);
            Write(VAR.ButtonLogStart, 1);
            // the frame answers with the default button, No
            Assert.Contains(m_Frame.Messages, m => m.StartsWith("Question: ") && m.Contains(file));
            Assert.Equal(0, m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogActive).Int);

            // A path inside a directory that does not exist cannot be opened, so the start fails
            // with an error.
            Write(VAR.VarLogFilename, Path.Combine(m_Dir, "none", "log.csv"));
            Write(VAR.ButtonLogStart, 1);
            // The %1 placeholder is dropped from the localised text before the message prefix is
            // compared.
            Assert.Contains(m_Frame.Messages, m => m.StartsWith("Error: " + m_Bo.GetLangString(VAR.MsgLogStartError.ToString(), "").Replace("%1", "")));
            Assert.Equal(0, m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogActive).Int);
        }

        [Fact]
        public void CancelDropsTheLogSettingsBackToWhatOkStored()
        {
            Write(VAR.VarLogMode, (int)VAR.ValueTrendModeTimerControlled);
            Write(VAR.VarLogTimeInterval, 20);
            // OK stores timer-controlled mode with interval 20 as the settings Cancel goes back
            // to.
            Write(VAR.ButtonLogOK, 1);
            Write(VAR.VarLogMode, (int)VAR.ValueTrendModePresentValueChanged);
            Write(VAR.VarLogTimeInterval, 50);
            // In present-value-changed mode the interval is not among the page's settings, so its
            // Validity is false.
            Assert.False(m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogTimeInterval).Validity);

            Write(VAR.ButtonLogCancel, 1);
            Assert.Equal(20, m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogTimeInterval).Int);
            // the page shows the settings of the mode only
            Assert.True(m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogTimeInterval).Validity);
            Assert.False(m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogToleranceValue).Validity);
        }

        [Fact]
        public void ATrendFileOpensBackIntoTheTrend()
        {
            // Two records, each ending in a newline; VarTrendData gets them without the last
            // newline, and the import must give both newlines back.
            string records = "2025/01/27 10:00:00.000|1|0|801|0\n2025/01/27 10:00:01.000|0|0|802|0\n";
            string file = Path.Combine(m_Dir, "trend.csv");
            Write(VAR.VarTrendData, records.TrimEnd('\n'));
            ExportImportDeviceData eidd = new ExportImportDeviceData(m_Bo.Tracer, m_Bo);
            // Exporting with the trend variable's name writes the trend; the plain export below
            // writes parameters only.
            Assert.True(eidd.ExportToFile(file, enumExportType.Csv, VAR.VarTrendData.ToString()));

            Assert.True(Import(eidd, file));
            Assert.Equal(records, m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarTrendDataLoad).String);

            // a parameter file holds no trend: its message, and nothing is loaded
            m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarTrendDataLoad).Value = "";
            Assert.True(eidd.ExportToFile(file, enumExportType.Csv));
            // The import's result is ignored; the no-trend message must reach the frame as a
            // question, and nothing may be loaded.
            Import(eidd, file);
            string notrend = m_Bo.GetLangString(VAR.MsgDataFileLoadErrorNoTrendInformation.ToString(), "");
            Assert.Contains("Question: " + notrend, m_Frame.Messages);
            Assert.Equal("", m_Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarTrendDataLoad).String);
        }

        private void Write(VAR var, object value)
        {
            // WriteGUIValue must accept every value the tests write.
            Assert.True(m_Bo.WriteGUIValue(DATASET.DATASET_RW, (int)var, value));
        }

        private static void Pump(int milliseconds)
        {
            // milliseconds / 20 rounds of DoEvents plus a 20 ms sleep: 300 gives 15 rounds.
            for (int i = 0; i < milliseconds / 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The lines of the log file, read beside the DTM's writing.
        /// </summary>
        private static string[] ReadLines(string file)
        {
            // FileShare.ReadWrite lets the file open while the DTM still has it open for writing;
            // lines are split on newline and empty ones dropped.
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void Receive(byte[] pd)
        {
            // A read transaction for the input direction, given pd as its response and handed to
            // the business object as if the channel had answered.
            IOLinkReadProcessDataInfo info = IOLinkReadProcessDataInfo.MakeReadTransaction("CR1", enumIOLinkDirection.input);
            info.SetDataresponse(pd, 0, 0);
            m_Bo.OnTransactionResponse(info);
        }

        /// <summary>
        /// The CSV import behind the open dialog, with the names the open button uses.
        /// </summary>
        private bool Import(ExportImportDeviceData eidd, string file)
        {
            MethodInfo import = typeof(ExportImportDeviceData).GetMethod("ImportFromFile", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string[]) }, null);
            // Loads into VarTrendDataLoad, looks for VarTrendData in the file, and passes the
            // no-trend message to show when the file holds no trend.
            return (bool)import.Invoke(eidd, new object[] { file, 1, VAR.VarTrendDataLoad.ToString(), VAR.VarTrendData.ToString(),
                m_Bo.GetLangString(VAR.MsgDataFileLoadErrorNoTrendInformation.ToString(), ""), new string[0] });
        }
    }
}
