/*
 * Builds a DTM and a BaseBo over a temporary directory holding a small Labels.xml, then checks
 * label lookup by language and the CSV round trip of device data. xUnit creates the class anew for
 * each test, so every test gets its own directory, and Dispose removes it. The CSV import is
 * reached through reflection on the non-public ImportFromFile.
 */
using System;
using System.IO;
using System.Reflection;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.General;
using SELBERO.DTM.SDKManager;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// Labels (through the SDK manager's resources and the business object) and the CSV
    /// export/import of device data.
    /// </summary>
    public class LanguageAndCsvTests : IDisposable
    {
        /// <summary>
        /// Two languages, 1033 named en and 1031 named de; FilterCsv is scoped to frmExport and has
        /// both texts, while LabelError has English only.
        /// </summary>
        private const string CLABELS =
            "<Labels>" +
            "<Language id=\"1033\" name=\"en\"/><Language id=\"1031\" name=\"de\"/>" +
            "<Label scope=\"frmExport\" key=\"FilterCsv\"><Text lang=\"en\">Comma separated</Text><Text lang=\"de\">CSV-Dateien</Text></Label>" +
            "<Label key=\"LabelError\"><Text lang=\"en\">Error</Text></Label>" +
            "</Labels>";

        private class TestDtm : CWBaseDTM
        {
            public TestDtm(string datapath)
            {
                DtmDataPath = datapath;
                DtmDeviceName = "UCF77";
                IsPrivateDialogEnabled = false;
            }
        }

        private readonly string m_Dir;
        private readonly TestDtm m_Dtm;
        private readonly BaseBo m_Bo;

        public LanguageAndCsvTests()
        {
            // A GUID without hyphens gives each test instance its own directory.
            m_Dir = Path.Combine(Path.GetTempPath(), "ucf77tests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            File.WriteAllText(Path.Combine(m_Dir, "Labels.xml"), CLABELS);
            m_Dtm = new TestDtm(m_Dir);
            m_Bo = new BaseBo(m_Dir, false);
            m_Dtm.InitializeComponents(new CWBaseComm(), m_Bo);
            // Every test starts with German set.
            m_Dtm.SetLanguage(1031);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        [Fact]
        public void ExportFilterLabelFollowsTheDtmLanguage()
        {
            // The label lookup goes through the SDK manager component, so it is added first; the
            // result then follows SetLanguage.
            m_Dtm.Components.AddComponent("SDKManager", new FENNORIXManager());

            Assert.Equal("CSV-Dateien", ToolFunctions.GetLabel(m_Dtm.Resource, "frmExport", "FilterCsv", "CSV Files", "", false));
            m_Dtm.SetLanguage(1033);
            Assert.Equal("Comma separated", ToolFunctions.GetLabel(m_Dtm.Resource, "frmExport", "FilterCsv", "CSV Files", "", false));
            // A key missing from Labels.xml returns the default passed in.
            Assert.Equal("Text Files", ToolFunctions.GetLabel(m_Dtm.Resource, "frmExport", "FilterTxt", "Text Files", "", false));
        }

        [Fact]
        public void LabelFallsBackToEnglishThenToTheDefault()
        {
            // With German set, LabelError exists only in English and is taken from there;
            // LabelNoEcho exists nowhere, so the default comes back.
            Assert.Equal("Error", m_Bo.GetLangString("LabelError", "#Error#"));
            Assert.Equal("#NoEcho#", m_Bo.GetLangString("LabelNoEcho", "#NoEcho#"));
        }

        [Fact]
        public void CsvExportReadsBackQuotedValuesWithSeparators()
        {
            // The tag holds quotes and a comma, so it only survives the round trip if export
            // quotes it and import undoes that.
            AddParameter(1, "VarTag", DATATYPES.CW_DATATYPE_STRING, "tank \"A\", left");
            AddParameter(2, "VarRangeMax", DATATYPES.CW_DATATYPE_FLOAT, 3.5f);
            string file = Path.Combine(m_Dir, "data.csv");
            ExportImportDeviceData eidd = new ExportImportDeviceData(m_Dtm.Tracer, m_Bo);
            Assert.True(eidd.ExportToFile(file, enumExportType.UseExtension));

            // Both values are cleared, so only the import can bring them back.
            m_Bo.GetObject(DATASET.CW_DATASET_VALUE, 1).Value = "";
            m_Bo.GetObject(DATASET.CW_DATASET_VALUE, 2).Value = 0f;
            Assert.True(ImportCsv(eidd, file));

            Assert.Equal("tank \"A\", left", m_Bo.GetObject(DATASET.CW_DATASET_VALUE, 1).String);
            // 3.5 is exact in binary, so the float compares equal.
            Assert.Equal(3.5f, m_Bo.GetObject(DATASET.CW_DATASET_VALUE, 2).Float);
        }

        [Fact]
        public void CsvOfAnotherDeviceIsNotImported()
        {
            AddParameter(1, "VarTag", DATATYPES.CW_DATATYPE_STRING, "kept");
            string file = Path.Combine(m_Dir, "other.csv");
            // A hand-made CSV whose #DEVICE# line names UCF30, while TestDtm's device name is
            // UCF77.
            File.WriteAllText(file, "\"#DEVICE#\",\"UCF30\"\n\"VarTag\",\"other\"\n");

            // The import's result is ignored; only the unchanged tag is checked.
            ImportCsv(new ExportImportDeviceData(m_Dtm.Tracer, m_Bo), file);

            Assert.Equal("kept", m_Bo.GetObject(DATASET.CW_DATASET_VALUE, 1).String);
        }

        [Fact]
        public void CsvReaderSplitsOutsideQuotesOnlyAndEndsWithNull()
        {
            // Semicolon-separated: the first field keeps its semicolon because it is inside
            // quotes, and the doubled quotes in the second become single ones.
            using (StringReader sr = new StringReader("\"a;b\";\"say \"\"hi\"\"\";c\n"))
            {
                Csv csv = new Csv(sr, ";");
                Assert.Equal(new[] { "a;b", "say \"hi\"", "c" }, csv.Read());
                Assert.Null(csv.Read());
            }
        }

        private void AddParameter(int id, string name, DATATYPES type, object value)
        {
            // Registers the variable, lists it as a parameter and builds a BaseCmd named CMD plus
            // the id, e.g. CMD1 for id 1; the command object itself is not kept.
            m_Bo.AddVariable(id, name, type, value);
            m_Bo.ParameterList.Add(name);
            new BaseCmd(m_Bo, "CMD" + id, id);
        }

        /// <summary>
        /// The CSV import (filter index 1) behind the file dialog.
        /// </summary>
        private static bool ImportCsv(ExportImportDeviceData eidd, string file)
        {
            // The overload is picked by its exact parameter types; if it is not found, import is
            // null and Invoke throws.
            MethodInfo import = typeof(ExportImportDeviceData).GetMethod("ImportFromFile", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string[]) }, null);
            // Arguments: the file, filter index 1, three empty strings and an empty name array.
            return (bool)import.Invoke(eidd, new object[] { file, 1, "", "", "", new string[0] });
        }
    }
}
