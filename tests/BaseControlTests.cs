/*
 * Builds a base business object with two string variables and hands it, with a recording
 * communication module, to a bare DTM. It then registers the DTM's SDK manager as a component and
 * has the manager start a module container that holds one text box bound to VarUserTag. The tests
 * then drive that text box directly, change the variable's handling, or send Modbus writes through
 * the manager's communication object and read what reached the communication module. The
 * constructor adds the variables, the manager and the text box before the module is started.
 */
using System;
using System.Collections.Generic;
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
    /// SDK manager: when an edit is written to the data set, and read-only handling; and the
    /// manager's communication object, through which a module sends its own requests.
    /// </summary>
    public class BaseControlTests
    {
        /// <summary>
        /// Adds nothing to CWBaseDTM; the tests only need an instance to hand the communication
        /// module and the data set to.
        /// </summary>
        private class TestDtm : CWBaseDTM
        {
        }

        /// <summary>
        /// The DTM's communication module, keeping what it is given to send.
        /// </summary>
        private class RecordingComm : CWBaseComm
        {
            /// <summary>
            /// Every transaction passed to SendTransaction is kept in order, so a test can index
            /// the third send as Sent[2].
            /// </summary>
            public readonly List<BaseTransactionInfo> Sent = new List<BaseTransactionInfo>();

            protected override bool SendTransaction(BaseTransactionInfo info)
            {
                Sent.Add(info);
                // Reports each send as accepted without transmitting anything.
                return true;
            }
        }

        /// <summary>
        /// A module's Modbus write of one register value, and the status it waits on.
        /// </summary>
        private class ModbusWrite : ISDKMODBUSProtocol, ISDKAsyncStatus
        {
            public enumSDKModBusCommandType CommandType { get; set; }
            /// <summary>
            /// Fixed request values: register 40, quantity 1 and one word 0x1234; the Modbus test
            /// checks that register 40 reaches the sent transaction.
            /// </summary>
            public int RegisterStart { get { return 40; } }
            public int RegisterQuantity { get { return 1; } }
            public int SubFunction { get { return 0; } }
            public int MEIType { get { return 0; } }
            public object RequestData { get { return new ushort[] { 0x1234 }; } }
            /// <summary>
            /// Reply data and error codes are dropped; the test checks only Status and what was
            /// sent.
            /// </summary>
            public object ReplyData { set { } }
            public int ErrorCode { set { } }
            /// <summary>
            /// The same object is the async status, so AsynchronousTransaction(write, write)
            /// reports its completion into the request itself.
            /// </summary>
            public object Result { get; set; }
            public enumSDKAsyncStatus Status { get; set; }
        }

        private class TestContainer : FDTBaseContainerControl
        {
            public TestContainer() : base(false)
            {
                // MenuParameter is the variable added as id 1 in the test constructor; the
                // container is pointed at it as its write menu.
                SetWriteMenu("MenuParameter");
            }
        }

        private class TestTextBox : BaseTextBox
        {
            public void PressEnter()
            {
                // '\r' is the character the Enter key produces, which is what an EnterKeyTrigger
                // write waits for.
                OnKeyPress(new System.Windows.Forms.KeyPressEventArgs('\r'));
            }

            public void LeaveField()
            {
                // Calls the protected handler as if the focus had left the box, so no shown form
                // is needed.
                OnLeave(EventArgs.Empty);
            }
        }

        private readonly BaseBo m_Bo = new BaseBo("", false);
        private readonly TestContainer m_Container = new TestContainer();
        private readonly TestTextBox m_TextBox = new TestTextBox();
        private readonly RecordingComm m_Comm = new RecordingComm();
        private readonly FENNORIXManager m_Manager = new FENNORIXManager();

        public BaseControlTests()
        {
            TestDtm dtm = new TestDtm();
            // Ids 1 and 2 are what the tests read back by id; VarUserTag starts as "tank", the
            // value the text box is expected to show.
            m_Bo.AddVariable(1, "MenuParameter", DATATYPES.CW_DATATYPE_STRING, "");
            m_Bo.AddVariable(2, "VarUserTag", DATATYPES.CW_DATATYPE_STRING, "tank");
            dtm.InitializeComponents(m_Comm, m_Bo);
            dtm.Components.AddComponent("SDKManager", m_Manager);

            // The text box is bound by name, while DataSetValue reads the same variable by id 2.
            m_TextBox.VariableName = "VarUserTag";
            m_Container.Controls.Add(m_TextBox);
            // Fails every test at construction if the manager cannot start the module in the
            // container.
            Assert.True(m_Manager.StartActiveXModule("Test.Configuration", 100, "invoke1", m_Container));
        }

        private string DataSetValue
        {
            // Reads DATASET.DATASET, not the text box, so a value that is shown but not written is
            // caught.
            get { return (string)m_Bo.GetObject(DATASET.DATASET, 2).Value; }
        }

        [Fact]
        public void EnterKeyTriggerWritesOnEnterAndDropsTheEditOnLeave()
        {
            bool changed = false;
            m_TextBox.OnChanged += delegate(object sender, bool flag) { changed = flag; };
            // With EnterKeyTrigger, typing only marks the box as changed; leaving the field drops
            // the edit, and only Enter writes it.
            m_TextBox.WriteValueMode = enumWriteValueMode.EnterKeyTrigger;
            Assert.Equal("tank", m_TextBox.Text);

            m_TextBox.Text = "pond";
            Assert.True(changed);
            m_TextBox.LeaveField();
            // Leaving clears the changed flag, puts "tank" back in the box and writes nothing to
            // the data set.
            Assert.False(changed);
            Assert.Equal("tank", m_TextBox.Text);
            Assert.Equal("tank", DataSetValue);

            m_TextBox.Text = "pond";
            m_TextBox.PressEnter();
            // After Enter the flag is cleared because the edit has been written.
            Assert.False(changed);
            Assert.Equal("pond", DataSetValue);
        }

        [Fact]
        public void ReadOnlyHandlingOfTheVariableBlocksEditing()
        {
            CWGenericDataType variable = m_Bo.GetObject(DATASET.DATASET, 2);
            Assert.False(m_TextBox.ReadOnly);

            // The SDK read-only value 1 is cast into HANDLING; setting it on the variable alone
            // makes the box read-only.
            variable.Handling = (HANDLING)(int)enumSDKHandling.SDKHANDLING_READONLY;
            Assert.True(m_TextBox.ReadOnly);
            Assert.Equal(enumHandling.ReadOnly, m_TextBox.Handling);

            // Setting Unknown enables editing again, so the box follows the variable's handling
            // both ways.
            variable.Handling = HANDLING.Unknown;
            Assert.False(m_TextBox.ReadOnly);
        }

        [Fact]
        public void SingleModbusWritesOfAModuleAreSent()
        {
            ISDKCommServer server = m_Manager.CreateCommunicationObject();
            foreach (enumSDKModBusCommandType type in new[] { enumSDKModBusCommandType.COMMAND_WRITECOIL,
                enumSDKModBusCommandType.COMMAND_WRITESINGLEREGISTER, enumSDKModBusCommandType.COMMAND_MASKWRITEREGISTER })
            {
                ModbusWrite write = new ModbusWrite { CommandType = type };
                // Status must already be DATAOK when the call returns, so the test needs no
                // waiting.
                server.AsynchronousTransaction(write, write);
                Assert.Equal(enumSDKAsyncStatus.ASYNCRESULT_DATAOK, write.Status);
            }
            // One transaction per write; the third, the mask write, must keep its Modbus command
            // and register start 40.
            Assert.Equal(3, m_Comm.Sent.Count);
            Assert.Equal(MODBUS_COMMAND.MASK_WRITE_4X_REGISTER, ((ModBusTransactionInfo)m_Comm.Sent[2]).ModbusCommandType);
            Assert.Equal(40, ((ModBusTransactionInfo)m_Comm.Sent[2]).RegisterStart);
        }
    }
}
