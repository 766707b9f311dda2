using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Plugin.State.App.Extensions
{
    /// <summary>
    /// Extension-методы для расширения функционала типа <see cref="string"/>.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Конвертирут XML-представление объекта в объект.
        /// </summary>
        public static T FromXml<T>(this string value)
        {   
            // A null value throws here, outside any catch.
            using (TextReader reader = new StringReader(value))
            {
                var xml = new XmlSerializer(typeof(T));

                // With no resolver, external DTDs and entities referenced by the input are not
                // fetched.
                var settings = new XmlReaderSettings {XmlResolver = null};

                var xmlReader = XmlReader.Create(reader, settings);

                // Throws InvalidOperationException if the root element does not match T.
                return (T) xml.Deserialize(xmlReader);
            }
        }
    }
}
