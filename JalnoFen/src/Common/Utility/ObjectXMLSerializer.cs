/*
 * Two XML round-trips for a type T. The first builds the XML as a string and stores the bytes
 * EncrypterDecrypter produces. The second streams plain XML straight to the file. Each Load
 * reverses only its own class's Save, so a file must be read back by the class that wrote it.
 */
using System.IO;
using System.Xml.Serialization;
using JalnoFen.Common.BaseClasses;

namespace JalnoFen.Common.Utility
{
    /// <summary>
    /// Saves and loads an object as XML encrypted through EncrypterDecrypter.
    /// </summary>
    public class ObjectXMLSerializer<T> where T : class
    {
        public static void Save(T serializableObject, string path)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, serializableObject);
                // The whole document is built in memory, then written in a single call.
                File.WriteAllBytes(path, EncrypterDecrypter.Encrypt(writer.ToString()));
            }
        }

        public static T Load(string path)
        {
            string xml = EncrypterDecrypter.Decrypt(File.ReadAllBytes(path));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// Saves and loads an object as plain XML.
    /// </summary>
    public class ObjectXMLSerializerUnEncrypted<T> where T : class
    {
        public static void Save(T serializableObject, string path)
        {
            // FileMode.Create truncates an existing file, so a shorter document leaves no old
            // bytes behind.
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, serializableObject);
            }
        }

        public static T Load(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
