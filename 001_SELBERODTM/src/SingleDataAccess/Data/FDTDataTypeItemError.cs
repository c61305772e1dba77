/*
 * Builds the error payload of a DtmItem: an ItemError element wrapping one child fragment. In
 * DtmItemInfo that child is an ItemErrorDescription element carrying the error kind and an
 * optional descriptor.
 */
using System.Xml;

namespace SELBERO.DTM.SingleDataAccess.Data
{
    public class FDTDataTypeItemErrorDescription : FDTDataTypeBase
    {
        public FDTDataTypeItemErrorDescription(
            enumFDTItemErrorDescription itemerrordescription,
            string descriptor = null)
        {
            this.ItemErrorDescription = itemerrordescription;
            this.Descriptor = descriptor;
        }

        public enumFDTItemErrorDescription ItemErrorDescription { get; private set; }
        public string Descriptor { get; private set; }

        public override void AddXmlFragment(XmlWriter xw)
        {
            xw.WriteStartElement("ItemErrorDescription");
            // The attribute is the enum name with its five-character Type_ prefix cut off;
            // Type_dtmSpecific, for example, is written as dtmSpecific.
            xw.WriteAttributeString("itemErrorDescription", this.ItemErrorDescription.ToString().Substring(CTYPE_PREFIX.Length));
            // The descriptor attribute is written in the data-types namespace and only when the
            // descriptor is not null. An empty string still produces an empty attribute.
            if (this.Descriptor != null)
            {
                xw.WriteAttributeString("descriptor", CNS_DATATYPES, this.Descriptor);
            }
            xw.WriteEndElement();
        }
    }

    public class FDTDataTypeItemError : FDTDataTypeBase
    {
        public FDTDataTypeItemError(FDTDataTypeBase childitem)
        {
            this.ChildItem = childitem;
        }

        public FDTDataTypeBase ChildItem { get; private set; }

        public override void AddXmlFragment(XmlWriter xw)
        {
            xw.WriteStartElement("ItemError");
            // The child writes itself inside the open ItemError element, so this class supplies
            // only the wrapping tag.
            this.ChildItem.AddXmlFragment(xw);
            xw.WriteEndElement();
        }
    }
}
