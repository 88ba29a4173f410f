// Stand-in for XMLConfigLibrary, the outside settings library that the parts build their settings
// classes on. It cannot be had here, so this small replacement really reads and writes the XML:
// one element per public read/write property and public field, nested ConfigItems, and a
// collection as an element holding one child per item, read back as the collection's item type.
// Values go through Convert (invariant culture) and the types' own converters; [XmlIgnore] is honoured.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace XMLConfigLibrary
{
    public abstract class XMLObject
    {
    }

    public class ConfigItem : XMLObject
    {
    }

    public class ConfigItemCollection : CollectionBase
    {
        public ConfigItemCollection(Type itemType)
        {
            ItemType = itemType;
        }

        [XmlIgnore]
        public Type ItemType { get; private set; }

        public XMLObject this[int index]
        {
            get { return (XMLObject)List[index]; }
            set { List[index] = value; }
        }

        public int Add(XMLObject item)
        {
            return List.Add(item);
        }

        public void Insert(int index, XMLObject item)
        {
            List.Insert(index, item);
        }

        public void Remove(XMLObject item)
        {
            List.Remove(item);
        }

        public int IndexOf(XMLObject item)
        {
            return List.IndexOf(item);
        }
    }

    public class ConfigManager
    {
        public string FileName { get; set; }

        /// <summary>The root settings object; Load replaces it with a new object of the same type.</summary>
        public object Config { get; set; }

        public bool Load()
        {
            string path = LocalPath(FileName);
            if (Config == null || string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            try
            {
                var doc = new XmlDocument();
                doc.Load(path);
                object config = Activator.CreateInstance(Config.GetType());
                ReadObject(doc.DocumentElement, config);
                Config = config;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Save()
        {
            return Save(FileName);
        }

        public bool Save(string fileName)
        {
            string path = LocalPath(fileName);
            if (Config == null || string.IsNullOrEmpty(path))
            {
                return false;
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            var settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                writer.WriteStartDocument();
                WriteObject(writer, Config.GetType().Name, Config);
                writer.WriteEndDocument();
            }
            return true;
        }

        // The settings files are named with Windows separators.
        private static string LocalPath(string fileName)
        {
            return fileName == null ? null : fileName.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static bool IsNode(Type type)
        {
            return typeof(ConfigItem).IsAssignableFrom(type) || typeof(ConfigItemCollection).IsAssignableFrom(type);
        }

        private static void ForEachMember(Type type, Action<string, Type, Func<object, object>, Action<object, object>> action)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly && !field.IsDefined(typeof(XmlIgnoreAttribute), true))
                {
                    action(field.Name, field.FieldType, field.GetValue, field.SetValue);
                }
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && property.GetSetMethod() != null && !property.IsDefined(typeof(XmlIgnoreAttribute), true))
                {
                    action(property.Name, property.PropertyType, property.GetValue, property.SetValue);
                }
            }
        }

        private static void WriteObject(XmlWriter writer, string name, object value)
        {
            writer.WriteStartElement(name);
            var collection = value as ConfigItemCollection;
            if (collection != null)
            {
                foreach (object item in collection)
                {
                    WriteObject(writer, item.GetType().Name, item);
                }
            }
            else
            {
                ForEachMember(value.GetType(), (member, type, get, set) =>
                {
                    object memberValue = get(value);
                    if (memberValue == null)
                    {
                        return;
                    }
                    if (IsNode(type))
                    {
                        WriteObject(writer, member, memberValue);
                        return;
                    }
                    string text;
                    if (TryFormat(type, memberValue, out text))
                    {
                        writer.WriteElementString(member, text);
                    }
                });
            }
            writer.WriteEndElement();
        }

        private static void ReadObject(XmlElement element, object target)
        {
            var collection = target as ConfigItemCollection;
            if (collection != null)
            {
                foreach (XmlNode node in element.ChildNodes)
                {
                    var child = node as XmlElement;
                    if (child != null)
                    {
                        var item = (XMLObject)Activator.CreateInstance(collection.ItemType);
                        ReadObject(child, item);
                        collection.Add(item);
                    }
                }
                return;
            }
            ForEachMember(target.GetType(), (member, type, get, set) =>
            {
                XmlElement child = element[member];
                if (child == null)
                {
                    return;
                }
                if (IsNode(type))
                {
                    object value = Activator.CreateInstance(type);
                    ReadObject(child, value);
                    set(target, value);
                    return;
                }
                object parsed;
                if (TryParse(type, child.InnerText, out parsed))
                {
                    set(target, parsed);
                }
            });
        }

        private static bool TryFormat(Type type, object value, out string text)
        {
            text = null;
            if (type == typeof(string))
            {
                text = (string)value;
            }
            else if (type.IsEnum)
            {
                text = value.ToString();
            }
            else if (value is IConvertible)
            {
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            else
            {
                TypeConverter converter = TypeDescriptor.GetConverter(type);
                if (converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string)))
                {
                    text = converter.ConvertToInvariantString(value);
                }
            }
            return text != null;
        }

        private static bool TryParse(Type type, string text, out object value)
        {
            value = null;
            if (type == typeof(string))
            {
                value = text;
            }
            else if (type.IsEnum)
            {
                value = Enum.Parse(type, text, true);
            }
            else if (typeof(IConvertible).IsAssignableFrom(type))
            {
                value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            else
            {
                TypeConverter converter = TypeDescriptor.GetConverter(type);
                if (converter.CanConvertFrom(typeof(string)))
                {
                    value = converter.ConvertFromInvariantString(text);
                }
            }
            return value != null;
        }
    }
}
