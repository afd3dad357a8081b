/*
 * Base for every XML message type. Serializar turns an object into an unindented UTF-8 XML string,
 * and Deserializar reads one back, each with an XmlSerializer built for the concrete type.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace 쎦
{
    [XmlRoot]
    public abstract class SerializavelXml
    {
        public String Serializar()
        {
            String srtRetorno;
            XmlSerializer serial;
            XmlWriterSettings setting;

            setting = new XmlWriterSettings();
            setting.Indent = false;
            setting.Encoding = Encoding.UTF8;
            // GetType() gives the runtime type, so each derived class serializes with its own root
            // and fields.
            serial = new XmlSerializer(GetType());
            using (MemoryStream mem = new MemoryStream())
            {
                using (StreamReader sr = new StreamReader(mem, Encoding.UTF8))
                {
                    using (XmlWriter writer = XmlWriter.Create(mem, setting))
                    {
                        serial.Serialize(writer, this);
                        writer.Flush();
                        // The writer must be flushed and the stream rewound before reading, or
                        // nothing is read. The StreamReader also consumes the UTF-8 byte order
                        // mark written by Encoding.UTF8.
                        mem.Seek(0, SeekOrigin.Begin);

                        srtRetorno = sr.ReadToEnd();
                    }
                }
            }
            return srtRetorno;
        }

        public static T Deserializar<T>(string isCodigo)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            using (StringReader stringReader = new StringReader(isCodigo))
            {
                return (T)Convert.ChangeType(xmlSerializer.Deserialize(stringReader), typeof(T));
            }
        }
    }
}
