/*
 * Holds a password, a security question and its answer for XML serialization, each written as an
 * attribute of a root element with no namespace.
 */
using System.Xml.Serialization;

namespace JalnoFen.Common.Utility
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class MasterCredential
    {
        public MasterCredential()
        {
        }
        [XmlAttribute(DataType = "string")]
        public string _password { get; set; }

        [XmlAttribute(DataType = "string")]
        public string SecurityQuestion { get; set; }
        [XmlAttribute(DataType = "string")]
        public string SecurityAnswer { get; set; }

    }
}
