// A document round trip between two units through the gateway stand-in:
// mono example/bin/Debug/net48/Example.exe http://localhost:8080/
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using QLVB.Domain.Entities;
using QLVB.Host;

public static class Program
{
    public static void Main(string[] args)
    {
        var service = args[0].TrimEnd('/') + "/services/NSSGatewayService";
        // Each run gets a new folder, so runs do not share files.
        var sites = Path.Combine(Path.GetTempPath(), "qlvb-example-" + Guid.NewGuid().ToString("N"));
        var a = new HostUnit(sites, "sonoivu");
        a.Configure(service, "sonoivu", "snv@2026", "H01.01", "000.01.01.H01", "Sở Nội vụ");
        var b = new HostUnit(sites, "sotaichinh");
        b.Configure(service, "sotaichinh", "stc@2026", "H01.02", "000.02.01.H01", "Sở Tài chính");

        // Unit A's outgoing document and its attachment on disk.
        a.Vanbandis.Add(new Vanbandi { intid = 1, intso = 12, strkyhieu = "SNV-VP", strngayky = DateTime.Today, strtrichyeu = "Về việc báo cáo công tác năm 2026", strnguoiky = "Nguyễn Văn An", intsoto = 2, intsoban = 5 });
        a.AttachVanbans.Add(new AttachVanban { intid = 1, intidvanban = 1, intloai = (int)AttachVanbans.enumLoai.File_dinh_kem, inttrangthai = (int)AttachVanbans.enumTrangthai.Active, strtenfile = "baocao.txt", strngaycapnhat = DateTime.Today });
        // This must come before the next line, which reads HttpContext.Current.
        a.BeginRequest();
        // The file name matches strtenfile of the attachment row added above.
        var file = HttpContext.Current.Server.MapPath(a.GetFolderDownload("Congvanphathanh", DateTime.Today) + "/baocao.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "Báo cáo công tác năm 2026 của Sở Nội vụ.");

        var managerA = a.CreateManager();
        var managerB = b.CreateManager();
        var orgs = managerA.GetAllOrganization();
        Console.WriteLine("A sees the units: " + string.Join(", ", orgs.Select(o => o.code + " " + o.name)));
        // First throws unless A's list holds H01.02, the code B was configured with.
        var unitB = orgs.First(o => o.code == "H01.02");
        managerA.GuiVanBanAsync(1, new[] { unitB }).GetAwaiter().GetResult();
        managerB.NhanVanbanAsync().GetAwaiter().GetResult();

        // Single throws unless B got exactly one mail row.
        var mail = b.Vanbandenmails.Single();
        Console.WriteLine("B incoming mail row: " + mail.strkyhieu + " | " + mail.strtrichyeu + " | signer " + mail.strnguoiky + " | from " + mail.strnoiguivb + " (" + mail.strmadinhdanh + ")");
        foreach (var attachment in b.MailAttachments)
            Console.WriteLine("B attachment: " + attachment.strtenfile + ", " + new FileInfo(attachment.strduongdan).Length + " bytes at " + attachment.strduongdan);

        // This returns void, so there is nothing to await, and the loop below polls instead.
        managerA.ReceiveStatusAsync();
        // The status is applied in the background; it is done when the gateway has it marked finished.
        var gatewayA = managerA.ConnectGateway();
        // It waits at most 100 times 100 ms, about 10 seconds. It stops once A has a history row
        // and the gateway lists no received message of that type.
        for (var i = 0; i < 100 && (a.TinhhinhXulys.Count == 0 || gatewayA.getReceivedMessageIdsByDocumentType("6.1.0.1").Length > 0); i++) Thread.Sleep(100);
        var send = a.GuiVanbans.Single();
        Console.WriteLine("A send row: document " + send.intidvanban + " to " + send.strtendonvi + ", receive status " + send.inttrangthaiphanhoi + " at " + send.strngayphanhoi);
        foreach (var history in a.TinhhinhXulys)
            Console.WriteLine("A processing history: status " + history.strmaxuly + " by " + history.strnguoixuly + " (" + history.strphongban + "): " + history.strdiengiai);
    }
}
