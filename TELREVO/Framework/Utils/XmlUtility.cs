/*
 * Converts objects to and from XML text with XmlSerializer. Two switches can drop the XML
 * declaration and the namespace attributes that the serializer adds by default. Deserialization
 * reads the text through a StringReader into the requested type.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Framework.Utils
{
    public static class XmlUtility
    {
        /// <summary>
        /// 对象转 XML
        /// </summary>
        /// <param name="omitDeclaration">不写 &lt;?xml ...?&gt; 声明</param>
        /// <param name="omitNamespaces">不写 xmlns 命名空间</param>
        public static string ToXml(object obj, bool omitDeclaration, bool omitNamespaces)
        {
            // Uses the object's runtime type, so a derived object serializes its own members; a
            // null object throws here.
            var serializer = new XmlSerializer(obj.GetType());
            var settings = new XmlWriterSettings { OmitXmlDeclaration = omitDeclaration, Encoding = new UTF8Encoding(false) };
            var namespaces = new XmlSerializerNamespaces();
            // Mapping an empty prefix to an empty namespace stops XmlSerializer from writing its
            // default xmlns:xsi and xmlns:xsd attributes.
            if (omitNamespaces)
                namespaces.Add("", "");
            using (var writer = new StringWriter())
            {
                // The XmlWriter is disposed before the StringWriter is read, so all output is
                // flushed into it.
                using (var xml = XmlWriter.Create(writer, settings))
                    serializer.Serialize(xml, obj, omitNamespaces ? namespaces : null);
                return writer.ToString();
            }
        }

        /// <summary>
        /// XML 转对象
        /// </summary>
        public static T ToEntity<T>(string xml)
        {
            // Deserialize throws InvalidOperationException for malformed XML or a root element
            // that does not match T.
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
                return (T)serializer.Deserialize(reader);
        }
    }
}
