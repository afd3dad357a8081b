/*
 * Shared XML conversion for request and response types: toXML serializes the object's runtime type
 * to a UTF-8 string without indentation, and fromXML<T> parses a string back into T.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    [XmlRoot]
    public abstract class DadosXML
    {
        public String toXML()
        {
            var lsResult = "";
            XmlSerializer loXML;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = false;
            settings.Encoding = Encoding.UTF8;
            // GetType() returns the derived class, so its XmlRoot and elements are written rather
            // than those of this abstract base.
            loXML = new XmlSerializer(GetType());
            using (MemoryStream loStream = new MemoryStream())
            {
                using (StreamReader sr = new StreamReader(loStream, Encoding.UTF8))
                {
                    using (var writer = XmlWriter.Create(loStream, settings))
                    {
                        loXML.Serialize(writer, this);
                        writer.Flush();
                        // The writer must be flushed and the stream rewound before reading;
                        // otherwise the reader starts at the end and returns an empty string.
                        loStream.Seek(0, SeekOrigin.Begin);

                        lsResult = sr.ReadToEnd();
                    }
                }
            }

            return lsResult;
        }

        public static T fromXML<T>(string asXML)
        {
            var deserializer = new XmlSerializer(typeof(T));
            using (StringReader sr = new StringReader(asXML))
            {
                // Malformed XML, or a root element that does not match T, makes Deserialize throw
                // InvalidOperationException.
                return (T)Convert.ChangeType(deserializer.Deserialize(sr), typeof(T));
            }
        }
    }
}
