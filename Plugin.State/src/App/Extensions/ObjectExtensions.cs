using System.IO;
using System.Xml.Serialization;

namespace Plugin.State.App.Extensions
{
    /// <summary>
    /// Extension-методы для расширения функционала типа <see cref="object"/>.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Возвращает XML-представление объекта.
        /// </summary>
        public static string ToXml<T>(this T source) where T : class
        {
            // Serializes by the static type T. A derived object passed as its base type must be
            // declared to the serializer.
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, source);
                return writer.ToString();
            }
        }
    }
}
