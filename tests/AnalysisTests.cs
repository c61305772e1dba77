/*
 * Drives the UCF77 DTM through the FrameHost test frame against its simulated sensor, reaching
 * into private buttons, fields and one private import method by reflection. The first test starts
 * the frame and uploads. It then opens the configuration control as a frame would and switches it
 * to the analysis page. It clicks sampling and automatic suppression, and compares record 0x62 of
 * the sensor byte for byte with the areas the diagram computes. The second test writes echo and
 * threshold strings into the device data set, exports them to two CSV files, clears them and
 * imports each file back. Find and Field locate controls recursively and read private fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using SELBERO.DTM.BusinessObject;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Container;
using SELBERO.PF.UCF77.UI.Controls;
using SELBERO.PF.UCF77.UI.Display;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The echo analysis page against the simulated sensor: echo sampling, automatic
    /// suppression areas, echo files.
    /// </summary>
    public class AnalysisTests
    {
        [Fact]
        public void SampledEchoesReachThePageAndTheirAutomaticAreasReachTheSensor()
        {
            FrameHost frame = new FrameHost(null);
            Assert.True(frame.Start(null, null));
            Assert.True(frame.Upload());
            ctrlDisplayAnalysis page = OpenAnalysisPage(frame);
            ctrlEchoDiagramm diagram = Field<ctrlEchoDiagramm>(page, "ctrlEchoDiagramm");

            // sample mode 0: one sample of 0xEE and 0xEF
            Field<Button>(page, "btSampleStart").PerformClick();
            // Pumps pending window messages so the work queued by the click has run before the
            // diagram is checked.
            Application.DoEvents();
            Assert.Single(diagram.EchoArrayList);
            Assert.NotNull(diagram.ThresholdInfo);
            Assert.True(diagram.EchoArrayList[0].EchoList.Count >= 2);

            // The areas are computed from the same sampled data before the click, giving the
            // values the page is expected to send.
            List<SuppressionArea> areas = diagram.CalculateSuppressionAreas();
            Field<Button>(page, "btStartAutomaticEchoSuppression").PerformClick();
            byte[] record;
            frame.Sensor.Read(0x62, 0, out record);
            // mode byte, then per area: start word, amplitude byte, length word; unused areas 0
            Assert.Equal(51, record.Length);
            for (int i = 0; i < 10; i++)
            {
                // Area i begins at byte 1 + 5i, so area 2 starts at byte 11; words are read high
                // byte first, so bytes 0x01 0x2C give 300.
                int at = 1 + 5 * i;
                // Slots past the computed areas must be all zero; if more than 10 areas were
                // computed, the extra ones are not checked.
                int[] expected = (i < areas.Count) ? new[] { areas[i].StartPoint, areas[i].Amplitude, areas[i].Length } : new int[3];
                Assert.Equal(expected, new[] { (record[at] << 8) | record[at + 1], record[at + 2], (record[at + 3] << 8) | record[at + 4] });
            }
            // The first area begins 5 before the first echo, so an echo at distance 300 gives a
            // start of 295.
            Assert.Equal(diagram.EchoArrayList[0].EchoList[0].Distance - 5, areas[0].StartPoint);
            page.FindForm().Close();
            frame.Release();
        }

        [Fact]
        public void EchoFileRoundTripAndAFileWithoutEchoesIsRefused()
        {
            FrameHost frame = new FrameHost(null);
            Assert.True(frame.Start(null, null));
            DtmBo bo = (DtmBo)frame.Dtm.BOModule;
            // A fresh directory per run keeps files left over from an earlier run out of the way;
            // it is deleted at the end.
            string dir = Path.Combine(Path.GetTempPath(), "AnalysisTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string echofile = Path.Combine(dir, "echo.csv");
            string plainfile = Path.Combine(dir, "plain.csv");
            // Two lines of pipe-separated values; the import must give back this text unchanged,
            // so the comparison below is an exact string match.
            string samples = "2|1|300|80|100|20|120|35|40|0|300|80|100|0|5\n2|255|0|0|0|20|120|34|40|0|\n";
            bo.GetObject(DATASET.DEVICE, (int)VAR.VarEchoArray).Value = samples;
            bo.GetObject(DATASET.DEVICE, (int)VAR.VarThresholdInfo).Value = "125|100|62|300|30|35|40|45|50|55|60|65|70|75|10";
            ExportImportDeviceData eidd = new ExportImportDeviceData(frame.Dtm.Tracer, bo);
            Assert.True(eidd.ExportToFile(echofile, enumExportType.Csv, "VarEchoArray", "VarThresholdInfo"));
            // Exported without naming the echo variables, this file has no echo information and
            // triggers the question on import.
            Assert.True(eidd.ExportToFile(plainfile, enumExportType.Csv));

            bo.GetObject(DATASET.DEVICE, (int)VAR.VarEchoArray).Value = "";
            bo.GetObject(DATASET.DEVICE, (int)VAR.VarThresholdInfo).Value = "";
            // the frame answers the question with its default: no
            Assert.True(Import(eidd, plainfile, bo));
            Assert.Contains("Question: " + bo.GetLangString("MsgDataFileLoadErrorNoEchoInformation", ""), frame.Messages);
            // Import still returns true after the question is answered no, but the threshold stays
            // empty, showing nothing was taken over.
            Assert.Equal("", bo.GetObject(DATASET.DEVICE, (int)VAR.VarThresholdInfo).String);

            Assert.True(Import(eidd, echofile, bo));
            Assert.Equal(samples, bo.GetObject(DATASET.DEVICE, (int)VAR.VarEchoArray).String);
            Assert.Equal("125|100|62|300|30|35|40|45|50|55|60|65|70|75|10", bo.GetObject(DATASET.DEVICE, (int)VAR.VarThresholdInfo).String);
            Directory.Delete(dir, true);
            frame.Release();
        }

        /// <summary>
        /// The CSV import behind the file dialog of ButtonEchoLoadFile (filter index 1); the
        /// question for a file without echoes is answered with its default (no).
        /// </summary>
        private static bool Import(ExportImportDeviceData eidd, string file, DtmBo bo)
        {
            // The method is found by its exact parameter types; if they change, GetMethod gives
            // null and the Invoke below throws.
            MethodInfo import = typeof(ExportImportDeviceData).GetMethod("ImportFromFile", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string[]) }, null);
            // The arguments are the file, filter index 1 (CSV), the echo variable twice, the
            // question text and the further variables to load.
            return (bool)import.Invoke(eidd, new object[] { file, 1, "VarEchoArray", "VarEchoArray",
                bo.GetLangString("MsgDataFileLoadErrorNoEchoInformation", ""), new[] { "VarThresholdInfo" } });
        }

        /// <summary>
        /// The configuration window (function 100) as the frame opens it, showing the analysis page.
        /// </summary>
        private static ctrlDisplayAnalysis OpenAnalysisPage(FrameHost frame)
        {
            // Asks for the functions first, as the frame does before it opens a function's window.
            frame.GetFunctions();
            Form form = new Form();
            ctrlConfiguration configuration = new ctrlConfiguration();
            configuration.Dock = DockStyle.Fill;
            form.Controls.Add(configuration);
            // The control sits in a shown form so its window exists before Init and the page
            // switch.
            form.Show();
            Assert.True(((IDtmActiveXControl)configuration).Init(frame.Dtm, FrameHost.NewInvokeId(), FrameHost.FunctionCall(100)));
            Application.DoEvents();
            Assert.True(configuration.ShowDisplay(VAR.MenuSensorAnalysis.ToString()));
            Application.DoEvents();
            return Find<ctrlDisplayAnalysis>(configuration);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // Depth-first search in control order: the first match wins, and null comes back
                // when no control matches.
                T found = (child as T) ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static T Field<T>(object owner, string name)
        {
            // Only private instance fields are searched; a wrong name gives null from GetField and
            // throws, and a wrong T throws on the cast.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
