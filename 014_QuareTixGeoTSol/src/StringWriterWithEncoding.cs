/*
 * StringWriter reporting the constructor's encoding through Encoding, as seen by writers such as
 * XmlWriter that declare it.
 */
using System.Text;
using System.IO;

namespace QuareTix.GeoTSol
{
    public class StringWriterWithEncoding : StringWriter
    {
        private Encoding m_Encoding;
        public StringWriterWithEncoding(Encoding encoding)
        {
            this.m_Encoding = encoding;
        }
        public override Encoding Encoding
        {
            get { return this.m_Encoding; }
        }
    }
}
