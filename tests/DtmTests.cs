/*
 * Builds the DTM directly, without the frame or a sensor. It checks the device types the DTM
 * lists, the defaults InitNew loads for a type, and how a process data response becomes online
 * values. Receive hands a response to the business object the way a read transaction would deliver
 * it.
 */
using System.Collections.Generic;
using System.Xml;
using CWBaseDefinitions;
using CWIoLinkCommunication;
using SELBERO.PF.UCF77.Dtm;
using Xunit;

namespace UCF77.Tests
{
    /// <summary>
    /// The UCF77 DTM with the data it ships (DeviceList.xml, Labels.xml beside its assembly):
    /// its device types, a device type's values and the process data.
    /// </summary>
    public class DtmTests
    {
        [Fact]
        public void DeviceTypesAreListedAndInitNewTakesTheirValues()
        {
            DtmMain dtm = new DtmMain();

            XmlDocument info = new XmlDocument();
            info.LoadXml(dtm.GetInformation(""));
            List<string> names = new List<string>();
            // local-name() matches the elements whatever XML namespace GetInformation puts them
            // in. The list keeps document order, which the assertion below checks.
            foreach (XmlAttribute name in info.SelectNodes("//*[local-name()='DtmDeviceType']/*[local-name()='VersionInformation']/@name"))
                names.Add(name.Value);
            Assert.Equal(new[] { "UCF77-800-SS", "UCF77-1600-AS" }, names);

            // InitNew takes the device type's name and fills the device data set from it, as the
            // values read next show.
            Assert.True(dtm.InitNew("UCF77-1600-AS"));
            DtmBo bo = (DtmBo)dtm.BOModule;
            Assert.Equal("Analog", bo.GetObject(DATASET.DEVICE, (int)VAR.VarOutputKind1).String);
            Assert.Equal("Switch", bo.GetObject(DATASET.DEVICE, (int)VAR.VarOutputKind2).String);
            Assert.Equal(100, bo.GetObject(DATASET.DEVICE, (int)VAR.VarRangeMin).Int);
            Assert.Equal(1600, bo.GetObject(DATASET.DEVICE, (int)VAR.VarRangeMax).Int);
        }

        [Fact]
        public void ProcessDataGivesDistanceOutputsAndNoEcho()
        {
            DtmMain dtm = new DtmMain();
            Assert.True(dtm.InitNew("UCF77-800-SS"));
            DtmBo bo = (DtmBo)dtm.BOModule;

            // 0x0C85: distance 0x321 = 801 mm in bits 15..2, output 1 on, output 2 off
            Receive(bo, 0x0C, 0x85);
            // Traced from the comment above: 0x0C85 >> 2 = 0x321 = 801, and bits 1..0 are 01, so
            // output 1 is on.
            Assert.Equal(801, bo.GetObject(DATASET.ONLINEDS, (int)VAR.VarDistance).Int);
            Assert.Equal("801 mm", bo.GetObject(DATASET.ONLINEDS, (int)VAR.VarDistanceText).String);
            Assert.Equal(1, bo.GetObject(DATASET.ONLINEDS, (int)VAR.VarOutput1).Int);
            // The trend data is a string separated by |, and this response's values end up at its
            // end.
            Assert.EndsWith("|1|0|801|0", bo.GetObject(DATASET.ONLINEDS, (int)VAR.VarTrendData).Value as string);

            // no echo: distance 0, and with no-echo mode 0 the text "No Echo"
            Receive(bo, 0xFF, 0xFC);
            // 0xFFFC sets every bit of the distance field and clears both output bits; the DTM
            // reports distance 0 for it.
            Assert.Equal(0, bo.GetObject(DATASET.ONLINEDS, (int)VAR.VarDistance).Int);
            Assert.Equal("No Echo", bo.GetObject(DATASET.ONLINEDS, (int)VAR.VarDistanceText).String);
        }

        private static void Receive(DtmBo bo, byte high, byte low)
        {
            // Builds an input read transaction named CR1, gives it the two bytes as its response
            // and passes it to OnTransactionResponse.
            IOLinkReadProcessDataInfo pd = IOLinkReadProcessDataInfo.MakeReadTransaction("CR1", enumIOLinkDirection.input);
            pd.SetDataresponse(new byte[] { high, low }, 0, 0);
            bo.OnTransactionResponse(pd);
        }
    }
}
