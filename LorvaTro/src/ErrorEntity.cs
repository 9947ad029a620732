/*
 * Error record that serializes to XML as employee number, name and description elements.
 */
using System.Xml.Serialization;

namespace LorvaTro
{
    [XmlInclude(typeof(ErrorEntity))]
    public class ErrorEntity
    {
        [XmlElement("EmployeeNo")]
        public string EmployeeNo { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to recreate instances when it
        /// reads XML.
        /// </summary>
        public ErrorEntity() { }

        public ErrorEntity(string empNo, string name, string description)
        {
            EmployeeNo = empNo;
            Name = name;
            Description = description;
        }
    }
}
