// Part of the stand-in for Telerik Reporting (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization
{
    /// <summary>
    /// Reads and writes reports (.trdx) and styles as XML. An object is an element named after its
    /// type; its plain values (texts, numbers, enums, units like "10pt" or "2cm", colours by name or
    /// "#AARRGGBB") are attributes; its parts (Style, Font, BorderStyle, PageSettings, …) are child
    /// elements named after the property; its lists (ReportParameters, StyleSheet, Watermarks,
    /// Items) are child elements holding one element per entry. Selectors are one attribute, the
    /// names separated by commas. Attributes left out keep their defaults.
    /// </summary>
    public class ReportXmlSerializer
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public void Serialize(XmlWriter writer, object value)
        {
            // Elements are written without any XML namespace and are read back by local name only,
            // unlike Telerik Reporting, whose .trdx files carry a versioned reporting namespace.
            ToXml(value, value.GetType().Name).WriteTo(writer);
        }

        public object Deserialize(XmlReader reader)
        {
            XElement root = XElement.Load(reader);
            return FromXml(root, TypeOf(root.Name.LocalName));
        }

        private static Type TypeOf(string name) =>
            typeof(Report).Assembly.GetType("Telerik.Reporting." + name) ?? typeof(Report).Assembly.GetType("Telerik.Reporting.Drawing." + name)
            ?? throw new XmlException("Unknown report element " + name);

        private static XElement ToXml(object value, string name)
        {
            var element = new XElement(name);
            foreach (PropertyInfo property in value.GetType().GetProperties(Members).Where(p => p.GetIndexParameters().Length == 0))
            {
                object part = property.GetValue(value);
                if (part == null)
                {
                    continue;
                }
                if (property.CanWrite)
                {
                    string text = ToText(part);
                    if (text != null)
                    {
                        element.SetAttributeValue(property.Name, text);
                    }
                }
                else if (part is Collection<string> names)
                {
                    element.SetAttributeValue(property.Name, string.Join(",", names));
                }
                else if (part is IList list)
                {
                    element.Add(new XElement(property.Name, list.Cast<object>().Select(entry => ToXml(entry, entry.GetType().Name))));
                }
                else if (property.PropertyType.IsClass && property.PropertyType != typeof(string))
                {
                    element.Add(ToXml(part, property.Name));
                }
            }
            return element;
        }

        private static object FromXml(XElement element, Type type)
        {
            object value = Activator.CreateInstance(type, true);
            Fill(value, element);
            return value;
        }

        private static void Fill(object value, XElement element)
        {
            Type type = value.GetType();
            // A parameter's Value is read after its Type.
            foreach (XAttribute attribute in element.Attributes().OrderBy(a => a.Name.LocalName == "Value"))
            {
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName, Members);
                if (property == null)
                {
                    continue;
                }
                if (property.GetValue(value) is Collection<string> names && !property.CanWrite)
                {
                    foreach (string name in attribute.Value.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
                    {
                        names.Add(name);
                    }
                }
                else if (property.CanWrite)
                {
                    property.SetValue(value, FromText(attribute.Value, property.PropertyType, value));
                }
            }
            foreach (XElement child in element.Elements())
            {
                PropertyInfo property = type.GetProperty(child.Name.LocalName, Members);
                object part = property?.GetValue(value);
                if (part is IList list)
                {
                    foreach (XElement entry in child.Elements())
                    {
                        list.Add(FromXml(entry, TypeOf(entry.Name.LocalName)));
                    }
                }
                else if (part != null)
                {
                    Fill(part, child);
                }
            }
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case string text: return text;
                case Color color: return color.IsKnownColor ? color.Name : "#" + color.ToArgb().ToString("X8");
                case DateTime date: return date.ToString("o", CultureInfo.InvariantCulture);
                case Unit unit: return unit.ToString();
                case Enum _: return value.ToString();
                case IConvertible convertible: return convertible.ToString(CultureInfo.InvariantCulture);
                default: return null;
            }
        }

        /// <summary>Reads an attribute's text as the property's type; a parameter's value as its parameter type.</summary>
        private static object FromText(string text, Type type, object owner)
        {
            if (type == typeof(object))
            {
                if (owner is ReportParameter parameter)
                {
                    switch (parameter.Type)
                    {
                        case ReportParameterType.Boolean: return bool.Parse(text);
                        case ReportParameterType.DateTime: return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        case ReportParameterType.Float: return double.Parse(text, CultureInfo.InvariantCulture);
                        case ReportParameterType.Integer: return int.Parse(text, CultureInfo.InvariantCulture);
                    }
                }
                return text;
            }
            if (type == typeof(Color))
            {
                return text.StartsWith("#") ? Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber)) : Color.FromName(text);
            }
            if (type == typeof(Unit))
            {
                return Unit.Parse(text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
