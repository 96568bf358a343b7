// Stand-in for the provincial document gateway, which cannot be had here. It serves, over
// SOAP 1.1 RPC/encoded on a loopback port, only the operations that the component calls,
// routes real messages between the units of its data file, and stores uploaded files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace NSSGateway
{
    /// <summary>A unit of the gateway, with its account.</summary>
    public class Organization
    {
        public string Code, Name, EdxmlCode, UserName, Password;
    }

    /// <summary>One message as delivered to one receiving unit.</summary>
    public class StoredMessage
    {
        public string Id, Sender, Receiver, DocumentType, Xml, ErrorMessage;
        public bool Finished;
    }

    public class GatewayServer
    {
        private static readonly XNamespace Soapenv = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly XNamespace Soapenc = "http://schemas.xmlsoap.org/soap/encoding/";
        private static readonly XNamespace Service = "urn:http.service.gateway.nss.com";
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private int _lastId;

        public List<Organization> Organizations { get; private set; }
        public List<StoredMessage> Messages { get; private set; }
        public string Url { get; private set; }

        public GatewayServer(int port, string organizationsFile)
        {
            Organizations = File.ReadAllLines(organizationsFile)
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split('\t'))
                .Select(f => new Organization { Code = f[0], Name = f[1], EdxmlCode = f[2], UserName = f[3], Password = f[4] })
                .ToList();
            Messages = new List<StoredMessage>();
            Url = "http://localhost:" + port + "/";
            _listener.Prefixes.Add(Url);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                var path = context.Request.Url.AbsolutePath;
                if (context.Request.HttpMethod == "GET" && path.StartsWith("/download/"))
                {
                    Download(response, Uri.UnescapeDataString(path.Substring("/download/".Length)));
                    return;
                }
                var caller = Authenticate(context.Request);
                if (caller == null)
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"NSSGateway\"");
                    response.Close();
                    return;
                }
                if (path == "/upload")
                {
                    Write(response, 200, "application/json", Upload(context.Request.ContentType, body));
                }
                else
                {
                    var envelope = Soap(caller, body, response);
                    Write(response, response.StatusCode, "text/xml; charset=utf-8", envelope);
                }
            }
            catch (Exception ex)
            {
                Write(response, 500, "text/plain", ex.Message);
            }
        }

        private Organization Authenticate(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ")) return null;
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(new[] { ':' }, 2);
            return Organizations.FirstOrDefault(o => pair.Length == 2 && o.UserName == pair[0] && o.Password == pair[1]);
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private string Soap(Organization caller, byte[] body, HttpListenerResponse response)
        {
            XElement operation;
            try
            {
                operation = XDocument.Parse(Encoding.UTF8.GetString(body)).Root.Element(Soapenv + "Body").Elements().First();
            }
            catch (Exception)
            {
                return Fault(response, "Bad SOAP request");
            }
            var args = operation.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            Func<string, string> arg = key => args.ContainsKey(key) ? args[key] : null;
            var name = operation.Name.LocalName;
            object result;
            lock (Messages)
            {
                switch (name)
                {
                    case "getOrganizations":
                        result = Organizations.Select(o => new XElement("organization",
                            new XElement("code", o.Code), new XElement("name", o.Name), new XElement("edxmlCode", o.EdxmlCode))
                            .ToString(SaveOptions.DisableFormatting)).ToArray();
                        break;
                    case "sendMessage":
                        result = Send(caller, arg("xmlMessage"));
                        break;
                    case "getReceivedMessageIdsByDocumentType":
                        // A message that the receiver finished or reported as failed is not listed again.
                        result = Messages.Where(m => m.Receiver == caller.Code && m.DocumentType == arg("documentType") && !m.Finished && m.ErrorMessage == null)
                            .Select(m => m.Id).ToArray();
                        break;
                    case "getMessageByMessageId":
                    case "updateReceiveFinish":
                    case "updateErrorMessage":
                        var message = Messages.FirstOrDefault(m => m.Id == arg("messageId") && m.Receiver == caller.Code);
                        if (message == null) return Fault(response, "No message " + arg("messageId") + " for " + caller.Code);
                        if (name == "getMessageByMessageId")
                        {
                            result = message.Xml;
                            break;
                        }
                        if (name == "updateReceiveFinish") message.Finished = true;
                        else message.ErrorMessage = arg("errorMessage");
                        result = Json("200", name + " " + message.Id);
                        break;
                    case "getUploadFileURL":
                        result = Url + "upload";
                        break;
                    case "getDownloadFileURL":
                        result = Url + "download/" + Uri.EscapeDataString(arg("fileId") ?? "");
                        break;
                    default:
                        return Fault(response, "Unknown operation " + name);
                }
            }
            var value = new XElement(name + "Return");
            var items = result as string[];
            if (items == null)
            {
                value.Add(new XAttribute(Xsi + "type", "xsd:string"), result);
            }
            else
            {
                value.Add(new XAttribute(Xsi + "type", "soapenc:Array"),
                    new XAttribute(Soapenc + "arrayType", "xsd:string[" + items.Length + "]"),
                    items.Select(i => new XElement("item", new XAttribute(Xsi + "type", "xsd:string"), i)));
            }
            return Envelope(new XElement(Service + (name + "Response"),
                new XAttribute(Soapenv + "encodingStyle", Soapenc.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "ns1", Service.NamespaceName), value));
        }

        /// <summary>Stores a message once for each known unit that it names as receiver.</summary>
        private string Send(Organization caller, string xml)
        {
            XElement message;
            try
            {
                message = XElement.Parse(xml);
            }
            catch (Exception ex)
            {
                return Json("400", "Bad message: " + ex.Message);
            }
            var receivers = ((string)message.Element("receiving-system-id") ?? "").Split(';').Select(c => c.Trim())
                .Where(c => Organizations.Any(o => o.Code == c)).Distinct().ToList();
            if (receivers.Count == 0) return Json("404", "No known receiving unit");
            foreach (var receiver in receivers)
            {
                Messages.Add(new StoredMessage
                {
                    Id = (++_lastId).ToString(),
                    Sender = caller.Code,
                    Receiver = receiver,
                    DocumentType = (string)message.Element("document-type"),
                    Xml = xml
                });
            }
            return Json("200", "Sent to " + string.Join(";", receivers));
        }

        private string Upload(string contentType, byte[] body)
        {
            var boundary = "--" + contentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            string fileName = null, metadata = "{}";
            byte[] data = null;
            foreach (var part in Latin1.GetString(body).Split(new[] { boundary }, StringSplitOptions.None))
            {
                var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0) continue;
                var headers = part.Substring(0, split);
                var content = Latin1.GetBytes(part.Substring(split + 4, part.Length - split - 6));
                if (headers.Contains("name=file_meta_data") || headers.Contains("name=\"file_meta_data\""))
                {
                    metadata = Encoding.UTF8.GetString(content);
                }
                else if (headers.Contains("filename="))
                {
                    var name = headers.Substring(headers.IndexOf("filename=", StringComparison.Ordinal) + 9).Split(';', '\r')[0].Trim('"');
                    fileName = Encoding.UTF8.GetString(Latin1.GetBytes(name));
                    data = content;
                }
            }
            if (data == null) return JsonConvert.SerializeObject(new { httpCode = "400", message = "No file" });
            var meta = JsonConvert.DeserializeObject<Dictionary<string, object>>(metadata);
            Func<string, string> field = key => meta.ContainsKey(key) ? Convert.ToString(meta[key]) : "";
            string id;
            lock (_files)
            {
                id = "F" + (_files.Count + 1);
                _files[id] = data;
            }
            return JsonConvert.SerializeObject(new
            {
                httpCode = "200",
                fileEntryId = id,
                fileName = fileName,
                extension = Path.GetExtension(fileName).TrimStart('.'),
                mimeType = field("mimeType"),
                title = field("title"),
                description = field("description"),
                extraSettings = "",
                fileSize = data.Length.ToString()
            });
        }

        private void Download(HttpListenerResponse response, string fileId)
        {
            byte[] data;
            lock (_files)
            {
                _files.TryGetValue(fileId, out data);
            }
            if (data == null)
            {
                Write(response, 404, "text/plain", "No file " + fileId);
                return;
            }
            response.ContentType = "application/octet-stream";
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        private static string Json(string httpCode, string message)
        {
            return JsonConvert.SerializeObject(new { http_code = httpCode, message = message });
        }

        private static string Fault(HttpListenerResponse response, string text)
        {
            response.StatusCode = 500;
            return Envelope(new XElement(Soapenv + "Fault",
                new XElement("faultcode", "soapenv:Server"), new XElement("faultstring", text)));
        }

        private static string Envelope(XElement content)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + new XElement(Soapenv + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soapenv.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "soapenc", Soapenc.NamespaceName),
                new XElement(Soapenv + "Body", content)).ToString(SaveOptions.DisableFormatting);
        }
    }
}
