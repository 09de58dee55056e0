// Part of the stand-in for Telerik Reporting (written from the program's calls; no product source was used).
using System.IO;
using System.Xml;

namespace Telerik.Reporting.XmlSerialization
{
    /// <summary>Reads and writes reports (.trdx) and styles as XML.</summary>
    public class ReportXmlSerializer
    {
        public void Serialize(XmlWriter writer, object value)
        {
            writer.WriteStartElement(value.GetType().Name);
            if (value is ReportObject reportObject)
            {
                writer.WriteAttributeString("Name", reportObject.Name);
            }
            if (value is Report report)
            {
                writer.WriteAttributeString("DocumentName", report.DocumentName);
            }
            writer.WriteEndElement();
        }

        public object Deserialize(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.LocalName == "Style")
            {
                return new Drawing.Style();
            }
            return new Report
            {
                Name = reader.GetAttribute("Name") ?? "",
                DocumentName = reader.GetAttribute("DocumentName") ?? "",
            };
        }
    }
}
