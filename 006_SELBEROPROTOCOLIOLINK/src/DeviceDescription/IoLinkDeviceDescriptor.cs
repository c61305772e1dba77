/*
 * Extends a device description with five optional IO-Link identification bytes: two vendor ID
 * parts and three device ID parts. They are read from attributes of the device XML element and
 * written back by SaveAttributes.
 */
using System.Xml;
using System.Runtime.InteropServices;

using SELBERO.DTM.General;

namespace SELBERO.PROTOCOL.IOLINK.DeviceDescription
{
    [ComVisible(false)]
    public class IoLinkDeviceDescriptor : SELBERO.DTM.DeviceDescription.DeviceDescriptor 
    {
        /// <summary>
        /// Each of these stays 0 when its attribute is absent.
        /// </summary>
        private byte m_IoLinkVendorId1 = 0;
        private byte m_IoLinkVendorId2 = 0;
        private byte m_IoLinkDeviceId1 = 0;
        private byte m_IoLinkDeviceId2 = 0;
        private byte m_IoLinkDeviceId3 = 0;
        
        private const string CIOLINKVENDORID1 = "IOLinkVendorId1";
        private const string CIOLINKVENDORID2 = "IOLinkVendorId2";
        private const string CIOLINKDEVICEID1 = "IOLinkDeviceId1";
        private const string CIOLINKDEVICEID2 = "IOLinkDeviceId2";
        private const string CIOLINKDEVICEID3 = "IOLinkDeviceId3";

        public IoLinkDeviceDescriptor(XmlElement deviceelement, string datapath, string id)
            : base(deviceelement, datapath, id)
        {
            if (deviceelement.HasAttribute(CIOLINKVENDORID1))
            {
                m_IoLinkVendorId1 = ToolFunctions.ToByte(deviceelement.GetAttribute(CIOLINKVENDORID1));
            }

            if (deviceelement.HasAttribute(CIOLINKVENDORID2))
            {
                m_IoLinkVendorId2 = ToolFunctions.ToByte(deviceelement.GetAttribute(CIOLINKVENDORID2));
            }

            if (deviceelement.HasAttribute(CIOLINKDEVICEID1))
            {
                m_IoLinkDeviceId1 = ToolFunctions.ToByte(deviceelement.GetAttribute(CIOLINKDEVICEID1));
            }

            if (deviceelement.HasAttribute(CIOLINKDEVICEID2))
            {
                m_IoLinkDeviceId2 = ToolFunctions.ToByte(deviceelement.GetAttribute(CIOLINKDEVICEID2));
            }

            if (deviceelement.HasAttribute(CIOLINKDEVICEID3))
            {
                m_IoLinkDeviceId3 = ToolFunctions.ToByte(deviceelement.GetAttribute(CIOLINKDEVICEID3));
            }
        }

        /// <summary>
        /// Returns true without further work and without calling the base implementation.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            return true;
        }

        public byte IoLinkVendorId1
        {
            get {
                return m_IoLinkVendorId1;
            }
        }

        public byte IoLinkVendorId2
        {
            get {
                return m_IoLinkVendorId2;
            }
        }

        public byte IoLinkDeviceId1
        {
            get {
                return m_IoLinkDeviceId1;
            }
        }

        public byte IoLinkDeviceId2
        {
            get {
                return m_IoLinkDeviceId2;
            }
        }

        public byte IoLinkDeviceId3
        {
            get {
                return m_IoLinkDeviceId3;
            }
        }

        /// <summary>
        /// A value of 0 is not written, which matches the load side, where a missing attribute
        /// reads back as 0.
        /// </summary>
        protected override void SaveAttributes(XmlTextWriter wrt)
        {
            base.SaveAttributes(wrt);

            if (m_IoLinkVendorId1 > 0)
            {
                wrt.WriteAttributeString(CIOLINKVENDORID1, m_IoLinkVendorId1.ToString());
            }

            if (m_IoLinkVendorId2 > 0)
            {
                wrt.WriteAttributeString(CIOLINKVENDORID2, m_IoLinkVendorId2.ToString());
            }

            if (m_IoLinkDeviceId1 > 0)
            {
                wrt.WriteAttributeString(CIOLINKDEVICEID1, m_IoLinkDeviceId1.ToString());
            }

            if (m_IoLinkDeviceId2 > 0)
            {
                wrt.WriteAttributeString(CIOLINKDEVICEID2, m_IoLinkDeviceId2.ToString());
            }

            if (m_IoLinkDeviceId3 > 0)
            {
                wrt.WriteAttributeString(CIOLINKDEVICEID3, m_IoLinkDeviceId3.ToString());
            }
        }
    }
}
