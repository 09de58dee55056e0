using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QuickCalc
{
	/// <summary>
	/// String dictionary stored as XML in a memo column: one item element per entry with the key
	/// as attribute and the value as text.
	/// </summary>
	public class SimpleDictionary : Dictionary<string, string>
	{
		public string ToXml()
		{
			return new XElement("dictionary", this.Select(e => new XElement("item", new XAttribute("key", e.Key), e.Value))).ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>
		/// Adds the entries of the XML to this dictionary; a key already present takes the new value.
		/// </summary>
		public void FromXml(string xml)
		{
			foreach (XElement item in XElement.Parse(xml).Elements("item"))
			{
				this[(string)item.Attribute("key")] = item.Value;
			}
		}
	}
}
