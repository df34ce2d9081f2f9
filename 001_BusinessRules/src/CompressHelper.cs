/*
 * Moves DataSets as bytes: CompressData writes the DataSet's XML, schema included, through GZip
 * into memory, and UnCompressData reads that form back, so column types survive.
 */
using System.Data;
using System.IO;
using System.IO.Compression;

namespace CompressHelper
{
    /// <summary>
    /// DataSets between service and client: the DataSet's XML with its schema, GZip-compressed.
    /// </summary>
    public class CompressClass
    {
        public static byte[] CompressData(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    ds.WriteXml(gz, XmlWriteMode.WriteSchema);
                }
                // ToArray runs after the GZip stream is disposed, so its last compressed block is
                // already in ms.
                return ms.ToArray();
            }
        }

        public static DataSet UnCompressData(byte[] data)
        {
            DataSet ds = new DataSet();
            using (GZipStream gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                ds.ReadXml(gz, XmlReadMode.ReadSchema);
            }
            return ds;
        }
    }
}
