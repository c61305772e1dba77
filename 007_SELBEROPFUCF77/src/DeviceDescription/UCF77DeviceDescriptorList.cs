/*
 * Plugs the UCF77 descriptor type into the IoLink descriptor list. The base class receives the
 * directories and the active-only filter, and the override makes every descriptor it asks for a
 * UCF77DeviceDescriptor.
 */
using System.Xml;
using System.Runtime.InteropServices;
using SELBERO.DTM.DeviceDescription;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;

namespace SELBERO.PF.UCF77.DeviceDescription
{
    [ComVisible (false)]
    internal class UCF77DeviceDescriptorList : IoLinkDeviceDescriptorList
    {
        public UCF77DeviceDescriptorList (string devicelistdir, string alternatepath, bool onlyactive = true)
            : base (devicelistdir, alternatepath, onlyactive)
        {
        }
        protected override DeviceDescriptor NewDeviceDescriptor (XmlElement element, string devicelistdir, string id)
        {
            return new UCF77DeviceDescriptor (element, devicelistdir, id);
        }
    }
}
