/*
 * Base of every request and response payload. toXML serializes the runtime type into an unindented
 * UTF-8 string, and the static fromXML parses a string back into a chosen type.
 */
namespace ServicoComunicadorWeb.ComunicacaoServidor.Dados
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Text;

    /// <summary>
    /// Classe que acomoda o método responsável pela serialização das expressões.
    /// </summary>
    [XmlRoot()]
    public abstract class DadosXML
    {
        #region Métodos

        /// <summary>
        /// Método responsável pela serialização das expressões da classe.
        /// </summary>
        /// <returns></returns>
        public string toXML()
        {
            string ret;

            XmlWriterSettings lXMLRWSettings = new XmlWriterSettings();
            lXMLRWSettings.Indent = false;
            lXMLRWSettings.Encoding = Encoding.UTF8;

            // Uses GetType() rather than DadosXML, so the subclass properties and the subclass's
            // XmlRoot name are written.
            XmlSerializer serializer = new XmlSerializer(this.GetType());

            using (MemoryStream lMemoryStream = new MemoryStream())
            {
                using (StreamReader textReader = new StreamReader(lMemoryStream, System.Text.Encoding.UTF8))
                {
                    using (XmlWriter xw = XmlWriter.Create(lMemoryStream, lXMLRWSettings))
                    {
                        serializer.Serialize(xw, this);
                        // The writer buffers, so it is flushed before the stream is rewound and
                        // read. The reader consumes the UTF-8 byte order mark that the writer
                        // emits.
                        xw.Flush();
                        lMemoryStream.Seek(0, SeekOrigin.Begin);
                        ret = textReader.ReadToEnd();
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Método responsável pela deserialização das expressões da classe.
        /// </summary>
        /// <param name="asXML"></param>
        /// <returns></returns>
        public static T fromXML<T>(string asXML)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            XmlReaderSettings lXMLReaderSettings = new XmlReaderSettings();
            // A DOCTYPE is skipped and no external resource is resolved while parsing.
            lXMLReaderSettings.DtdProcessing = DtdProcessing.Ignore;
            lXMLReaderSettings.XmlResolver = null;

            using (StringReader textReader = new StringReader(asXML))
            using (XmlReader xr = XmlReader.Create(textReader, lXMLReaderSettings))
            {
                // Malformed XML makes Deserialize throw InvalidOperationException. ChangeType
                // returns the deserialized object unchanged, since it already has type T.
                return (T)Convert.ChangeType(serializer.Deserialize(xr), typeof(T));
            }
        }
        #endregion Métodos
    }
}
