/*
 * Base for data objects that write themselves as an XML fragment, and constants shared by all
 * writers.
 */
using System.Xml;

namespace SELBERO.DTM.SingleDataAccess.Data
{
    public abstract class FDTDataTypeBase
    {
        public const string CTYPE_PREFIX = "Type_";
        public const string CNS_DATATYPES = "x-schema:FDTDataTypesSchema.xml";

        public abstract void AddXmlFragment(XmlWriter xw);
    }
}
