using System;
using CWBaseDefinitions;
using CWGenericBase;
using SDKTYPELIBLib;
using SELBERO.BaseUI;
using SELBERO.BaseUI.Container;
using SELBERO.BaseUI.GenericControl;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.SDKManager;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// Rules of the edit controls the pages are built from, in a container started by the DTM's
    /// SDK manager: when an edit is written to the data set, and read-only handling.
    /// </summary>
    public class BaseControlTests
    {
        private class TestDtm : CWBaseDTM
        {
        }

        private class TestContainer : FDTBaseContainerControl
        {
            public TestContainer() : base(false)
            {
                // The write menu is the variable with id 1, which the constructor of the test
                // class adds.
                SetWriteMenu("MenuParameter");
            }
        }

        private class TestTextBox : BaseTextBox
        {
            public void PressEnter()
            {
                OnKeyPress(new System.Windows.Forms.KeyPressEventArgs('\r'));
            }

            public void LeaveField()
            {
                OnLeave(EventArgs.Empty);
            }
        }

        private readonly BaseBo m_Bo = new BaseBo("", false);
        private readonly TestContainer m_Container = new TestContainer();
        private readonly TestTextBox m_TextBox = new TestTextBox();

        public BaseControlTests()
        {
            TestDtm dtm = new TestDtm();
            m_Bo.AddVariable(1, "MenuParameter", DATATYPES.CW_DATATYPE_STRING, "");
            m_Bo.AddVariable(2, "VarUserTag", DATATYPES.CW_DATATYPE_STRING, "tank");
            dtm.InitializeComponents(new CWBaseComm(), m_Bo);
            FENNORIXManager manager = new FENNORIXManager();
            dtm.Components.AddComponent("SDKManager", manager);

            m_TextBox.VariableName = "VarUserTag";
            m_Container.Controls.Add(m_TextBox);
            // The text box is in the container before the module starts; the tests expect it to
            // show the data-set value "tank" right away.
            Assert.True(manager.StartActiveXModule("Test.Configuration", 100, "invoke1", m_Container));
        }

        private string DataSetValue
        {
            // Reads the DATASET copy of variable 2, where a written edit ends up.
            get { return (string)m_Bo.GetObject(DATASET.DATASET, 2).Value; }
        }

        [Fact]
        public void EnterKeyTriggerWritesOnEnterAndDropsTheEditOnLeave()
        {
            bool changed = false;
            // The flag is true while an edit is pending and false once it is written or dropped.
            m_TextBox.OnChanged += delegate(object sender, bool flag) { changed = flag; };
            m_TextBox.WriteValueMode = enumWriteValueMode.EnterKeyTrigger;
            Assert.Equal("tank", m_TextBox.Text);

            m_TextBox.Text = "pond";
            Assert.True(changed);
            // In EnterKeyTrigger mode, leaving the field drops the edit: the text returns to the
            // stored value and nothing is written.
            m_TextBox.LeaveField();
            Assert.False(changed);
            Assert.Equal("tank", m_TextBox.Text);
            Assert.Equal("tank", DataSetValue);

            m_TextBox.Text = "pond";
            // '\r' is the key character Enter sends, and it writes the edit to the data set.
            m_TextBox.PressEnter();
            Assert.False(changed);
            Assert.Equal("pond", DataSetValue);
        }

        [Fact]
        public void ReadOnlyHandlingOfTheVariableBlocksEditing()
        {
            CWGenericDataType variable = m_Bo.GetObject(DATASET.DATASET, 2);
            Assert.False(m_TextBox.ReadOnly);

            // The SDK value is cast through int, so this relies on both enums using the same
            // number for read-only.
            variable.Handling = (HANDLING)(int)enumSDKHandling.SDKHANDLING_READONLY;
            Assert.True(m_TextBox.ReadOnly);
            Assert.Equal(enumHandling.ReadOnly, m_TextBox.Handling);

            // Unknown handling makes the field editable again.
            variable.Handling = HANDLING.Unknown;
            Assert.False(m_TextBox.ReadOnly);
        }
    }
}
