/*
 * Drives the UCF77 DTM through the calls a frame makes. Some tests use a bare DtmMain prepared by
 * InitNew; others use a FrameHost that starts it against a SimulatedSensor and takes it online.
 * Answers come back as FDT XML strings, which Load parses. The XPath queries match by local-name()
 * so the x-schema namespaces make no difference, and ItemInfo, ItemValue and ItemError pick out
 * one item by its id attribute. Online answers and writes arrive on other threads, so those tests
 * poll with WaitFor and end with frame.Release(). RecordingChannel sits between the DTM and an
 * IoLinkChannel and records the order of the DTM's requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using SELBERO.PF.UCF77.Dtm;
using Stubs.Device;
using Stubs.Frame;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The DTM's services to the frame, called as the frame stand-in calls them: information,
    /// identification, parameters, documentation, single data access, persistence, online
    /// transfer, device events and release.
    /// </summary>
    public class FrameServiceTests
    {
        /// <summary>
        /// Device name given to InitNew and to the identification request; GetParameters reports it
        /// as the VersionInformation name, and Load restores it as DtmDeviceName.
        /// </summary>
        private const string CDEVICE = "UCF77-800-SS";

        [Fact]
        public void InformationListsTheDeviceTypesWithIdsIconAndDescription()
        {
            // GetInformation gets an empty string; the whole answer is one XML document, and only
            // its first DtmDeviceType element is checked.
            XmlDocument info = Load(new DtmMain().GetInformation(""));
            XmlElement type = (XmlElement)info.SelectSingleNode("//*[local-name()='DtmDeviceType']");
            XmlElement version = (XmlElement)type.SelectSingleNode("*[local-name()='VersionInformation']");

            Assert.Equal("1", type.GetAttribute("manufacturerId"));
            Assert.Equal("1050373", type.GetAttribute("deviceTypeId"));
            // The icon attribute must hold a path to a file that exists on disk, not just a name.
            Assert.True(File.Exists(type.GetAttribute("icon")));
            Assert.Equal("Northwind Sensors", version.GetAttribute("vendor"));
            Assert.StartsWith("Ultrasonic distance sensor, 60..800 mm", version.GetAttribute("description"));
            // Both checks accept the attribute anywhere below the device type element; the GUID
            // and the language id are compared as plain text.
            Assert.NotNull(type.SelectSingleNode(".//*[@busCategory='2C4CD8B8-D509-4ECB-94A7-019F12569C8B']"));
            Assert.NotNull(type.SelectSingleNode(".//*[@languageId='1033']"));
        }

        [Fact]
        public void IdentificationAnswersAKnownDeviceTypeOnly()
        {
            DtmMain dtm = new DtmMain();
            // The request carries only the VersionInformation name, so CDEVICE is matched and
            // UCF99 is not.
            XmlDocument known = Load(dtm.GetDeviceIdentificationInformation(IdentRequest(CDEVICE), ""));
            XmlDocument unknown = Load(dtm.GetDeviceIdentificationInformation(IdentRequest("UCF99"), ""));

            Assert.Equal("1050373", known.SelectSingleNode("//@*[local-name()='deviceTypeId']").Value);
            Assert.Equal("1", known.SelectSingleNode("//@*[local-name()='manufacturerId']").Value);
            // An unknown type must still get a well-formed document, just with no
            // DeviceIdentification element; Load would throw on an empty or broken answer.
            Assert.Empty(unknown.SelectNodes("//*[local-name()='DeviceIdentification']"));
        }

        [Fact]
        public void SetParametersChangesTheTag()
        {
            DtmMain dtm = new DtmMain();
            Assert.True(dtm.InitNew(CDEVICE));

            // The tag sits in the fdt namespace as fdt:tag; it is read back by local name, so the
            // prefix the answer uses does not matter.
            Assert.True(dtm.SetParameters("", "<FDT xmlns=\"x-schema:DTMParameterSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">" +
                "<DtmDevice fdt:tag=\"Tank 7\"/></FDT>"));

            XmlDocument parameters = Load(dtm.GetParameters(""));
            Assert.Equal("Tank 7", parameters.SelectSingleNode("//*[local-name()='DtmDevice']/@*[local-name()='tag']").Value);
            Assert.Equal(CDEVICE, parameters.SelectSingleNode("//*[local-name()='VersionInformation']/@name").Value);
            // The tag must also reach the business object's VarTag variable, not only the
            // parameter document.
            Assert.Equal("Tank 7", dtm.BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarTag).String);
        }

        [Fact]
        public void DocumentationOfTheConfigurationHasLabelsValuesAndUnits()
        {
            DtmMain dtm = new DtmMain();
            Assert.True(dtm.InitNew(CDEVICE));

            // FrameHost.FunctionCall builds the function call for the given id; the answer for 100
            // must hold the configuration variables, and one is picked by its name attribute.
            XmlDocument doc = Load(dtm.GetDocumentation(FrameHost.FunctionCall(100)));
            XmlElement point = (XmlElement)doc.SelectSingleNode("//*[local-name()='Variable'][@name='VarSwitchPoint11']");

            // After InitNew the first switch point holds 400 with unit mm, and its label is the
            // business object's language string for the variable name.
            Assert.Equal("400", point.GetAttribute("value"));
            Assert.Equal("mm", point.GetAttribute("unit"));
            Assert.Equal(dtm.BOModule.GetLangString("VarSwitchPoint11", null), point.GetAttribute("label"));
            // For function id 300, GetDocumentation must answer an empty string rather than a
            // document.
            Assert.Equal("", dtm.GetDocumentation(FrameHost.FunctionCall(300)));
        }

        [Fact]
        public void SingleDataAccessReadsAndWritesItemsAndRefusesReadOnlyAndUnknownOnes()
        {
            DtmMain dtm = new DtmMain();
            Assert.True(dtm.InitNew(CDEVICE));
            int point = (int)VAR.VarSwitchPoint11;
            int serial = (int)VAR.VarDeviceSerial;

            // GetItemList marks write access per item with fdt:writeAccess, read here by its
            // qualified name: the serial is read-only and the switch point is writable.
            XmlDocument items = Load(dtm.GetItemList());
            Assert.Equal("0", ItemInfo(items, serial).GetAttribute("fdt:writeAccess"));
            Assert.Equal("1", ItemInfo(items, point).GetAttribute("fdt:writeAccess"));

            // One write list with three items: 450 for the switch point, X for the read-only
            // serial and 1 for an id that does not exist. Only the first may be taken, and each
            // refused item gets its own error in the answer.
            XmlDocument written = Load(dtm.Write(WriteList(point, "450", serial, "X", 99999, "1")));
            Assert.Equal(450, dtm.BOModule.GetObject(DATASET.DEVICE, point).Int);
            Assert.Equal("No write access", ItemError(written, serial));
            // On write an unknown id is reported as invalidValue, while the read below reports it
            // as Unknown item.
            Assert.Equal("invalidValue", ItemError(written, 99999));

            // a read request is answered through the events: one item per id, an unknown id as error item
            string answer = null;
            // Offline, answer is loaded right after ReadRequest without waiting, so the response
            // event must be raised before ReadRequest returns.
            dtm.Events.ReadResponse += (invokeId, list) => answer = list;
            ((IDtmSingleDeviceDataAccess)dtm).ReadRequest("R1", "<FDT><DtmItemSelectionList><DtmItemSelection id=\"" + point +
                "\"/><DtmItemSelection id=\"" + serial + "\"/><DtmItemSelection id=\"99999\"/></DtmItemSelectionList></FDT>");
            XmlDocument read = Load(answer);
            Assert.Equal(3, read.SelectNodes("//*[local-name()='DtmItem']").Count);
            // //@number picks the first number attribute in the document; the test expects it to
            // be the switch point's 450 written above.
            Assert.Equal("good", read.SelectSingleNode("//*[local-name()='Quality']/@qualityBits").Value);
            Assert.Equal("450", read.SelectSingleNode("//@number").Value);
            Assert.Equal("Unknown item", ItemError(read, 99999));
        }

        [Fact]
        public void SingleDataWriteWhileOnlineReachesTheSensor()
        {
            // Start(null, null) runs the frame's sequence with its defaults; the test then works
            // through frame.Dtm and checks frame.Sensor directly.
            FrameHost frame = new FrameHost(null);
            Assert.True(frame.Start(null, null));

            // The write's answer is not checked; success is judged only by the value the sensor
            // ends up holding.
            frame.Dtm.Write(WriteList((int)VAR.VarSwitchPoint11, "450"));

            // the write may wait behind a process data read
            Assert.True(WaitFor(() => SwitchPoint1(frame.Sensor) == 450));
            frame.Release();
        }

        [Fact]
        public void ReadRequestWhileOnlineAnswersTheSensorsValues()
        {
            FrameHost frame = new FrameHost(null);
            Assert.True(frame.Start(null, null));
            // The online state can be reached after Start returns, so it is polled before the read
            // request is sent.
            Assert.True(WaitFor(() => frame.IsOnline));
            int point = (int)VAR.VarSwitchPoint11;
            int serial = (int)VAR.VarDeviceSerial;
            int distance = (int)VAR.VarDistance;
            byte[] sensorserial;
            // Raw serial bytes straight from the sensor, compared below with the serial item as
            // UTF-8 text.
            frame.Sensor.Read(0x15, 0, out sensorserial);

            // a teach on the device: only the sensor holds the new switch point
            Assert.Equal(0, frame.Sensor.Write(SimulatedSensor.CINDEX_SWITCHPOINTS1, 1, new byte[] { 350 >> 8, 350 & 0xFF }));
            string answer = null;
            frame.Dtm.Events.ReadResponse += (invokeId, list) => answer = list;
            ((IDtmSingleDeviceDataAccess)frame.Dtm).ReadRequest("R2", "<FDT><DtmItemSelectionList><DtmItemSelection id=\"" + point +
                "\"/><DtmItemSelection id=\"" + serial + "\"/><DtmItemSelection id=\"" + distance + "\"/></DtmItemSelectionList></FDT>");
            // Online the answer arrives on another thread, so the test waits up to 5 s for the
            // handler to set it.
            Assert.True(WaitFor(() => answer != null));
            XmlDocument read = Load(answer);
            Assert.Equal(3, read.SelectNodes("//*[local-name()='DtmItem']").Count);
            Assert.Equal("350", ItemValue(read, point));
            Assert.Equal(Encoding.UTF8.GetString(sensorserial), ItemValue(read, serial));
            // The distance is a live process value, so it is only checked to be non-zero, not
            // against a fixed number.
            Assert.NotEqual("0", ItemValue(read, distance));
            // the process value is read where it is stored
            Assert.Equal(ItemValue(read, distance), ItemValue(Load(frame.Dtm.Read(answer)), distance));
            frame.Release();
        }

        [Fact]
        public void SingleDataWriteRefusesAChoiceTheVariableHasNotAndATextLongerThanItsCommand()
        {
            DtmMain dtm = new DtmMain();
            Assert.True(dtm.InitNew(CDEVICE));
            int mode = (int)VAR.VarOutputMode1;
            int tag = (int)VAR.VarUserTag;
            int before = dtm.BOModule.GetObject(DATASET.DEVICE, mode).Int;

            // 7 is not among the output mode's choices, and 33 characters are more than the tag's
            // command holds; each item is refused on its own with invalidValue.
            XmlDocument written = Load(dtm.Write("<FDT><DtmItemList><DtmItem id=\"" + mode + "\"><NumberData number=\"7\"/></DtmItem>" +
                "<DtmItem id=\"" + tag + "\"><StringData string=\"" + new string('T', 33) + "\"/></DtmItem></DtmItemList></FDT>"));
            Assert.Equal("invalidValue", ItemError(written, mode));
            Assert.Equal("invalidValue", ItemError(written, tag));
            // A refused write leaves the stored value as it was; for the tag, only the length is
            // checked to differ from 33.
            Assert.Equal(before, dtm.BOModule.GetObject(DATASET.DEVICE, mode).Int);
            Assert.NotEqual(33, dtm.BOModule.GetObject(DATASET.DEVICE, tag).String.Length);
        }

        [Fact]
        public void SaveAndLoadGiveBackTheValuesAndTheTag()
        {
            DtmMain dtm = new DtmMain();
            Assert.True(dtm.InitNew(CDEVICE));
            dtm.BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarTag).Value = "Tank 7";
            dtm.BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Value = 450;
            dtm.BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchingHysteresis1).Value = 12;

            DtmMain loaded = new DtmMain();
            // Save's string goes into a new DtmMain that never ran InitNew, so Load alone must
            // restore the device name, the tag and both numbers.
            Assert.True(loaded.Load(dtm.Save()));

            Assert.Equal(CDEVICE, loaded.DtmDeviceName);
            Assert.Equal("Tank 7", loaded.BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarTag).String);
            Assert.Equal(450, loaded.BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Int);
            Assert.Equal(12, loaded.BOModule.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchingHysteresis1).Int);
        }

        [Fact]
        public void DownloadWritesTheSensorAndListsTheWritesItRejects()
        {
            FrameHost frame = new FrameHost(null);
            Assert.True(frame.Start(null, null));
            // The values to download are set on the business object beforehand; Download takes
            // them from there to the sensor.
            DtmBo bo = (DtmBo)frame.Dtm.BOModule;
            bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchPoint11).Value = 450;
            // more than the sensor's span (740 mm): the sensor refuses the switch configuration
            bo.GetObject(DATASET.DEVICE, (int)VAR.VarSwitchingHysteresis1).Value = 1000;

            // The test does not rely on Download being finished when it returns; it waits up to 5
            // s for a frame message starting with "Download ".
            Assert.True(frame.Download());
            Assert.True(WaitFor(() => Array.Exists(frame.Messages.ToArray(), m => m != null && m.StartsWith("Download "))));

            // The switch point write lands even though another write in the same download fails.
            // The rejected write comes back as an Error message naming the IO-Link index and the
            // sensor's error and additional codes.
            Assert.Equal(450, SwitchPoint1(frame.Sensor));
            string error = frame.Messages.Find(m => m.StartsWith("Error: "));
            Assert.Contains("IoLink Index: " + SimulatedSensor.CINDEX_SWITCHCONFIGURATION1, error);
            Assert.Contains("ErrorCode: 128 AdditionalCode: 48", error);
            frame.Release();
        }

        [Fact]
        public void AnEventOfTheSensorReachesTheEventListAndTheFrame()
        {
            FrameHost frame = new FrameHost(null);
            Assert.True(frame.Start(null, null));
            // The diagnosis list variable is fetched once, before the reset, and its String is
            // read again later.
            CWGenericBase.CWGenericDataType eventlist = frame.Dtm.BOModule.GetObject(DATASET.DEVICE, (int)VAR.displayListDiagnosisList);

            // a factory reset makes the sensor report a data storage upload request
            frame.Sensor.Write(SimulatedSensor.CINDEX_SYSTEMCOMMAND, 0, new byte[] { SimulatedSensor.CCMD_RESTOREFACTORYSETTINGS });
            // WaitFor's result is ignored; on a timeout the Contains asserts below fail instead.
            WaitFor(() => eventlist.String.Contains("0xFF91"));

            // Each event is one line of four |-separated fields ending in a newline.
            Assert.Contains("message|singleshot|application|0xFF91\n", eventlist.String);
            // The same event must also reach the frame as an error message.
            Assert.Contains(frame.Messages.ToArray(), m => m.StartsWith("Error: ") && m.Contains("0xFF91"));
            frame.Release();
        }

        [Fact]
        public void ReleaseUnsubscribesThenDisconnectsThenTellsTheFrame()
        {
            // No FrameHost here: the test plays the frame itself with FrameEvents and wraps the
            // channel to see every request the DTM makes.
            FrameEvents frame = new FrameEvents();
            DtmMain dtm = new DtmMain();
            RecordingChannel channel = new RecordingChannel(new IoLinkChannel(new SimulatedSensor(0x00, 0x01, 0x10, 0x07, 0x05, CDEVICE, 60, 800)));
            ((IDtm)dtm).Environment(FrameHost.CSYSTEMTAG, frame);
            Assert.True(((IDtm)dtm).InitNew(CDEVICE));
            Assert.True(((IDtm)dtm).SetCommunication(channel));

            // PrepareToReleaseCommunication returns first, and the frame may only be told through
            // OnPreparedToReleaseCommunication, so ReleaseCommunication waits up to 5 s for that
            // signal.
            Assert.True(((IDtm)dtm).PrepareToReleaseCommunication());
            Assert.True(frame.Prepared.WaitOne(5000));
            Assert.True(((IDtm)dtm).ReleaseCommunication());
            Assert.True(((IDtm)dtm).PrepareToRelease());

            List<string> requests = channel.Requests;
            int subscribe = requests.IndexOf("SubscribeRequest");
            int unsubscribe = requests.IndexOf("UnsubscribeRequest");
            // IndexOf gives -1 for a missing request, so the chain fails unless all three occur in
            // the order subscribe, unsubscribe, disconnect; the joined list is the failure
            // message.
            Assert.True(subscribe >= 0 && subscribe < unsubscribe && unsubscribe < requests.IndexOf("DisconnectRequest"), string.Join(" ", requests));
            Assert.False(channel.Inner.IsConnected);
            Assert.Equal(FDT_STATE.FDT_STATE_OFFLINE, dtm.CurrentState);
            Assert.Empty(frame.Errors);
        }

        #region helpers
        /// <summary>
        /// The frame's side: errors, and the end of the DTM's use of the channel.
        /// </summary>
        private class FrameEvents : IDtmEvents
        {
            /// <summary>
            /// Every error message the DTM reports to the frame; the release test expects none.
            /// </summary>
            public readonly List<string> Errors = new List<string>();
            /// <summary>
            /// Set by OnPreparedToReleaseCommunication; the release test waits on it before calling
            /// ReleaseCommunication.
            /// </summary>
            public readonly ManualResetEvent Prepared = new ManualResetEvent(false);

            public void OnErrorMessage(string systemTag, string errorMessage) { Errors.Add(errorMessage); }
            public void OnProgress(string systemTag, string title, short percent, bool show) { }
            public void OnInvokedFunctionFinished(string invokeId, bool success) { }
            public void OnUploadFinished(string systemTag, bool success) { }
            public void OnDownloadFinished(string systemTag, bool success) { }
            public void OnPreparedToReleaseCommunication(string systemTag) { Prepared.Set(); }
        }

        /// <summary>
        /// Passes every request to the channel and notes the request's element name.
        /// </summary>
        private class RecordingChannel : IFdtCommunication
        {
            /// <summary>
            /// The wrapped channel, kept public so the test can check IsConnected after release.
            /// </summary>
            public readonly IoLinkChannel Inner;
            private readonly List<string> m_Requests = new List<string>();

            public RecordingChannel(IoLinkChannel inner) { Inner = inner; }

            public List<string> Requests
            {
                // Returns a copy taken under the lock, so the test can go through it while DTM
                // threads may still be adding.
                get { lock (m_Requests) return new List<string>(m_Requests); }
            }

            private void Note(string request)
            {
                lock (m_Requests) m_Requests.Add(request);
            }

            public bool ConnectRequest(IFdtCommunicationEvents callback, string invokeId, string protocolId, string request)
            {
                Note("ConnectRequest");
                return Inner.ConnectRequest(callback, invokeId, protocolId, request);
            }

            public bool DisconnectRequest(string invokeId, string request)
            {
                Note("DisconnectRequest");
                return Inner.DisconnectRequest(invokeId, request);
            }

            public bool TransactionRequest(string invokeId, string request)
            {
                // Records the local name of the first child of the request's root, e.g.
                // SubscribeRequest, using the outer class's Load. The request is noted before it
                // is forwarded, so one the channel refuses is still listed.
                Note(Load(request).DocumentElement.FirstChild.LocalName);
                return Inner.TransactionRequest(invokeId, request);
            }
        }

        /// <summary>
        /// Waits up to 5 s for the condition.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            // At most 50 tries 100 ms apart, about 5 s; the condition is checked once more after
            // the loop, so it counts if it turned true during the last sleep.
            for (int i = 0; i < 50 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        private static int SwitchPoint1(SimulatedSensor sensor)
        {
            byte[] point;
            sensor.Read(SimulatedSensor.CINDEX_SWITCHPOINTS1, 1, out point);
            // Two bytes read big-endian: 0x01 and 0xC2 give 256 + 194 = 450.
            return (point[0] << 8) | point[1];
        }

        private static XmlDocument Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        private static string IdentRequest(string name)
        {
            // Only the VersionInformation name varies; it is inserted as it is, without escaping.
            return "<FDT xmlns=\"x-schema:FDTGlobalDeviceIdentificationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">" +
                "<fdt:DtmDeviceType><fdt:VersionInformation name=\"" + name + "\"/></fdt:DtmDeviceType></FDT>";
        }

        /// <summary>
        /// An item list of (id, number) pairs.
        /// </summary>
        private static string WriteList(params object[] items)
        {
            // Takes items in (id, value) pairs, and an odd count throws at items[i + 1];
            // WriteList(7, 450) gives one DtmItem with id 7 holding NumberData number 450, wrapped
            // in FDT and DtmItemList.
            string list = "";
            for (int i = 0; i < items.Length; i += 2)
                list += "<DtmItem id=\"" + items[i] + "\"><NumberData number=\"" + items[i + 1] + "\"/></DtmItem>";
            return "<FDT><DtmItemList>" + list + "</DtmItemList></FDT>";
        }

        private static XmlElement ItemInfo(XmlDocument items, int id)
        {
            // Finds the DtmItemInfo with the given id in any namespace; if there is none it
            // returns null, and the caller's GetAttribute throws.
            return (XmlElement)items.SelectSingleNode("//*[local-name()='DtmItemInfo'][@*[local-name()='id']='" + id + "']");
        }

        private static string ItemValue(XmlDocument answer, int id)
        {
            // Takes the first element below the item that has a number or a string attribute;
            // number is preferred when both exist.
            XmlElement item = (XmlElement)answer.SelectSingleNode("//*[local-name()='DtmItem'][@*[local-name()='id']='" + id + "']//*[@number or @string]");
            return item.HasAttribute("number") ? item.GetAttribute("number") : item.GetAttribute("string");
        }

        private static string ItemError(XmlDocument answer, int id)
        {
            XmlElement description = (XmlElement)answer.SelectSingleNode("//*[local-name()='DtmItem'][@*[local-name()='id']='" + id + "']//*[local-name()='ItemErrorDescription']");
            // Reads the descriptor in the fdt namespace first and falls back to a plain
            // itemErrorDescription attribute, so both forms of error item compare the same way.
            string descriptor = description.GetAttribute("descriptor", "x-schema:FDTDataTypesSchema.xml");
            return (descriptor != "") ? descriptor : description.GetAttribute("itemErrorDescription");
        }
        #endregion
    }
}
