using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Xml.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using QLVB.DTO.Truclienthongtinh;

namespace QLVB.Truclienthong.Tructinh
{
    /// <summary>
    /// Reading and writing of the gateway's formats: the XML of messages and bodies, the Base64
    /// that carries a body inside a message, and the metadata of an uploaded file.
    /// </summary>
    public static class TrucFormat
    {
        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>The attach-files/attach-file list of a gateway message.</summary>
        public static List<QlvbAttachFile> getAttachFile(string messageXml)
        {
            return XDocument.Parse(messageXml).Root.Elements("attach-files").Elements("attach-file")
                .Select(x => new QlvbAttachFile
                {
                    attachfileid = (string)x.Element("attach-file-id"),
                    filename = (string)x.Element("file-name")
                }).ToList();
        }

        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string Base64Decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        public static string HtmEncode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }

        /// <summary>The IPv4 address of this machine, which the gateway asks for with file URLs.</summary>
        public static string GetIPAddress()
        {
            return Dns.GetHostAddresses(Dns.GetHostName()).First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
        }

        /// <summary>The file_meta_data form value that goes with the upload of a file.</summary>
        public static string GetMetadataFileUpload(string filePath)
        {
            var file = new FileInfo(filePath);
            return JsonConvert.SerializeObject(new
            {
                fileName = file.Name,
                title = Path.GetFileNameWithoutExtension(file.Name),
                extension = file.Extension.TrimStart('.'),
                mimeType = MimeMapping.GetMimeMapping(file.Name),
                fileSize = file.Length
            });
        }
    }
}
