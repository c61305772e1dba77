/*
 * Runs an IO-Link device DTM against an in-test channel that answers each XML request from a
 * table, so connect, the device identification check, ISDU reads, a single-field write and error
 * answers can be checked without a device. The constructor builds the DTM on a test communication
 * module, adds two variables with their read commands, and preloads the answer to the index 0 read
 * that the connect makes. Each test sets further answers, connects through SetCommunication, then
 * drives the communication module or the data set. The channel records every request, so a test
 * can check the XML that was sent.
 */
using System.Collections.Generic;
using System.Xml;
using CWBaseDefinitions;
using CWGenericBase;
using CWIoLinkCommunication;
using Jigfdt.Fdt100;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Communication;
using SELBERO.PROTOCOL.IOLINK.BusinessObject;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using SELBERO.PROTOCOL.IOLINK.Communication;
using SELBERO.PROTOCOL.IOLINK.Dtm;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// IO-Link parameters between the DTM and the device: connect and device check, ISDU reads
    /// decoded by the command classes, a single-field write, and error answers.
    /// </summary>
    public class IoLinkProtocolTests
    {
        /// <summary>
        /// Direct parameter page (index 0): vendor id 00 01, device id 10 07 05.
        /// </summary>
        private const string CIDPAGE = "000A0500118281000110070500000000";

        /// <summary>
        /// In-test stand-in for the frame's IO-Link channel: accepts the connect with reference
        /// CR1 and answers each request from Answers, keyed "R&lt;index&gt;" / "W&lt;index&gt;".
        /// </summary>
        private class FakeChannel : IFdtCommunication
        {
            /// <summary>
            /// Transaction requests in arrival order; the connect's index 0 read comes first, so a
            /// test's own first read is at position 1.
            /// </summary>
            public readonly List<string> Requests = new List<string>();
            public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
            /// <summary>
            /// Kept from ConnectRequest; disconnect and transaction answers go back through it, so
            /// a connect must come before any other request.
            /// </summary>
            private IFdtCommunicationEvents m_Events;

            public static string Wrap(string body)
            {
                // Wraps a body in the FDT root with the IO-Link and data-type schema namespaces,
                // so answer bodies can use the fdt: prefix.
                return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><FDT xmlns=\"x-schema:FDTIOLinkCommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">" + body + "</FDT>";
            }

            public bool ConnectRequest(IFdtCommunicationEvents callback, string invokeId, string protocolId, string request)
            {
                m_Events = callback;
                // Answers before returning, so the DTM is already connected when ConnectRequest
                // returns.
                callback.OnConnectResponse(invokeId, Wrap("<ConnectResponse communicationReference=\"CR1\"/>"));
                return true;
            }

            public bool DisconnectRequest(string invokeId, string request)
            {
                m_Events.OnDisconnectResponse(invokeId, Wrap("<DisconnectResponse/>"));
                return true;
            }

            public bool TransactionRequest(string invokeId, string request)
            {
                Requests.Add(request);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(request);
                XmlElement req = (XmlElement)doc.DocumentElement.SelectSingleNode("*");
                // The key is taken from the first child element: ReadRequest gives R and any other
                // element W, followed by the index attribute, so a read of index 60 looks up R60.
                // A request with no entry in Answers throws KeyNotFoundException from the indexer.
                string key = (req.LocalName == "ReadRequest" ? "R" : "W") + req.GetAttribute("index");
                m_Events.OnTransactionResponse(invokeId, Wrap(Answers[key]));
                return true;
            }
        }

        private class TestComm : IoLinkDeviceComm
        {
            public string ConnectFailure;

            public TestComm()
            {
                Configuration.DirectConnect = true;
            }

            protected override void GetCommunicationHelpers(out CWBaseXMLConverter xmlconverter, out ConnectValidator connectvalidator)
            {
                IOLinkXMLConverter converter = new IOLinkXMLConverter("Tag1");
                // Records why the converter refused a connect; the connect test expects this to be
                // set once the device id differs.
                converter.OnConnectRequestFailed += reason => ConnectFailure = reason;
                xmlconverter = converter;
                // Expects vendor id 00 01 and device id 10 07 05, the same bytes that CIDPAGE
                // carries, so the connect passes until a test changes the page.
                connectvalidator = new IOLinkConnectValidator(DTMModule, 0x00, 0x01, 0x10, 0x07, 0x05);
            }
        }

        private class TestDtm : IoLinkDeviceDTM
        {
            public TestDtm(TestComm comm, BaseBo bo)
            {
                InitializeComponents(comm, bo);
            }
        }

        private readonly FakeChannel m_Channel = new FakeChannel();
        private readonly TestComm m_Comm = new TestComm();
        private readonly IoLinkBaseBo m_Bo = new IoLinkBaseBo(".", false, true);
        private readonly TestDtm m_Dtm;
        private readonly IoLinkBaseCmd m_Word;
        private readonly IoLinkBaseCmd m_Name;

        public IoLinkProtocolTests()
        {
            m_Dtm = new TestDtm(m_Comm, m_Bo);
            m_Bo.AddVariable(1, "VarSwitchPoint", DATATYPES.tt_INTEGER, 7);
            m_Bo.AddVariable(2, "VarDeviceName", DATATYPES.CW_DATATYPE_STRING, "keep");
            // 0x3C and 0x12 are indexes 60 and 18, matching the R60 and R18 answers the tests set;
            // the last argument is the id of the variable each command fills.
            m_Word = new IoLinkCmdInt(m_Bo, 0x3C, 1);
            m_Name = new IoLinkCmdString(m_Bo, 0x12, 2);
            // Every test connects, and the connect reads index 0 to check the identification, so
            // this answer is needed by all of them.
            m_Channel.Answers["R0"] = "<ReadResponse><fdt:CommunicationData byteArray=\"" + CIDPAGE + "\"/></ReadResponse>";
        }

        private void Read(IoLinkBaseCmd cmd)
        {
            // Sends the command's read on the current reference and lets TransactionRequest decode
            // the answer into m_Bo.
            Assert.True(m_Comm.TransactionRequest(cmd.GetReadTransaction(m_Comm.CommunicationReference), m_Bo));
        }

        [Fact]
        public void ConnectChecksDeviceIdentification()
        {
            ((IDtm)m_Dtm).SetCommunication(m_Channel);
            // SetCommunication connects at once: the DTM is online with the reference from the
            // channel's ConnectResponse.
            Assert.Equal(FDT_STATE.FDT_STATE_ONLINE, m_Dtm.CurrentState);
            Assert.Equal("CR1", m_Comm.CommunicationReference);

            ((IDtm)m_Dtm).PrepareToReleaseCommunication();
            Assert.Equal(FDT_STATE.FDT_STATE_OFFLINE, m_Dtm.CurrentState);

            // another device id on the page: the connect fails and the DTM stays offline
            m_Channel.Answers["R0"] = m_Channel.Answers["R0"].Replace("100705", "100706");
            // Connect still returns true when the identification check fails, so the failure shows
            // only in the offline state, the empty reference and ConnectFailure.
            Assert.True(m_Comm.Connect());
            Assert.Equal(FDT_STATE.FDT_STATE_OFFLINE, m_Dtm.CurrentState);
            Assert.Equal("", m_Comm.CommunicationReference);
            Assert.NotNull(m_Comm.ConnectFailure);
        }

        [Fact]
        public void IsduReadsAreDecodedIntoTheVariables()
        {
            // Ten string variables for the identification page command, ids 10 to 19 in the order
            // they are passed.
            for (int id = 10; id <= 19; id++)
                m_Bo.AddVariable(id, "VarId" + id, DATATYPES.CW_DATATYPE_STRING, "");
            IoLinkBaseCmd idpage = new IoLinkCmdIdParameter(m_Bo, 0, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19);
            // A ReadResponse with errorCode 0 is decoded like one that has no errorCode attribute.
            m_Channel.Answers["R60"] = "<ReadResponse errorCode=\"0\"><fdt:CommunicationData byteArray=\"01F4\"/></ReadResponse>";
            m_Channel.Answers["R18"] = "<ReadResponse><fdt:CommunicationData byteArray=\"5543463737\"/></ReadResponse>";
            ((IDtm)m_Dtm).SetCommunication(m_Channel);

            Read(m_Word);
            Read(m_Name);
            Read(idpage);

            // Requests[0] is the connect's index 0 read, so the index 60 read is at 1, on
            // reference CR1 with subindex 0.
            Assert.Contains("<ReadRequest communicationReference=\"CR1\" index=\"60\" subIndex=\"0\"/>", m_Channel.Requests[1]);
            Assert.Equal(500, m_Bo.GetObject(DATASET.CURRENTDS, 1).Int);
            Assert.Equal("UCF77", m_Bo.GetObject(DATASET.CURRENTDS, 2).String);
            // The identification page is decoded from the same index 0 answer the connect checked,
            // into hex-formatted text for the ids.
            Assert.Equal("0x0001", m_Bo.GetObject(DATASET.CURRENTDS, 11).String);
            Assert.Equal("0x100705", m_Bo.GetObject(DATASET.CURRENTDS, 13).String);
            Assert.Equal("1.1", m_Bo.GetObject(DATASET.CURRENTDS, 14).String);
            Assert.Equal("24", m_Bo.GetObject(DATASET.CURRENTDS, 17).String);
            Assert.Equal("16", m_Bo.GetObject(DATASET.CURRENTDS, 18).String);
        }

        [Fact]
        public void SingleFieldWriteUsesTheFieldsSubIndexAndTheOnlineValueFollows()
        {
            for (int id = 20; id <= 27; id++)
                m_Bo.AddVariable(id, "VarBit" + id, DATATYPES.tt_INTEGER, 0);
            // The command is not kept; the test relies on the data set using it to write variables
            // 20 to 27 to index 117 (0x75).
            new IoLinkCmdBitEnumerated1Byte(m_Bo, 0x75, 20, 21, 22, 23, 24, 25, 26, 27);
            m_Bo.ParameterList.Add("VarBit22");
            m_Channel.Answers["W117"] = "<WriteResponse/>";
            ((IDtm)m_Dtm).SetCommunication(m_Channel);

            // Variable 22 is the third field of the command, so only that field is written:
            // subindex 3 with the single byte 01.
            Assert.True(m_Bo.WriteGUIValue(DATASET.CURRENTDS, 22, 1));

            string request = m_Channel.Requests[m_Channel.Requests.Count - 1];
            Assert.Contains("<WriteRequest communicationReference=\"CR1\" index=\"117\" subIndex=\"3\">", request);
            Assert.Contains("<fdt:CommunicationData byteArray=\"01\"/>", request);
            // the device took it: the online data set holds what the device now holds
            Assert.Equal(1, m_Bo.GetObject(DATASET.ONLINEDS, 22).Int);
        }

        [Fact]
        public void ErrorAnswersAreReportedNotTakenAsValues()
        {
            // The handler keeps only the latest text, so both errors must arrive in one message
            // for both asserts to pass.
            string message = null;
            m_Dtm.Events.ErrorMessage += text => message = text;
            // Index 60 is answered with a communication error, and index 18 with a ReadResponse
            // that carries error codes and no data.
            m_Channel.Answers["R60"] = "<fdt:CommunicationError communicationError=\"timeout\"/>";
            m_Channel.Answers["R18"] = "<ReadResponse errorCode=\"128\" additionalCode=\"17\"/>";
            ((IDtm)m_Dtm).SetCommunication(m_Channel);

            // Both reads go in one upload block; the second is still answered and reported after
            // the first fails.
            TransactionBlock upload = new TransactionBlock(TRANSACTION_TYPE.UPLOAD);
            upload.Add(m_Word.GetReadTransaction(m_Comm.CommunicationReference));
            upload.Add(m_Name.GetReadTransaction(m_Comm.CommunicationReference));
            Assert.True(m_Comm.TransactionRequest(upload, m_Bo));

            // Neither variable takes a value from an error answer: both keep their constructor
            // values.
            Assert.Equal(7, m_Bo.GetObject(DATASET.CURRENTDS, 1).Int);
            Assert.Equal("keep", m_Bo.GetObject(DATASET.CURRENTDS, 2).String);
            Assert.Contains("IoLink Index: 60: TIMEOUT", message);
            Assert.Contains("IoLink Index: 18: ErrorCode: 128 AdditionalCode: 17", message);
        }

        [Fact]
        public void OutputProcessDataAndEventRequestsKeepTheirReferenceAndCodes()
        {
            // The converter is used on its own, without a channel, to check three kinds of
            // request.
            IOLinkXMLConverter converter = new IOLinkXMLConverter("Tag1");
            IOLinkWriteOutputProcessDataInfo write = new IOLinkWriteOutputProcessDataInfo("CR1", true, new byte[] { 1 });
            foreach (BaseTransactionInfo request in new BaseTransactionInfo[] { write, IOLinkSubscribeRequestInfo.MakeTransaction("CR1"), IOLinkUnsubscribeRequestInfo.MakeTransaction("CR1") })
            {
                Assert.True(converter.ConvertTransactionRequest(request));
                // Each converted request must carry CR1 in its XML.
                Assert.Equal("CR1", converter.GetCommRefInTransaction(request.FieldbusFrameRequest));
            }

            // the device refuses the output data: its codes reach the write
            write.FieldbusFrameResponse = FakeChannel.Wrap("<WriteOutputProcessDataResponse errorCode=\"128\" additionalCode=\"51\"/>");
            // The response is set by hand and converted like a channel answer; its error and
            // additional codes land on the write object.
            Assert.True(converter.ConvertIFdtCommunicationEvent_OnTransactionResponse(write));
            Assert.Equal(128, write.IoLinkErrorCode);
            Assert.Equal(51, write.IoLinkAdditionalCode);
        }
    }
}
