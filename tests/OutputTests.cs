/*
 * Drives the output pages of the configuration window against the simulated sensor in m_Frame and
 * checks what the sensor holds after each step. Each test opens a page, types, clicks or switches
 * pages, then reads the sensor back through SensorPoints. The tests cover typed switch points,
 * out-of-range values, teach-in, edits left unapplied when another tab or tree page is chosen, and
 * which page an output type gets.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CWBaseDefinitions;
using DevExpress.XtraTab;
using Jigfdt.Fdt100;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Container;
using SELBERO.PF.UCF77.UI.Display;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The output pages of the configuration window (function 100) against the simulated sensor:
    /// values typed on the switch page, the teach-in buttons and the page chosen by the output kind.
    /// </summary>
    public class OutputTests : ConfigurationWindowTests
    {

        /// <summary>
        /// Switch point 1 and 2 as the sensor holds them at the index.
        /// </summary>
        private int[] SensorPoints(ushort index)
        {
            byte[] data;
            // A return of 0 from Read is the success the decoding below relies on.
            Assert.Equal(0, m_Frame.Sensor.Read(index, 0, out data));
            // Both points are stored big-endian in the first four bytes, so 0x01 0xF4 decodes to
            // 500.
            return new int[] { (data[0] << 8) | data[1], (data[2] << 8) | data[3] };
        }

        [Fact]
        public void ASwitchPointTypedOnThePageReachesTheSensorAndTeachTakesTheDistance()
        {
            Control page = OpenPage(null, VAR.MenuConfigurationOutput1);

            Enter(page, "ctrlVarSwitchPoint1", "500");
            Apply();
            // This test checks output 1 at index 0x3C.
            Assert.Equal(500, SensorPoints(0x3C)[0]);

            // the answer may come on the communication's thread, the page shows it on its own
            Control point2 = Find(Find(page, "ctrlVarSwitchPoint2"), "txtVar");
            // The shown text and the distance are recorded before the click so the loop can tell
            // when the taught answer arrives, and so the distance can be bounded if it moves
            // meanwhile.
            string shown = point2.Text;
            int before = m_Frame.Sensor.TargetDistance;
            ((BaseButton)Find(page, "btTeachSwitchPoint2")).PerformClick();
            // Waits up to 100 × 20 ms, about 2 s, and stops as soon as the text changes; DoEvents
            // lets the page process its pending update.
            for (int i = 0; i < 100 && point2.Text == shown; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            int after = m_Frame.Sensor.TargetDistance;
            int taught = SensorPoints(0x3C)[1];
            // The taught value must lie between the distances read before and after, with 1 to
            // spare on each side.
            Assert.InRange(taught, Math.Min(before, after) - 1, Math.Max(before, after) + 1);
            Assert.Equal(taught.ToString(), point2.Text);
            // Teaching point 2 must leave point 1 at the typed 500.
            Assert.Equal(500, SensorPoints(0x3C)[0]);
        }

        [Fact]
        public void ASwitchPointOutsideTheRangeIsRefused()
        {
            Control page = OpenPage(null, VAR.MenuConfigurationOutput2);
            // This test checks output 2 at index 0x3E.
            int[] points = SensorPoints(0x3E);

            Enter(page, "ctrlVarSwitchPoint1", "5000");
            // xUnit compares the arrays element by element, so neither point may change.
            Assert.Equal(points, SensorPoints(0x3E));
            // The refused value must not reach the DTM's device dataset either.
            Assert.NotEqual(5000, ((DtmBo)m_Frame.Dtm.BOModule).GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint12).Int);
        }

        [Fact]
        public void ApplyWritesAnEditTheWindowCheckedWhenItWasLeft()
        {
            Control page = OpenPage("UCF77-1600-AS", VAR.MenuConfigurationOutput1);
            TextBox upper = (TextBox)Find(Find(page, "ctrlVarUpperOutputValueCurrent"), "txtVar");
            // The sensor stores this field as ten times the typed value: typing 8 leaves 80 in
            // byte 3 at index 0x72.
            upper.Text = "8";
            Leave(upper);
            Settle();

            // Apply checks it again and waits for the same answer as before
            Apply();
            byte[] data;
            Assert.Equal(0, m_Frame.Sensor.Read(0x72, 0, out data));
            Assert.Equal(80, data[3]);
        }

        [Fact]
        public void AnEditOnATabLeftForAnotherTabIsWrittenWhenAnotherTreePageIsChosen()
        {
            Control page = OpenPage(null, VAR.MenuConfigurationOutput1);
            Settle();
            TextBox point = (TextBox)Find(Find(page, "ctrlVarSwitchPoint1"), "txtVar");
            point.Text = "440";
            Leave(point);
            Settle();

            XtraTabControl tabs = (XtraTabControl)Find(m_Configuration, "tabData");
            tabs.SelectedTabPage = tabs.TabPages[1];
            // Choosing another tab alone must not write the pending 440.
            Assert.NotEqual(440, SensorPoints(0x3C)[0]);
            Assert.True(m_Configuration.ShowDisplay(VAR.MenuSensorInformation.ToString()));
            Settle();
            // Only showing another tree page writes the edit.
            Assert.Equal(440, SensorPoints(0x3C)[0]);
        }

        [Fact]
        public void AnAnalogOutputGetsTheAnalogPageWithTheLimitsOfItsType()
        {
            Control page = OpenPage("UCF77-1600-AS", VAR.MenuConfigurationOutput1);
            Assert.IsType<ctrlDisplayConfigurationOutputAnalog>(page);
            Assert.True(Find(page, "ctrlVarLowerOutputValueCurrent").Visible);
            Assert.False(Find(page, "ctrlVarLowerOutputValueVoltage").Visible);

            ((DtmBo)m_Frame.Dtm.BOModule).GetObject(DATASET.DEVICE, (int)VAR.VarOutputTypeAnalog1).Value = 1;
            Assert.True(Find(page, "ctrlVarLowerOutputValueVoltage").Visible);
            Assert.False(Find(page, "ctrlVarLowerOutputValueCurrent").Visible);

            // Output 2 of the same type gets the plain output page, not the analog one.
            Assert.IsType<ctrlDisplayConfigurationOutput>(ShowPage(VAR.MenuConfigurationOutput2));
        }
    }
}
