/*
 * Defines the shape of the input XML: a root element that holds an ODBCs list of ODBC entries,
 * each read into public fields.
 */
using System.Xml.Serialization;

namespace ODBC_Tool
{
    [XmlRoot("addODBCs", Namespace = "http://www.fabrikam.example", IsNullable = false)]
    public class ODBCs
    {

        [XmlArray("ODBCs")]
        public ODBC[] ODBCArray;
    }

    public class ODBC
    {
        public string Name;
        public string DB;
        public string Server;
        public string Driver;
        public string Description = "";
    }

}
