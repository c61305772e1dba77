/*
 * Checks the DTM functions that open file dialogs or depend on the registry. These are saving and
 * loading parameter files through the Additional dialog, refusing a file of another device type,
 * listing Export only when a registry value allows it, and the version About shows.
 * AnswerFileDialog arms a timer before the action that opens a modal dialog; the dialog's own
 * message loop lets the timer find it, type the name and confirm or cancel. Each test starts its
 * own frame host. Dispose releases the host and deletes the temporary folder made for that test
 * instance. Tests in the collection run one after another.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CWBaseDefinitions;
using Microsoft.Win32;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Container;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// These tests run alone: they answer whichever file dialog is open and set the DTM's
    /// registry value.
    /// </summary>
    [CollectionDefinition("ExtendedFunctionTests", DisableParallelization = true)]
    public class ExtendedFunctionCollection
    {
    }

    /// <summary>
    /// About (300), Export (200) and the Additional dialog's load and save data, with the DTM in
    /// the frame. The file dialogs are answered as a user would: file name typed, Save/Open or
    /// Cancel clicked.
    /// </summary>
    [Collection("ExtendedFunctionTests")]
    public class ExtendedFunctionTests : IDisposable
    {
        // DtmConsts (internal): the DTM's registry key, the functions Export and About
        private const string CREGBASE = @"SOFTWARE\NORTHWIND SENSORS\DTMS\PFUCF77Dtm";
        private const int CFUNCID_EXPORT = 200;
        private const int CFUNCID_ABOUT = 300;

        private readonly FrameHost m_Frame = new FrameHost(null);
        /// <summary>
        /// A new random name for each test instance keeps different tests' files apart. Dispose
        /// deletes the folder together with its contents.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "ucf77-" + Guid.NewGuid().ToString("N"));

        public ExtendedFunctionTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            m_Frame.Release();
            Directory.Delete(m_Folder, true);
        }

        private DtmBo Bo
        {
            get { return (DtmBo)m_Frame.Dtm.BOModule; }
        }

        /// <summary>
        /// The next file dialog gets the file name and is confirmed; null cancels it.
        /// </summary>
        private static void AnswerFileDialog(string filename)
        {
            // A Windows Forms timer ticks on the UI thread, so it also fires while the modal file
            // dialog runs its own message loop.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Forms whose type name does not end with DialogForm are passed over, so the
                    // main window is never answered.
                    if (!form.GetType().FullName.EndsWith("DialogForm"))
                        continue;
                    // The timer stops at the first matching form, so each call answers one dialog
                    // only.
                    timer.Stop();
                    foreach (Control control in form.Controls)
                    {
                        ComboBox name = control as ComboBox;
                        // Only the editable DropDown combo box receives the file name. With null
                        // the name is left alone and Cancel is clicked.
                        if (name != null && name.DropDownStyle == ComboBoxStyle.DropDown && filename != null)
                            name.Text = filename;
                    }
                    foreach (Control control in form.Controls)
                    {
                        Button button = control as Button;
                        if (button != null && (filename == null ? button.Text == "Cancel" : (button.Text == "Save" || button.Text == "Open")))
                        {
                            // Returning after one click makes sure no second button on the form is
                            // pressed.
                            button.PerformClick();
                            return;
                        }
                    }
                }
            };
            timer.Start();
        }

        private void Press(VAR button)
        {
            // Writing 1 to the button variable runs its action. The assertions after Press read
            // the result at once, so the dialog is answered and the save or load finished while
            // this call runs.
            Assert.True(Bo.WriteGUIValue(DATASET.DATASET, (int)button, 1));
        }

        [Fact]
        public void SaveDataThenLoadDataRestoresChangedValues()
        {
            Assert.True(m_Frame.Start(null, null));
            string file = Path.Combine(m_Folder, "parameters.csv");
            // Both values are set before saving so the load below has something to restore after
            // they change.
            Bo.GetObject(DATASET.DATASET, (int)VAR.VarUserTag).Value = "tank 1";
            Bo.GetObject(DATASET.DATASET, (int)VAR.VarSwitchPoint11).Value = 123;

            AnswerFileDialog(file);
            Press(VAR.ButtonSaveData);
            // The file holds one quoted name,value line per variable.
            Assert.Contains("\"VarSwitchPoint11\",\"123\"", File.ReadAllLines(file));

            Bo.GetObject(DATASET.DATASET, (int)VAR.VarUserTag).Value = "tank 2";
            Bo.GetObject(DATASET.DATASET, (int)VAR.VarSwitchPoint11).Value = 321;
            AnswerFileDialog(file);
            Press(VAR.ButtonLoadData);

            Assert.Equal("tank 1", Bo.GetObject(DATASET.DATASET, (int)VAR.VarUserTag).String);
            Assert.Equal(123, Bo.GetObject(DATASET.DATASET, (int)VAR.VarSwitchPoint11).Int);
        }

        [Fact]
        public void LoadDataRefusesTheFileOfAnotherDeviceType()
        {
            Assert.True(m_Frame.Start("UCF77-800-SS", null));
            string file = Path.Combine(m_Folder, "other.csv");
            // The #DEVICE# row names the other device type, so the whole file is refused and
            // VarUserTag keeps its value.
            File.WriteAllLines(file, new[] { "\"#DEVICE#\",\"UCF77-1600-AS\"", "\"VarUserTag\",\"other\"" });
            Bo.GetObject(DATASET.DATASET, (int)VAR.VarUserTag).Value = "mine";

            AnswerFileDialog(file);
            Press(VAR.ButtonLoadData);

            Assert.Equal("mine", Bo.GetObject(DATASET.DATASET, (int)VAR.VarUserTag).String);
            // The expected text comes from the DTM's own formatter with the same argument, the
            // file name and the reason joined by |.
            Assert.Contains(m_Frame.Messages, message => message.Contains(Bo.GetLangStringMsg("MsgDataFileLoadError", file + "|Devicename UCF77-1600-AS invalid")));
        }

        [Fact]
        public void ExportIsListedOnlyWhenTheRegistrySaysYesAndCancellingEndsItWithFalse()
        {
            object before = null;
            string created = null;
            string path = "";
            // Walks the key path from the top. created holds the first part that did not exist, so
            // the finally block removes only the keys this test made.
            foreach (string part in CREGBASE.Split('\\'))
            {
                path = (path == "") ? part : path + "\\" + part;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
                {
                    if (key == null && created == null)
                        created = path;
                }
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CREGBASE))
            {
                // The earlier value, or null if there was none, is put back in the finally block.
                before = key.GetValue("ExportSupported");
                key.SetValue("ExportSupported", "NO");
            }
            try
            {
                Assert.True(m_Frame.Start(null, null));
                Assert.DoesNotContain(m_Frame.GetFunctions(), function => function.FunctionId == CFUNCID_EXPORT);
                // The host is released and started again so the DTM runs with the new registry
                // value.
                m_Frame.Release();

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CREGBASE))
                    key.SetValue("ExportSupported", "YES");
                Assert.True(m_Frame.Start(null, null));
                FrameFunction export = m_Frame.GetFunctions().Find(function => function.FunctionId == CFUNCID_EXPORT);
                Assert.NotNull(export);

                // Cancelling the dialog makes the function fail: InvokeFunction returns false, and
                // the frame posts a "Function ... failed" message.
                AnswerFileDialog(null);
                Assert.False(m_Frame.InvokeFunction(export));
                Assert.Contains(m_Frame.Messages, message => message.StartsWith("Function ") && message.EndsWith(" failed"));
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CREGBASE))
                {
                    // A value that was absent before is deleted again. Passing false keeps
                    // DeleteValue from throwing if the value is already gone.
                    if (before == null)
                        key.DeleteValue("ExportSupported", false);
                    else
                        key.SetValue("ExportSupported", before);
                }
                // DeleteSubKeyTree removes the first key this test created together with
                // everything under it.
                if (created != null)
                    Registry.CurrentUser.DeleteSubKeyTree(created);
            }
        }

        [Fact]
        public void AboutShowsTheVersionOfTheDtm()
        {
            Assert.True(m_Frame.Start(null, null));
            m_Frame.GetFunctions();
            using (ctrlAbout about = new ctrlAbout())
            {
                Assert.True(about.Init(m_Frame.Dtm, FrameHost.NewInvokeId(), FrameHost.FunctionCall(CFUNCID_ABOUT)));
                // the DTM's version as IDtmInformation reports it (DtmConsts.CDEV_VERSION)
                XmlDocument info = new XmlDocument();
                info.LoadXml(m_Frame.Dtm.GetInformation(""));
                // Takes the version attribute of the first VersionInformation element, matched
                // whatever namespace it is in.
                string version = info.SelectSingleNode("//*[local-name()='VersionInformation']/@version").Value;
                Assert.True(Shows(about, version));
            }
        }

        private static bool Shows(Control control, string text)
        {
            // Searches the control tree depth first for an exact Text match; any control showing
            // the version is enough.
            if (control.Text == text)
                return true;
            foreach (Control child in control.Controls)
            {
                if (Shows(child, text))
                    return true;
            }
            return false;
        }
    }
}
