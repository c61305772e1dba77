/*
 * Describes one variable exposed for single data access and writes it into XML. AddXmlInfo writes
 * the item's static description: ID, name, types, access flags, label, semantic information and
 * kind. AddXmlItem writes the current value, read from a business object, or a bad-quality error
 * when reads are not allowed. Both the value path and the error path go through the static
 * AddXmlFragment, which wraps the payload in a DtmItem element with a timestamp and a quality. The
 * constructor's Dataset and varid are the key used to fetch the value.
 */
using SELBERO.DTM.SingleDataAccess.Data;
using System.Xml;
using SELBERO.DTM.BusinessObject;
using CWGenericBase;
using CWBaseDefinitions;
using System.Globalization;

namespace SELBERO.DTM.SingleDataAccess
{
    public class DtmItemInfo
    {
        /// <summary>
        /// Key of the variable within Dataset. Its decimal string becomes m_Id, the id written in
        /// both the info and the item elements; varid 42, for example, is written as "42".
        /// </summary>
        private int m_VarId;
        private string m_Id;
        private string m_Name;
        private enumFDTItemType m_ItemType;
        private string m_Label;
        private bool m_WriteAccess;
        private string m_ApplicationDomain;
        private string m_SemanticId;
        /// <summary>
        /// Items are readable and not writable unless a caller changes this through the properties
        /// before writing XML.
        /// </summary>
        private bool m_ReadAccess = true;
        /// <summary>
        /// Written as the itemKind attribute; the default Type_others becomes others.
        /// </summary>
        private enumFDTItemKind m_ItemKind = enumFDTItemKind.Type_others;

        public DtmItemInfo(int varid, DATASET dataset, string name, enumFDTDataType datatype, enumFDTItemType itemtype, string label = null, string semanticid = null, string applicationdomain = null)
        {
            m_VarId = varid;
            this.Dataset = dataset;
            m_Id = varid.ToString();
            m_Name = name;
            this.DataType = datatype;
            m_ItemType = itemtype;

            m_Label = label;
            m_SemanticId = semanticid;
            m_ApplicationDomain = applicationdomain;
        }

        public DATASET Dataset { get; private set; }
        public enumFDTDataType DataType { get; private set; }

        public enumFDTItemKind ItemKind
        {
            get { return m_ItemKind; }
            set { m_ItemKind = value; }
        }

        public int VarId
        {
            get { return m_VarId; }
        }

        public bool ReadAccess
        {
            get { return m_ReadAccess; }
            set { m_ReadAccess = value; }
        }

        public bool WriteAccess
        {
            get { return m_WriteAccess; }
            set { m_WriteAccess = value; }
        }

        /// <summary>
        /// Static so that error entries can be written without an instance. It writes one complete
        /// DtmItem element at the writer's current position.
        /// </summary>
        public static void AddXmlFragment(XmlWriter xw, string id, 
            enumFDTQualityBits quality, FDTDataTypeBase dataitem)
        {
            xw.WriteStartElement("DtmItem");
            xw.WriteAttributeString("id", FDTDataTypeBase.CNS_DATATYPES, id);

            xw.WriteStartElement("TimeStamp");
            // Uses local time at the moment of writing, formatted with invariant culture and no
            // time-zone part; a quarter past two in the afternoon, for example, ends in T14:15:00.
            xw.WriteAttributeString("time", FDTDataTypeBase.CNS_DATATYPES,
                                    System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            xw.WriteEndElement();

            xw.WriteStartElement("Quality");
            // The quality is the enum name without Type_, so Type_good is written as good and
            // Type_bad as bad.
            xw.WriteAttributeString("qualityBits", quality.ToString().Substring(FDTDataTypeBase.CTYPE_PREFIX.Length));
            xw.WriteEndElement();
            dataitem.AddXmlFragment(xw);

            xw.WriteEndElement();
        }

        /// <summary>
        /// Error entries always carry bad quality and an ItemError wrapping the description. The
        /// description text is optional and is left out of the XML when null.
        /// </summary>
        public static void AddXmlError(XmlWriter xw, string id,
            enumFDTItemErrorDescription errordesc, string description = null)
        {
            AddXmlFragment(xw, id, enumFDTQualityBits.Type_bad,
                new FDTDataTypeItemError(new FDTDataTypeItemErrorDescription(errordesc, description)));
        }

 
        public void AddXmlInfo(XmlWriter xw)
        {
            xw.WriteStartElement("DtmItemInfo");
            xw.WriteAttributeString("id", FDTDataTypeBase.CNS_DATATYPES, m_Id);
            xw.WriteAttributeString("name", FDTDataTypeBase.CNS_DATATYPES, m_Name);
            xw.WriteAttributeString("dataType", FDTDataTypeBase.CNS_DATATYPES, this.DataType.ToString().Substring(FDTDataTypeBase.CTYPE_PREFIX.Length));
            xw.WriteAttributeString("itemType", m_ItemType.ToString().Substring(FDTDataTypeBase.CTYPE_PREFIX.Length));
            // Access flags are written as 1 or 0, not as true or false.
            xw.WriteAttributeString("readAccess", FDTDataTypeBase.CNS_DATATYPES, m_ReadAccess ? "1" : "0");
            xw.WriteAttributeString("writeAccess", FDTDataTypeBase.CNS_DATATYPES, m_WriteAccess ? "1" : "0");

            // The label is optional and is skipped when null or empty.
            if (!string.IsNullOrEmpty(m_Label))
            {
                xw.WriteAttributeString("label", m_Label);
            }

            // SemanticInformation is written only when both values are present; if either one is
            // missing, the whole element is left out.
            if (!string.IsNullOrEmpty(m_ApplicationDomain)
                && !string.IsNullOrEmpty(m_SemanticId))
            {
                xw.WriteStartElement("SemanticInformation", FDTDataTypeBase.CNS_DATATYPES);
                xw.WriteAttributeString("applicationDomain", m_ApplicationDomain);
                xw.WriteAttributeString("semanticId", m_SemanticId);
                xw.WriteEndElement();
            }


            xw.WriteStartElement("ItemKind");
            xw.WriteAttributeString("itemKind", m_ItemKind.ToString().Substring(FDTDataTypeBase.CTYPE_PREFIX.Length));
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        /// <summary>
        /// Example: a readable item with varid 42 writes DtmItem id 42 with quality good and a
        /// Variant holding the value stored under Dataset and 42. With ReadAccess false it writes
        /// quality bad and an ItemError with dtmSpecific and the text No read access.
        /// </summary>
        public void AddXmlItem(XmlWriter xw, BaseBo bo)
        {
            if (this.ReadAccess)
            {
                // bo must be a CWBaseBusinessObject; otherwise the cast throws
                // InvalidCastException. The value is looked up by this item's dataset and variable
                // ID.
                CWGenericDataType dataobject = ((CWBaseBusinessObject)bo).GetObject(Dataset, m_VarId);

                AddXmlFragment(xw, m_Id, enumFDTQualityBits.Type_good,
                               new FDTDataTypeVariant(this, dataobject));
            }
            else
            {
                AddXmlError(xw, m_Id, enumFDTItemErrorDescription.Type_dtmSpecific, "No read access");
            }
        }
    }
}
