/*
 * Device descriptor list whose factory override makes every entry an IoLinkDeviceDescriptor, so
 * each descriptor it creates also reads the IO-Link identification attributes.
 */
using System.Xml;
using System.Runtime.InteropServices;

namespace SELBERO.PROTOCOL.IOLINK.DeviceDescription
{
    [ComVisible(false)]
    public class IoLinkDeviceDescriptorList:SELBERO.DTM.DeviceDescription.DeviceDescriptorList
    {
        public IoLinkDeviceDescriptorList(string devicelistdir, string alternatepath, bool onlyactive = true)
            : base(devicelistdir, alternatepath, onlyactive)
        { 
        }

        protected override SELBERO.DTM.DeviceDescription.DeviceDescriptor NewDeviceDescriptor(XmlElement element, string devicelistdir, string id)
        {
            return new IoLinkDeviceDescriptor(element, devicelistdir, id);
        }

    }
}
