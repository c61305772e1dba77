/*
 * Builds the UCF77 description of one device from an XML element. The base IoLink descriptor reads
 * the shared parts first. The constructor then reads optional attributes: the echo trend value,
 * the two auto offsets, the button lock, resolution, range, and the kind of each of the two
 * outputs. A missing attribute leaves its field at the initializer value or the type default.
 * Values do not change after construction and are exposed through readonly fields and get-only
 * properties.
 */
using System.Xml;
using System.Runtime.InteropServices;
using SELBERO.DTM.General;
using SELBERO.PROTOCOL.IOLINK.DeviceDescription;


namespace SELBERO.PF.UCF77.DeviceDescription
{
    [ComVisible (false)]
    public class UCF77DeviceDescriptor : IoLinkDeviceDescriptor
    {
        #region private memberss
        /// <summary>
        /// The default of 10 stays in effect unless the element carries a ResFactor attribute.
        /// </summary>
        private int m_ResolutionFactor = 10;
        private int m_RangeMax = 0;
        private int m_RangeMin = 0;
        private enumOutputKind m_OutputType1;
        private enumOutputKind m_OutputType2;
        #endregion

        /// <summary>
        /// This field has no initializer, so it is 0 when the element has no NoEchoTrendValue
        /// attribute.
        /// </summary>
        public readonly int NoEchoTrendValue;

        public readonly int AutoAmplitudeOffset = 2;
        public readonly int AutoDistanceOffset = 2;
        public readonly bool ProgrammingButtonsLocked = true;

        public readonly string Description = "";
        public UCF77DeviceDescriptor (XmlElement deviceelement, string datapath, string id)
            : base (deviceelement, datapath, id)
        {
            if (deviceelement.HasAttribute ("NoEchoTrendValue"))
            {
                NoEchoTrendValue = ToolFunctions.ToInt (deviceelement.GetAttribute ("NoEchoTrendValue"));
            }
            if (deviceelement.HasAttribute ("ProgrammingButtonsLocked"))
            {
                // Any value other than yes, in any letter case, unlocks the buttons; without the
                // attribute they stay locked.
                ProgrammingButtonsLocked = deviceelement.GetAttribute ("ProgrammingButtonsLocked").ToUpper () == "YES";
            }
            if (deviceelement.HasAttribute ("AutoAmplitudeOffset"))
            {
                AutoAmplitudeOffset = ToolFunctions.ToInt (deviceelement.GetAttribute ("AutoAmplitudeOffset"));
            }
            // The attribute name is matched exactly as AutoDistanceeOffset; any other spelling
            // leaves the default of 2.
            if (deviceelement.HasAttribute ("AutoDistanceeOffset"))
            {
                AutoDistanceOffset = ToolFunctions.ToInt (deviceelement.GetAttribute ("AutoDistanceeOffset"));
            }
            if (deviceelement.HasAttribute ("ResFactor"))
            {
                m_ResolutionFactor = ToolFunctions.ToInt (deviceelement.GetAttribute ("ResFactor"));
            }
            if (deviceelement.HasAttribute ("RangeMin"))
            {
                m_RangeMin = ToolFunctions.ToInt (deviceelement.GetAttribute ("RangeMin"));
            }
            if (deviceelement.HasAttribute ("RangeMax"))
            {
                m_RangeMax = ToolFunctions.ToInt (deviceelement.GetAttribute ("RangeMax"));
            }
            if (deviceelement.HasAttribute ("OutputType1"))
            {
                // Only ANALOG and SWITCH, in any letter case, are recognized; any other text
                // leaves m_OutputType1 at its default value.
                switch (deviceelement.GetAttribute ("OutputType1").ToUpper ())
                {
                    case "ANALOG":
                        m_OutputType1 = enumOutputKind.Analog;
                        break;

                    case "SWITCH":
                        m_OutputType1 = enumOutputKind.Switch;
                        break;
                }
            }
            if (deviceelement.HasAttribute ("OutputType2"))
            {
                // This uses the same matching as OutputType1; unrecognized text leaves
                // m_OutputType2 at its default value.
                switch (deviceelement.GetAttribute ("OutputType2").ToUpper ())
                {
                    case "ANALOG":
                        m_OutputType2 = enumOutputKind.Analog;
                        break;

                    case "SWITCH":
                        m_OutputType2 = enumOutputKind.Switch;
                        break;
                }
            }
            // Description is read last, with an empty string as the fallback when the attribute is
            // absent.
            Description = deviceelement.GetXmlAttribute ("Description", "");
        }

        /// <summary>
        /// The descriptor holds no resources of its own here and just reports true.
        /// </summary>
        protected override bool Dispose (bool disposing)
        {
            return true;
        }
        #region properties
        public int ResolutionFactor
        {
            get
            {
                return m_ResolutionFactor;
            }
        }
        public int RangeMax
        {
            get
            {
                return m_RangeMax;
            }
        }
        public int RangeMin
        {
            get
            {
                return m_RangeMin;
            }
        }
        public enumOutputKind OutputType1
        {
            get
            {
                return m_OutputType1;
            }
        }
        public enumOutputKind OutputType2
        {
            get
            {
                return m_OutputType2;
            }
        }
        #endregion

    }
}
