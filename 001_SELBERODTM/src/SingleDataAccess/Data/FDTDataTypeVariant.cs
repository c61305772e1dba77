/*
 * Writes an item's current value as a Variant element in the data-types namespace. The dataType
 * attribute comes from the item description, while the child element is chosen by the runtime data
 * object's own type. Integral kinds become NumberData from Int, reals become NumberData from
 * Float, and anything else becomes StringData from Value.
 */
using System.Xml;
using CWBaseDefinitions;
using CWGenericBase;

namespace SELBERO.DTM.SingleDataAccess.Data
{
    public class FDTDataTypeVariant : FDTDataTypeBase
    {
        public FDTDataTypeVariant(DtmItemInfo iteminfo, CWGenericDataType dataobject)
        {
            this.ItemInfo = iteminfo;
            this.DataObject = dataobject;
        }

        public DtmItemInfo ItemInfo { get; private set; }
        public CWGenericDataType DataObject { get; private set; }

        public override void AddXmlFragment(XmlWriter xw)
        {
            xw.WriteStartElement("Variant", CNS_DATATYPES);
            xw.WriteAttributeString("dataType", this.ItemInfo.DataType.ToString().Substring(CTYPE_PREFIX.Length));

            // The switch tests the data object's type, not ItemInfo.DataType, so the two can
            // differ between the attribute and the value element.
            switch (DataObject.DataType)
            {
                // Booleans, enumerations and bit enumerations are written as numbers through Int,
                // not as names.
                case DATATYPES.tt_BOOLEAN:
                case DATATYPES.tt_INTEGER:
                case DATATYPES.tt_ENUM:
                case DATATYPES.tt_BITENUM:
                    xw.WriteStartElement("NumberData", CNS_DATATYPES);
                    xw.WriteAttributeString("number", DataObject.Int.ToString());
                    xw.WriteEndElement();
                    break;
                case DATATYPES.tt_REAL:
                    xw.WriteStartElement("NumberData", CNS_DATATYPES);
                    // Invariant culture keeps the decimal point a dot, so 3.5 is written as 3.5
                    // even where the current culture would write 3,5.
                    xw.WriteAttributeString("number", DataObject.Float.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    xw.WriteEndElement();
                    break;
                default:
                    xw.WriteStartElement("StringData", CNS_DATATYPES);
                    xw.WriteAttributeString("string", DataObject.Value.ToString());
                    xw.WriteEndElement();
                    break;
            }
            xw.WriteEndElement();
        }
    }
}
