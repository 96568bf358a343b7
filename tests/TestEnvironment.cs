using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using NSSGateway;
using QLVB.Domain.Entities;
using QLVB.DTO.Truclienthongtinh;
using QLVB.Host;
using QLVB.Truclienthong.Tructinh;
using Xunit;

// The send calls share the application's request context (one site folder for the process).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QLVB.Truclienthong.Tests
{
    /// <summary>
    /// The gateway stand-in on a free loopback port, and three units of the host stand-in with
    /// the gateway's first three accounts.
    /// </summary>
    public sealed class TestEnvironment : IDisposable
    {
        public static readonly string Sites = Path.Combine(Path.GetTempPath(), "qlvb-tests-" + Process.GetCurrentProcess().Id);
        public readonly GatewayServer Gateway;
        public readonly HostUnit A, B, C;

        public TestEnvironment()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Gateway = new GatewayServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "organizations.txt"));
            Gateway.Start();
            A = Unit(0);
            B = Unit(1);
            C = Unit(2);
        }

        private HostUnit Unit(int index)
        {
            var o = Gateway.Organizations[index];
            var unit = new HostUnit(Sites, o.UserName + "-" + Guid.NewGuid().ToString("N"));
            unit.Configure(Gateway.Url + "services/NSSGatewayService", o.UserName, o.Password, o.Code, o.EdxmlCode, o.Name);
            return unit;
        }

        public void Dispose()
        {
            Gateway.Stop();
        }

        public Organization Org(HostUnit unit)
        {
            return Gateway.Organizations.First(o => o.Code == unit.Config["MaDonviTrucTinh"]);
        }

        public OrganizationVM Vm(HostUnit unit)
        {
            var o = Org(unit);
            return new OrganizationVM { code = o.Code, name = o.Name, edxmlCode = o.EdxmlCode };
        }

        /// <summary>Gives A an outgoing document, signed today, with one attachment file on disk.</summary>
        public Vanbandi AddOutgoing(int id, int so, string kyhieu)
        {
            var vanbandi = new Vanbandi { intid = id, intso = so, strkyhieu = kyhieu, strngayky = DateTime.Today, strtrichyeu = "Trích yếu " + so, strnguoiky = "Nguyễn Văn An", intsoto = 2, intsoban = 3 };
            A.Vanbandis.Add(vanbandi);
            A.AttachVanbans.Add(new AttachVanban { intid = A.AttachVanbans.Count + 1, intidvanban = id, intloai = (int)AttachVanbans.enumLoai.File_dinh_kem, inttrangthai = (int)AttachVanbans.enumTrangthai.Active, strtenfile = "vb" + id + ".txt", strngaycapnhat = DateTime.Today });
            A.BeginRequest();
            var file = HttpContext.Current.Server.MapPath(A.GetFolderDownload("Congvanphathanh", DateTime.Today) + "/vb" + id + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "Nội dung văn bản " + so);
            return vanbandi;
        }

        /// <summary>A sends its document 1 to B, and B receives it.</summary>
        public Vanbandenmail SendAndReceive()
        {
            AddOutgoing(1, 12, "SNV-VP");
            A.CreateManager().GuiVanBanAsync(1, new[] { Vm(B) }).Wait();
            B.CreateManager().NhanVanbanAsync().Wait();
            return B.Vanbandenmails.Single();
        }

        /// <summary>Puts a hand-made message from one unit to another on the gateway.</summary>
        public string SendRaw(HostUnit from, HostUnit to, string documentType, string sendDate, string content, XElement attachFiles = null)
        {
            var message = new XElement("message",
                new XElement("send-date", sendDate),
                new XElement("sending-system-id", Org(from).Code),
                new XElement("receiving-system-id", Org(to).Code),
                new XElement("document-type", documentType),
                new XElement("content", content),
                attachFiles);
            return from.CreateManager().ConnectGateway().sendMessage(message.ToString());
        }

        /// <summary>A Base64 document body with the given element name and value pairs.</summary>
        public static string Body(params string[] fields)
        {
            var body = new XElement("van-ban-qua-mang");
            for (var i = 0; i < fields.Length; i += 2) body.Add(new XElement(fields[i], fields[i + 1]));
            return TrucFormat.Base64Encode(body.ToString());
        }

        public StoredMessage[] MessagesTo(HostUnit unit, string documentType)
        {
            lock (Gateway.Messages) return Gateway.Messages.Where(m => m.Receiver == Org(unit).Code && m.DocumentType == documentType).ToArray();
        }

        /// <summary>The decoded content of a message that reached the gateway.</summary>
        public static XElement Content(StoredMessage message)
        {
            var content = (string)XElement.Parse(message.Xml).Element("content");
            return XElement.Parse(TrucFormat.Base64Decode(content));
        }

        public static string Value(XElement xml, string localName)
        {
            return xml.Descendants().First(e => e.Name.LocalName == localName).Value.Trim();
        }

        /// <summary>Waits, at most ten seconds, for work that a call started and did not await.</summary>
        public static void WaitFor(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10)) Thread.Sleep(50);
            Assert.True(done(), "timed out");
        }
    }
}
