// Stand-in for the document-management application that hosts the component: its database
// tables held in memory, and plain implementations of the services that it hands to the
// manager's constructor. One HostUnit is one unit's installation of the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using QLVB.Common.Logging;
using QLVB.Common.Sessions;
using QLVB.Core.Contract;
using QLVB.Domain.Abstract;
using QLVB.Domain.Entities;
using QLVB.Truclienthong.Tructinh;

namespace QLVB.Host
{
    /// <summary>A file stored against an incoming mail record.</summary>
    public class MailAttachment
    {
        public int intid, intidmail, intloai;
        public string strduongdan, strtenfile;
    }

    public class HostUnit : ITinhchatvanbanRepository, IHoibaovanbanRepository, IVanbandenRepository, IVanbandiRepository,
        IVanbandenmailRepository, IPhanloaiVanbanRepository, IAttachVanbanRepository, ICanboRepository, IConfigRepository,
        ITochucdoitacRepository, ITructinhErrorRepository, IMailInboxRepository, IMailOutboxRepository, IGuiVanbanRepository,
        ITinhhinhXulyVanBanDiReponsitory, ILogger, ISessionServices, IFileManager, IMailFormatManager, IVanbandientuManager,
        IDonviManager
    {
        public readonly Dictionary<string, string> Config = new Dictionary<string, string>();
        public readonly List<Tinhchatvanban> Tinhchatvanbans = new List<Tinhchatvanban>();
        public readonly List<PhanloaiVanban> PhanloaiVanbans = new List<PhanloaiVanban>();
        public readonly List<Hoibaovanban> Hoibaovanbans = new List<Hoibaovanban>();
        public readonly List<Vanbanden> Vanbandens = new List<Vanbanden>();
        public readonly List<Vanbandi> Vanbandis = new List<Vanbandi>();
        public readonly List<Vanbandenmail> Vanbandenmails = new List<Vanbandenmail>();
        public readonly List<AttachVanban> AttachVanbans = new List<AttachVanban>();
        public readonly List<MailAttachment> MailAttachments = new List<MailAttachment>();
        public readonly List<Canbo> Canbos = new List<Canbo>();
        public readonly List<Donvi> Donvis = new List<Donvi>();
        public readonly List<Tochucdoitac> Tochucdoitacs = new List<Tochucdoitac>();
        public readonly List<Tructinh_Error> Errors = new List<Tructinh_Error>();
        public readonly List<MailInbox> MailInboxes = new List<MailInbox>();
        public readonly List<MailOutbox> MailOutboxes = new List<MailOutbox>();
        public readonly List<GuiVanban> GuiVanbans = new List<GuiVanban>();
        public readonly List<TinhhinhXulyVanBanDi> TinhhinhXulys = new List<TinhhinhXulyVanBanDi>();
        /// <summary>Outgoing document id to its electronic-send state.</summary>
        public readonly Dictionary<int, int> TrangthaiVBDT = new Dictionary<int, int>();
        public readonly List<string> Log = new List<string>();

        /// <summary>The folder that holds the sites of all units; this unit's site is the sub-folder Name.</summary>
        public string SitesFolder { get; private set; }
        public string Name { get; private set; }
        public int UserId { get; set; }

        public HostUnit(string sitesFolder, string name)
        {
            SitesFolder = sitesFolder;
            Name = name;
        }

        /// <summary>Sets the unit's gateway configuration values.</summary>
        public void Configure(string gatewayUrl, string username, string password, string code, string edxmlCode, string name)
        {
            Config["TrucLienthongTinh"] = gatewayUrl;
            Config["UsernameTrucTinh"] = username;
            Config["PasswordTrucTinh"] = password;
            Config["MaDonviTrucTinh"] = code;
            Config["MaDinhDanh"] = edxmlCode;
            Config["TenDonviTrucTinh"] = name;
        }

        /// <summary>The manager as the application creates it, with this unit's services.</summary>
        public TrucEgov_QD28Manager CreateManager()
        {
            return new TrucEgov_QD28Manager(this, this, this, this, this, this, this, this, this, this, this, this, this,
                this, this, this, this, this, this, this, this, this, this, this);
        }

        /// <summary>
        /// Makes the current thread run inside a request of the application, as the send calls
        /// need for HttpContext.Current.Server.MapPath.
        /// </summary>
        public void BeginRequest()
        {
            AppDomain.CurrentDomain.SetData(".appPath", SitesFolder + Path.DirectorySeparatorChar);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("default.aspx", "", new StringWriter()));
        }

        private static IQueryable<T> Rows<T>(List<T> table)
        {
            lock (table) return table.ToList().AsQueryable();
        }

        private static int Insert<T>(List<T> table, T row, Action<int> setId)
        {
            lock (table)
            {
                table.Add(row);
                setId(table.Count);
                return table.Count;
            }
        }

        IQueryable<Tinhchatvanban> ITinhchatvanbanRepository.GetActiveTinhchatvanbans { get { return Rows(Tinhchatvanbans); } }
        IQueryable<Tinhchatvanban> ITinhchatvanbanRepository.GetAllTinhchatvanbans { get { return Rows(Tinhchatvanbans); } }
        IQueryable<Hoibaovanban> IHoibaovanbanRepository.Hoibaovanbans { get { return Rows(Hoibaovanbans); } }
        IQueryable<Vanbandi> IVanbandiRepository.Vanbandis { get { return Rows(Vanbandis); } }
        IQueryable<Vanbandenmail> IVanbandenmailRepository.Vanbandenmails { get { return Rows(Vanbandenmails); } }
        IQueryable<PhanloaiVanban> IPhanloaiVanbanRepository.GetActivePhanloaiVanbans { get { return Rows(PhanloaiVanbans); } }
        IQueryable<AttachVanban> IAttachVanbanRepository.AttachVanbans { get { return Rows(AttachVanbans); } }
        IQueryable<Tochucdoitac> ITochucdoitacRepository.GetAllTochucdoitacs { get { return Rows(Tochucdoitacs); } }
        IQueryable<GuiVanban> IGuiVanbanRepository.GuiVanbans { get { return Rows(GuiVanbans); } }

        public Vanbanden GetVanbandenById(int id)
        {
            return Rows(Vanbandens).FirstOrDefault(p => p.intid == id);
        }

        public Vanbandi GetVBdiById(int id)
        {
            return Rows(Vanbandis).FirstOrDefault(p => p.intid == id);
        }

        public PhanloaiVanban GetLoaiVB(int id)
        {
            return Rows(PhanloaiVanbans).FirstOrDefault(p => p.intid == id);
        }

        public Canbo GetAllCanboByID(int id)
        {
            return Rows(Canbos).FirstOrDefault(p => p.intid == id);
        }

        public Donvi GetDonvi(int iddonvi)
        {
            return Rows(Donvis).FirstOrDefault(p => p.intid == iddonvi);
        }

        public string GetConfig(string key)
        {
            string value;
            return Config.TryGetValue(key, out value) ? value : null;
        }

        public int Them(Vanbandenmail vanbandenmail)
        {
            return Insert(Vanbandenmails, vanbandenmail, id => vanbandenmail.intid = id);
        }

        public int UpdateIntAttach(int id, enumVanbandenmail.intattach intattach)
        {
            var rows = Rows(Vanbandenmails).Where(p => p.intid == id).ToList();
            rows.ForEach(p => p.intattach = (int)intattach);
            return rows.Count;
        }

        public int Them(Tructinh_Error error)
        {
            return Insert(Errors, error, id => error.intid = id);
        }

        public int Them(MailInbox mail)
        {
            return Insert(MailInboxes, mail, id => mail.intid = id);
        }

        public int UpdateTrangthai(int id, int inttrangthai)
        {
            var rows = Rows(MailInboxes).Where(p => p.intid == id).ToList();
            rows.ForEach(p => p.inttrangthai = inttrangthai);
            return rows.Count;
        }

        public int Them(MailOutbox mail)
        {
            return Insert(MailOutboxes, mail, id => mail.intid = id);
        }

        public int Them(TinhhinhXulyVanBanDi tinhhinh)
        {
            return Insert(TinhhinhXulys, tinhhinh, id => tinhhinh.intid = id);
        }

        /// <summary>The send rows of a document to a unit, by the unit's name and the channel.</summary>
        private List<GuiVanban> SendRows(int idvanban, string tendonvi, int intloaivanban, enumGuiVanban.intloaigui intloaigui)
        {
            return Rows(GuiVanbans).Where(p => p.intidvanban == idvanban && p.strtendonvi == tendonvi
                && p.intloaivanban == intloaivanban && p.intloaigui == (int)intloaigui).ToList();
        }

        public int _SaveGuiVanban(int idvanban, int intloaivanban, int? iddonvi, string tendonvi, int intloaigui)
        {
            var row = new GuiVanban { intidvanban = idvanban, intloaivanban = intloaivanban, intiddonvi = iddonvi, strtendonvi = tendonvi, intloaigui = intloaigui };
            return Insert(GuiVanbans, row, id => row.intid = id);
        }

        public int UpdateTrangthaiNhan(int idvanban, string madinhdanh, string tendonvi, int intloaivanban, enumGuiVanban.inttrangthaiphanhoi trangthai, DateTime ngayphanhoi, enumGuiVanban.intloaigui intloaigui)
        {
            var rows = SendRows(idvanban, tendonvi, intloaivanban, intloaigui);
            rows.ForEach(p => { p.inttrangthaiphanhoi = (int)trangthai; p.strngayphanhoi = ngayphanhoi; });
            return rows.Count;
        }

        public int getIdGuiVanban(int idvanban, string madinhdanh, string tendonvi, int intloaivanban, enumGuiVanban.intloaigui intloaigui)
        {
            var row = SendRows(idvanban, tendonvi, intloaivanban, intloaigui).LastOrDefault();
            return row == null ? 0 : row.intid;
        }

        public string SetPathUpload(string uploadType)
        {
            var folder = Path.Combine(SitesFolder, Name, "Upload", uploadType, DateTime.Now.ToString("yyyy'/'MM'/'dd", CultureInfo.InvariantCulture));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public string GetFolderDownload(string uploadTypeFolder, DateTime ngaycapnhat)
        {
            return "/" + Name + "/Upload/" + uploadTypeFolder + "/" + ngaycapnhat.ToString("yyyy'/'MM'/'dd", CultureInfo.InvariantCulture);
        }

        public string SaveAttachment(int idmail, string filename, string folder)
        {
            return Path.Combine(folder, idmail + "_" + Path.GetFileName(filename));
        }

        public int InsertAttachment(int idmail, string filePath, string filename, int intloai)
        {
            var row = new MailAttachment { intidmail = idmail, strduongdan = filePath, strtenfile = filename, intloai = intloai };
            return Insert(MailAttachments, row, id => row.intid = id);
        }

        public int UpdateVBDT(int idvanban, int inttrangthai)
        {
            lock (TrangthaiVBDT) TrangthaiVBDT[idvanban] = inttrangthai;
            return 1;
        }

        public void Error(string message)
        {
            lock (Log) Log.Add(message);
        }

        public int GetUserId()
        {
            return UserId;
        }
    }
}
