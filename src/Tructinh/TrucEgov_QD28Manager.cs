/*
 * Exchanges documents with a provincial SOAP gateway (NSSGatewayServiceSoapService) in both
 * directions. Incoming document messages are fetched, decoded, stored as Vanbandenmail records
 * with their downloaded attachments, answered with a status message and then acknowledged with
 * updateReceiveFinish. Incoming status messages are matched to Vanbandi records and written as
 * GuiVanban state changes plus TinhhinhXulyVanBanDi rows. Outgoing send, update, replace and
 * retrieve messages are built as XML strings whose content part is Base64-encoded, after the
 * attachments have been uploaded over HTTP so their returned file ids can be listed. The entry
 * points read gateway settings from the config repository, open a proxy with those credentials and
 * usually fetch the gateway's organisation list, which maps gateway codes to names and edxmlCode
 * values. Many failures are reported back with updateErrorMessage and recorded in the
 * Tructinh_Error table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using QLVB.Common.Sessions;
using QLVB.Common.Logging;
using QLVB.Domain.Abstract;
using QLVB.Domain.Entities;
using QLVB.DTO.Truclienthongtinh;
using QLVB.Truclienthong.Egov_QD28;
using System.Threading.Tasks;
using System.Web;
using DTOTrucegov;
using QLVB.Core.Contract;
using QLVB.DTO;
using QLVB.Common.Date;
using QLVB.Common.Utilities;

namespace QLVB.Truclienthong.Tructinh
{
    public class TrucEgov_QD28Manager : ITrucEgov_QD28Manager
    {
        #region properties
        private ITinhchatvanbanRepository _tinhchatRepo;
        private IHoibaovanbanRepository _hoibaovanbanRepo;
        /// <summary>
        /// Reads Vanbanden records by id, both to find the linked document when writing outgoing
        /// content and to find the mail record behind a status sent by SendStatusAsync.
        /// </summary>
        private IVanbandenRepository _vbdenRepo;
        private IVanbandiRepository _vbdiRepo;
        /// <summary>
        /// This repository is only used to load the mail record behind a linked Vanbanden when the
        /// chidao fields of outgoing content are filled; new mail records and status lookups go
        /// through _vanbandenmailRepository instead.
        /// </summary>
        private IVanbandenmailRepository _vbdenmailRepo;
        /// <summary>
        /// PhanloaiVanban rows are matched by name on receipt, case-insensitively and among active
        /// rows only, and by id through GetLoaiVB when outgoing content is built.
        /// </summary>
        private IPhanloaiVanbanRepository _phanloaiVanbanRepository;
        /// <summary>
        /// Tinhchatvanban lookups for dokhan go through this field: by name among active rows when
        /// a document is received, and by id among all rows when one is sent.
        /// </summary>
        private ITinhchatvanbanRepository _tinhchatvanbanRepository;
        private IAttachVanbanRepository _attachVanbanRepository;
        private ILogger _logger;
        /// <summary>
        /// Supplies the current user id, whose Canbo record provides staff name, phone, email and
        /// department for status messages and business blocks.
        /// </summary>
        private ISessionServices _session;
        private ICanboRepository _canboRepo;
        private IFileManager _fileManager;
        /// <summary>
        /// Gateway settings are read through GetConfig on every call, with the keys
        /// TrucLienthongTinh, UsernameTrucTinh, PasswordTrucTinh, MaDonviTrucTinh, MaDinhDanh and
        /// TenDonviTrucTinh; nothing is cached in this class.
        /// </summary>
        private IConfigRepository _configRepo;
        private ITochucdoitacRepository _tochucRepo;
        private IMailFormatManager _mailFormatManager;
        private IVanbandientuManager _vbdtManager;
        /// <summary>
        /// Target of _LogErrorTructinh, which records gateway error replies and, for replace and
        /// retrieve sends, also the outgoing XML and the raw gateway reply.
        /// </summary>
        private ITructinhErrorRepository _tructinhErrorRepo;
        /// <summary>
        /// Holds the optional copies of received content written by _LogVBDenTructinh; their ids
        /// let a later parse failure mark the copy through UpdateTrangthai.
        /// </summary>
        private IMailInboxRepository _mailInboxRepo;
        private IMailOutboxRepository _mailOutboxRepo;
        private IVanbandenmailRepository _vanbandenmailRepository;
        /// <summary>
        /// GuiVanban send records: written per recipient through _vbdtManager when a document is
        /// sent, read by stored organisation name for update and retrieval, and updated when a
        /// status arrives.
        /// </summary>
        private IGuiVanbanRepository _guivbRepo;
        private ITinhhinhXulyVanBanDiReponsitory _tinhhinhxulyvanbandiRepo;
        /// <summary>
        /// Staff lookups by user id in the status builders and in _getStaffInfo and
        /// _Get_TenNguoi_Phongban use this field.
        /// </summary>
        private ICanboRepository _canboRepository;
        private IDonviManager _donviManager;
        #endregion
        #region constructors
        /// <summary>
        /// Each dependency is stored exactly as given; there are no null checks, so a missing
        /// dependency only surfaces when a method first uses it.
        /// </summary>
        public TrucEgov_QD28Manager(ITinhchatvanbanRepository tinhchatRepo,
                            IHoibaovanbanRepository hoibaovanbanRepo,
                            IVanbandenRepository vbdenRepo,
                            IVanbandiRepository vbdiRepo,
                            IVanbandenmailRepository vbdenmailRepo,
                            IPhanloaiVanbanRepository phanloaiVanbanRepository,
                            ITinhchatvanbanRepository tinhchatvanbanRepository,
                            IAttachVanbanRepository attachVanbanRepository,
                            ICanboRepository canboRepo,
                            ILogger logger,
                            ISessionServices session,
                            IFileManager fileManager, IConfigRepository configRepo,
                            ITochucdoitacRepository tochucRepo,
                            IMailFormatManager mailFormatManager,
                            IVanbandientuManager vbdtManager,
                            ITructinhErrorRepository tructinhErrorRepo,
                            IMailInboxRepository mailInboxRepo,
                            IMailOutboxRepository mailOutboxRepo,
                            IVanbandenmailRepository vanbandenmailRepository,
                            IGuiVanbanRepository guivbRepo, ITinhhinhXulyVanBanDiReponsitory tinhhinhxulyvanbandiRepo, ICanboRepository canboRepository, IDonviManager donviManager)
        {
            _tinhchatRepo = tinhchatRepo;
            _hoibaovanbanRepo = hoibaovanbanRepo;
            _vbdenRepo = vbdenRepo;
            _vbdiRepo = vbdiRepo;
            _vbdenmailRepo = vbdenmailRepo;
            _phanloaiVanbanRepository = phanloaiVanbanRepository;
            _tinhchatvanbanRepository = tinhchatvanbanRepository;
            _attachVanbanRepository = attachVanbanRepository;
            _canboRepo = canboRepo;
            _logger = logger;
            _session = session;
            _fileManager = fileManager;
            _configRepo = configRepo;
            _tochucRepo = tochucRepo;
            _mailFormatManager = mailFormatManager;
            _vbdtManager = vbdtManager;
            _tructinhErrorRepo = tructinhErrorRepo;
            _mailInboxRepo = mailInboxRepo;
            _mailOutboxRepo = mailOutboxRepo;
            _vanbandenmailRepository = vanbandenmailRepository;
            _guivbRepo = guivbRepo;
            _tinhhinhxulyvanbandiRepo = tinhhinhxulyvanbandiRepo;
            _canboRepository = canboRepository;
            _donviManager = donviManager;
        }
        #endregion
        /// <summary>
        /// Public way to get a ready proxy, reading its settings through _GetConfigTruc.
        /// NetworkCredential.GetCredential returns the same credential object whatever the URI and
        /// scheme, so the proxy ends up with the configured user name and password; the Uri is
        /// still parsed, which throws for a malformed gateway address.
        /// </summary>
        public NSSGatewayServiceSoapService ConnectGateway()
        {
            try
            {
                var config = this._GetConfigTruc();
                var webService = new NSSGatewayServiceSoapService
                {
                    Url = config.TrucLienthongTinh
                };
                var t = new NetworkCredential(config.UsernameTrucTinh,
                                    config.PasswordTrucTinh);
                var myUri = new Uri(config.TrucLienthongTinh);
                var credential = t.GetCredential(myUri, "Basic");
                webService.Credentials = credential;
                return webService;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same proxy setup as ConnectGateway, but from a ConfigTructinh the caller already loaded,
        /// so one config read can serve the proxy, the organisation list and the message builders
        /// of a single operation.
        /// </summary>
        private NSSGatewayServiceSoapService _ConnectGateway(ConfigTructinh tructinh)
        {
            try
            {
                var webService = new NSSGatewayServiceSoapService
                {
                    Url = tructinh.weburl
                };
                var t = new NetworkCredential(tructinh.username,
                                    tructinh.password);
                var myUri = new Uri(tructinh.weburl);
                var credential = t.GetCredential(myUri, "Basic");
                webService.Credentials = credential;
                return webService;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the four gateway settings into a ConfigTruclienthong; any exception from the
        /// config repository yields null instead of propagating.
        /// </summary>
        private ConfigTruclienthong _GetConfigTruc()
        {
            try
            {
                return new ConfigTruclienthong()
                {
                    TrucLienthongTinh = this._configRepo.GetConfig("TrucLienthongTinh"),
                    UsernameTrucTinh = this._configRepo.GetConfig("UsernameTrucTinh"),
                    PasswordTrucTinh = this._configRepo.GetConfig("PasswordTrucTinh"),
                    MaDonviTrucTinh = this._configRepo.GetConfig("MaDonviTrucTinh"),
                };
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads the same four keys as _GetConfigTruc plus MaDinhDanh (stored as
        /// MadinhdanhChinhphu) and TenDonviTrucTinh (stored as Tendonvi). MadinhdanhTructinh is
        /// written as sending-system-id and ma-noi-phat-hanh, while MadinhdanhChinhphu is the first
        /// part of every van-ban-goc-id built for outgoing content.
        /// </summary>
        private ConfigTructinh _GetConfigTructinh()
        {
            try
            {
                return new ConfigTructinh()
                {
                    weburl = this._configRepo.GetConfig("TrucLienthongTinh"),
                    username = this._configRepo.GetConfig("UsernameTrucTinh"),
                    password = this._configRepo.GetConfig("PasswordTrucTinh"),
                    MadinhdanhTructinh = this._configRepo.GetConfig("MaDonviTrucTinh"),
                    MadinhdanhChinhphu = this._configRepo.GetConfig("MaDinhDanh"),
                    Tendonvi = this._configRepo.GetConfig("TenDonviTrucTinh"),

                };
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Asks the gateway for its organisation list, deserialises each entry with TrucFormat,
        /// tags it with ChuanLienThong 2803 and puts the entry whose code equals MaDonviTrucTinh at
        /// the front. Example: entries A, H, B with H configured give H, A, B; if two entries
        /// carried that code, the later one would end up first. The call is synchronous and hits
        /// the gateway every time.
        /// </summary>
        public List<OrganizationVM> GetAllOrganization()
        {
            try
            {
                List<OrganizationVM> AllDonvi = new List<OrganizationVM>();
                var tructinh = this.ConnectGateway();
                var orgs = tructinh.getOrganizations("1");
                OrganizationVM obj;
                var madonviTrucTinh = this._configRepo.GetConfig("MaDonviTrucTinh");
                foreach (var item in orgs)
                {
                    obj = TrucFormat.Deserialize<OrganizationVM>(item);
                    obj.ChuanLienThong = 2803;
                    if (madonviTrucTinh == obj.code)
                    {
                        AllDonvi.Insert(0, obj);
                    }
                    else
                    {
                        AllDonvi.Add(obj);
                    }
                }
                return AllDonvi;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same list and ordering as GetAllOrganization, but the proxy and home code come from the
        /// caller, and the blocking SOAP call runs on a pool thread through Task.Run so callers can
        /// await it.
        /// </summary>
        private async Task<List<OrganizationVM>> _GetAllOrganization(NSSGatewayServiceSoapService webService, ConfigTructinh tructinh)
        {
            try
            {
                List<OrganizationVM> AllDonvi = new List<OrganizationVM>();
                var madonviTrucTinh = tructinh.MadinhdanhTructinh;
                string[] orgs = await Task.Run(() => { return webService.getOrganizations("1"); });
                OrganizationVM obj;
                foreach (var item in orgs)
                {
                    obj = TrucFormat.Deserialize<OrganizationVM>(item);
                    obj.ChuanLienThong = 2803;
                    if (madonviTrucTinh == obj.code)
                    {
                        AllDonvi.Insert(0, obj);
                    }
                    else
                    {
                        AllDonvi.Add(obj);
                    }
                }
                return AllDonvi;
            }
            catch
            {
                throw;
            }
        }
        //lấy danh sách mã văn bản nhận được
        public async Task<ResultFunction> NhanVanbanAsync()
        {
            // kq is returned with id -1 whatever happens below; the outcome of each message shows
            // only in the logs, the stored records and the gateway acknowledgements.
            ResultFunction kq = new ResultFunction() { id = -1 };
            var tructinh = this._GetConfigTructinh();
            var webService = this._ConnectGateway(tructinh);
            var documenttype = "1.1.0.1";
            var messageIdsByDocument = webService.getReceivedMessageIdsByDocumentType(documenttype);
            // Caps how many messages one run handles: at most 10 per run.
            int VBDTPerRequest = 10;
            int dem = 0;
            // Messages are handled one after another: each _NhanVBByMessageId call is awaited
            // before the next id is taken, and fetch or parse failures of one message are handled
            // inside that call so the loop continues.
            foreach (var item in messageIdsByDocument)
            {
                if (dem >= VBDTPerRequest) break;
                dem++;
                await this._NhanVBByMessageId(item, webService, tructinh);
            }
            return kq;
        }
        /// <summary>
        /// Handles one incoming document message end to end: fetch and decode, optional inbox copy,
        /// parse, save the Vanbandenmail record, download attachments, then send status 01 and
        /// acknowledge. It returns true only when it reached the acknowledgement; every earlier
        /// exit leaves the message unacknowledged on the gateway.
        /// </summary>
        private async Task<bool> _NhanVBByMessageId(string messageIdsByDocument, NSSGatewayServiceSoapService webService, ConfigTructinh tructinh)
        {
            bool rs = false;
            var xml = string.Empty;
            QlvbReceivedMessage objMessage = null;
            var attachfiles = string.Empty;
            try
            {
                // The raw reply is kept because it is parsed twice: once into QlvbReceivedMessage
                // and once by TrucFormat.getAttachFile for the attachment list.
                attachfiles = webService.getMessageByMessageId(messageIdsByDocument);
                objMessage = TrucFormat.Deserialize<QlvbReceivedMessage>(attachfiles);
                //lấy danh sách tên các file
                objMessage.attachfiles = TrucFormat.getAttachFile(attachfiles);
                // The content field carries the document XML in Base64; a bad Base64 string or an
                // envelope that fails to deserialise lands in the catch below.
                xml = TrucFormat.Base64Decode(objMessage.content);
            }
            catch (Exception ex)
            {
                // The error goes back to the gateway first, and whatever updateErrorMessage
                // returns is what gets stored in the error table with type 1.
                var errorMess = webService.updateErrorMessage(messageIdsByDocument, ex.Message);
                this._LogErrorTructinh(messageIdsByDocument, errorMess, 1);
                return rs;
            }
            // The header is only used for the inbox copy. Example: senddate 1000, sender A and
            // receiver B give "senddate:1000 sendid:A receiveid:B".
            var header = "senddate:" + objMessage.senddate + " sendid:" + objMessage.sendingsystemid + " receiveid:" + objMessage.receivingsystemid;
            // Returns the inbox row id when AppSettings.IsLogVBDTDen is on and otherwise 0; the id
            // is only needed by _UpdateLogVBDenTructinh on a parse failure, which ignores 0.
            var inttrangthai = this._LogVBDenTructinh(messageIdsByDocument, xml, header);
            //convert xml to objec
            QlvbDocument objDocument = null;
            try
            {
                objDocument = TrucFormat.Deserialize<QlvbDocument>(xml);
            }
            catch (Exception ex)
            {
                // The inbox copy of the XML that failed to parse is marked with state 0 before the
                // error is reported to the gateway and logged with type 1.
                this._UpdateLogVBDenTructinh(inttrangthai, 0);
                this._logger.Error("xml truc tinh: " + ex.Message);
                var errorMess = webService.updateErrorMessage(messageIdsByDocument, ex.Message);
                this._LogErrorTructinh(messageIdsByDocument, errorMess, 1);
                return rs;
            }
            // A deserialiser that returns null instead of throwing ends here with no gateway
            // report, so such a message is neither acknowledged nor reported.
            if (objDocument == null)
            {
                return rs;
            }
            // The attachment list from the envelope is copied onto the document because _SaveVB
            // and _SaveFileAttach both read it from objDocument.
            objDocument.attachfiles = objMessage.attachfiles;
            //Lưu vào csdl
            var savevb = _SaveVB(objDocument, objMessage);
            var issavefile = await this._SaveFileAttach(objDocument, objMessage, savevb, webService, messageIdsByDocument);
            // issavefile turns false as soon as one download fails; then no status is sent and the
            // message is not acknowledged.
            if (issavefile)
            {
                StatusVB statusNhan = new StatusVB();
                // Status 01 carries a fixed staff name and the configured unit name; when both are
                // non-empty, _GetQlvbReceiveStatus keeps them instead of falling back to the
                // session user.
                statusNhan.status = "01";
                statusNhan.strmota = "Phần mềm đã nhận văn bản";
                statusNhan.strhoten = "Phần mềm QLVB";
                statusNhan.phong = this._configRepo.GetConfig("TenDonviTrucTinh");
                await this._SendStatusAsyncByIdMail(savevb, statusNhan);
                // The acknowledgement is sent only after the status send has been awaited, so
                // updateReceiveFinish always follows the status message.
                await Task.Run(() => { return webService.updateReceiveFinish(messageIdsByDocument); });
                rs = true;
            }
            return rs;
        }
        /// <summary>
        /// Maps a parsed incoming document onto a new Vanbandenmail and inserts it, returning the
        /// value of Them, which callers use as the record id. Fields the document does not supply,
        /// or that do not parse, are left unset instead of causing a failure.
        /// </summary>
        private int _SaveVB(QlvbDocument objDocument, QlvbReceivedMessage objReceivedMessage)
        {
            // Unix epoch in UTC, used to turn millisecond timestamps from the gateway into
            // DateTime values.
            DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            Vanbandenmail vbdenmail = new Vanbandenmail();
            if (!string.IsNullOrWhiteSpace(objDocument.tenloaivanban))
            {
                // Matching is by name, case-insensitive through ToLower on both sides, among
                // active rows only; an unknown name leaves intidphanloaivanbanden unset.
                var phanloai = this._phanloaiVanbanRepository.GetActivePhanloaiVanbans.FirstOrDefault(x => x.strtenvanban.ToLower() == objDocument.tenloaivanban.ToLower());
                if (phanloai != null)
                {
                    vbdenmail.intidphanloaivanbanden = phanloai.intid;
                }
            }
            if (!string.IsNullOrWhiteSpace(objDocument.dokhan))
            {
                // Matched the same way against active Tinhchatvanban names, with the row id stored
                // in intkhan.
                var tinhchat = this._tinhchatvanbanRepository.GetActiveTinhchatvanbans.FirstOrDefault(x => x.strtentinhchatvb.ToLower() == objDocument.dokhan.ToLower());
                if (tinhchat != null)
                {
                    vbdenmail.intkhan = tinhchat.intid;
                }
            }
            if (!string.IsNullOrWhiteSpace(objDocument.vanbangocid))
            {
                vbdenmail.strvanbangocid = objDocument.vanbangocid;
            }
            try
            {
                // The send date comes from the envelope when present: a number is read as
                // milliseconds since the epoch and converted to local time, otherwise dd/MM/yyyy
                // is tried. Example: 86,400,000 is exactly one day after the epoch in UTC, then
                // shifted by the server's offset. Without an envelope date, ngaybanhanhchidao from
                // the document is tried as dd/MM/yyyy.
                if (!string.IsNullOrEmpty(objReceivedMessage.senddate))
                {
                    double ms = 0;
                    if (double.TryParse(objReceivedMessage.senddate, out ms))
                    {
                        vbdenmail.strngayguivb = dateBegin.AddMilliseconds(ms).ToLocalTime();
                    }
                    else
                    {
                        DateTime result;
                        if (DateTime.TryParseExact(objReceivedMessage.senddate, "dd/MM/yyyy",
                          System.Globalization.CultureInfo.InvariantCulture,
                          System.Globalization.DateTimeStyles.None, out result))
                        {
                            vbdenmail.strngayguivb = result;
                        }

                    }
                }
                else
                {
                    DateTime result;
                    if (DateTime.TryParseExact(objDocument.ngaybanhanhchidao, "dd/MM/yyyy",
                          System.Globalization.CultureInfo.InvariantCulture,
                          System.Globalization.DateTimeStyles.None, out result))
                    {
                        vbdenmail.strngayguivb = result;
                    }
                }

            }
            catch (Exception ex)
            {
                this._logger.Error("Error trục tỉnh: ngày gửi" + ex.Message);
            }

            vbdenmail.strtrichyeu = objDocument.noidungtrichyeu;
            // strngaynhanvb is the local time of saving, not a value from the message.
            vbdenmail.strngaynhanvb = DateTime.Now;
            try
            {
                double ms = 0;

                // A numeric ngayphathanh is read as epoch milliseconds and kept in UTC, without
                // the local conversion used for the send date. If the result is not at hour 0 UTC,
                // one day is added: a value at 17:00 UTC is stored as 17:00 UTC on the following
                // day, while one at 00:00 UTC is kept. The text fallback uses dd/MM/yyyy with the
                // current culture.
                if (double.TryParse(objDocument.ngayphathanh, out ms))
                {
                    vbdenmail.strngayky = dateBegin.AddMilliseconds(ms);
                    if (vbdenmail.strngayky.Value.Hour != 0)
                    {
                        vbdenmail.strngayky = dateBegin.AddMilliseconds(ms).AddDays(1);
                    }
                }
                else
                {
                    DateTime result;

                    if (DateTime.TryParseExact(objDocument.ngayphathanh, "dd/MM/yyyy", null,
                       System.Globalization.DateTimeStyles.None, out result))
                    {
                        vbdenmail.strngayky = result;
                    }
                }
            }
            catch (Exception ex)
            {
                this._logger.Error("Error trục tỉnh: ngày phát hành" + ex.Message);
            }
            vbdenmail.strkyhieu = objDocument.sokyhieuvanban;
            // The sender code prefers manoiphathanh from the document and falls back to the
            // envelope's sendingsystemid; it is stored in strmadinhdanh, which later status
            // messages use as their receiving-system-id.
            var madinhdanh = vbdenmail.strmadinhdanh = (!string.IsNullOrEmpty(objDocument.manoiphathanh)) ? objDocument.manoiphathanh : objReceivedMessage.sendingsystemid;
            // GetAllOrganization makes a fresh gateway call for every saved document just to
            // resolve this sender name.
            var donvigui = this.GetAllOrganization().FirstOrDefault(x => x.code == madinhdanh);
            // The sender name from the document wins. The organisation list is used only when the
            // document has no name; a sender missing from the list leaves the name empty.
            vbdenmail.strnoiguivb = (!string.IsNullOrEmpty(objDocument.tennoiphathanh)) ? objDocument.tennoiphathanh : (donvigui != null ? donvigui.name : null);
            vbdenmail.strnguoiky = objDocument.nguoiky;
            int soso;
            // soto and soban are stored only when they parse as int; soso is reused for both
            // parses.
            if (int.TryParse(objDocument.soto, out soso))
            {
                vbdenmail.intsoto = soso;
            }
            if (int.TryParse(objDocument.soban, out soso))
            {
                vbdenmail.intsoban = soso;
            }

            // This marker is what _GetQlvbReceiveStatus requires, and what the content writers
            // check to translate a stored gateway code into an edxmlCode.
            vbdenmail.intnhanvanbantu = enumVanbandenmail.intnhanvanbantu.Truclienthongtinh;
            // intattach starts from the parsed list; _SaveFileAttach resets it to
            // Khongcotepdinhkem when none of the listed files could be stored.
            vbdenmail.intattach = (objDocument.attachfiles != null && objDocument.attachfiles.Count > 0) ? (int)enumVanbandenmail.intattach.Danhsachtepdinhkem : (int)enumVanbandenmail.intattach.Khongcotepdinhkem;

            //Lưu vào db
            return _vanbandenmailRepository.Them(vbdenmail);
        }


        /// <summary>
        /// Downloads every listed attachment of the saved record and registers each one with
        /// InsertAttachment. When idmail is not positive or the list is empty nothing happens and
        /// the result stays true. The result turns false only when getting the path, the download
        /// URL or the bytes throws; a failure while writing the file or inserting its row is logged
        /// but keeps the result true.
        /// </summary>
        private async Task<Boolean> _SaveFileAttach(QlvbDocument objDocument, QlvbReceivedMessage objReceivedMessage, int idmail, NSSGatewayServiceSoapService webService, string messageIdsByDocument)
        {
            Boolean rs = true;
            WebClient myWebClient = new WebClient();
            if (idmail > 0)
            {
                //có file đính kèm
                if (objDocument.attachfiles != null && objDocument.attachfiles.Count > 0)
                {
                    int demfile = 0;
                    foreach (var attachFile in objDocument.attachfiles)
                    {
                        try
                        {
                            string filename = attachFile.filename; //tên file gốc

                            // SaveAttachment gives the local path for this record and original
                            // file name inside the upload folder returned for Email.
                            string filePath = _mailFormatManager.SaveAttachment(idmail, filename, this._fileManager.SetPathUpload("Email"));

                            //url download file
                            var downloadUrl = webService.getDownloadFileURL(TrucFormat.GetIPAddress(), attachFile.attachfileid);
                            // DownloadData reads the whole file into memory before it is written
                            // to disk.
                            byte[] data = myWebClient.DownloadData(downloadUrl);
                            try
                            {
                                File.WriteAllBytes(filePath, data);
                                var insertRs = _mailFormatManager.InsertAttachment(idmail, filePath, filename, (int)VanbandenAttachs.enumLoai.File_dinh_kem);
                                if (insertRs > 0)
                                {
                                    // demfile counts only files that were both written and
                                    // registered.
                                    demfile++;
                                }
                            }
                            catch (Exception ex)
                            {
                                var messageorr = "Lỗi save file trục tỉnh: " + filePath + ex.Message;
                                this._logger.Error(messageorr);
                                this._LogErrorTructinh(messageIdsByDocument, filePath, 1);
                            }
                        }
                        catch (Exception ex)
                        {
                            rs = false;
                            this._logger.Error(ex.Message);
                            // The report names the failing attachfileid; the remaining files of
                            // the message are still tried.
                            var errorMess = webService.updateErrorMessage(messageIdsByDocument, "Error download file: " + ex.Message + ", File ID: " + attachFile.attachfileid);
                            this._LogErrorTructinh(messageIdsByDocument, errorMess, 1);
                        }
                    }
                    // Example: three files where one download fails and two are stored give
                    // demfile 2, so intattach stays set, but the method returns false and the
                    // caller skips the status and the acknowledgement.
                    if (demfile == 0)
                    {
                        this._vanbandenmailRepository.UpdateIntAttach(idmail, enumVanbandenmail.intattach.Khongcotepdinhkem);
                    }
                }
            }
            return rs;
        }

        /// <summary>
        /// Processes a single message id through the same path as the batch receive, with its own
        /// config read and proxy; kq.id is set to -1 and not changed afterwards.
        /// </summary>
        public ResultFunction NhanVBByMessageID(string messageid)
        {
            ResultFunction kq = new ResultFunction();
            kq.id = -1;
            var tructinh = this._GetConfigTructinh();
            var webService = this._ConnectGateway(tructinh);
            this._NhanVBByMessageId(messageid, webService, tructinh);
            return kq;
        }
        public async void ReceiveStatusAsync()
        {
            try
            {
                var tructinh = this._GetConfigTructinh();
                var webService = this._ConnectGateway(tructinh);
                var documenttype = "6.1.0.1";
                var receivedMessageIdsByDocument = webService.getReceivedMessageIdsByDocumentType(documenttype);
                // Returning on an empty list skips the organisation fetch when there is nothing to
                // apply.
                if (receivedMessageIdsByDocument == null || receivedMessageIdsByDocument.Count() == 0) return;
                var orgs = await _GetAllOrganization(webService, tructinh);
                foreach (var item in receivedMessageIdsByDocument)
                {
                    try
                    {
                        Envelope status = null;
                        QlvbReceivedMessage objMessageStatus = null;
                        try
                        {
                            var messagebyMessageId = webService.getMessageByMessageId(item);
                            objMessageStatus = TrucFormat.Deserialize<QlvbReceivedMessage>(messagebyMessageId);
                            var xml = TrucFormat.Base64Decode(objMessageStatus.content);
                            // Status content may arrive without an XML declaration; a UTF-8 one is
                            // prepended before deserialising into Envelope, and content already
                            // starting with it is left as it is.
                            if (!xml.StartsWith("<?xml version="))
                            {
                                xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml;
                            }
                            status = TrucFormat.Deserialize<Envelope>(xml);
                        }
                        catch (Exception ex)
                        {
                            var errorMess = webService.updateErrorMessage(item, ex.Message);
                            this._LogErrorTructinh(item, errorMess, 2);
                        }
                        // status is still null after a failed fetch or parse, which the catch
                        // above already reported, so the message is skipped.
                        if (status == null)
                        {
                            continue;
                        }
                        // Awaited, so a status that cannot be applied is reported by the catch
                        // below.
                        await this._SaveVBStatus(status, objMessageStatus,orgs, webService, item);
                    }
                    catch (Exception ex)
                    {
                        var errorMess = webService.updateErrorMessage(item, ex.Message);
                        this._LogErrorTructinh(item, errorMess, 2);
                    }
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Turns one status Envelope into a GuiVanban state change and a TinhhinhXulyVanBanDi row,
        /// then acknowledges or reports the message. The sending organisation is taken from the
        /// envelope's sendingsystemid, and the document from DocumentId or from its number and
        /// symbol.
        /// </summary>
        private async Task _SaveVBStatus(Envelope status, QlvbReceivedMessage objMessageStatus, List<OrganizationVM> orgs, NSSGatewayServiceSoapService webService, string messageIdsByDocument)
        {
            int idvanbandi;
            var stt = status.Header.Status;
            var res = stt.ResponseFor;
            // Slashes are trimmed from both ends of the code. A code such as /QD, which is how the
            // builders in this class write a document with no number, becomes QD and can then
            // match the intso == null branch below.
            var sokyhieu = res.Code.Trim('/');
            var madinhdanhdonvi = objMessageStatus.sendingsystemid;
            var strmaxuly = stt.StatusCode;
            var vanbanguiid = stt.ResponseFor.DocumentId;
            // StaffInfo is optional; without it the staff name, department, phone and email are
            // stored as empty strings.
            var strnguoixuly = (stt.StaffInfo != null) ? stt.StaffInfo.Staff : string.Empty;
            var strphongban = (stt.StaffInfo != null) ? stt.StaffInfo.Department : string.Empty;
            var strdienthoai = (stt.StaffInfo != null) ? stt.StaffInfo.Mobile : string.Empty;
            var stremail = (stt.StaffInfo != null) ? stt.StaffInfo.Email : string.Empty;
            var strdiengiai = stt.Description;
            // A missing DocumentId becomes an empty string, so int.TryParse below fails and the
            // number-and-symbol search is used.
            if (vanbanguiid == null) vanbanguiid = string.Empty;
            // strngayxuly defaults to now and is overwritten by each source that parses, so the
            // last successful one wins: first the envelope send date, then the status Timestamp.
            DateTime strngayxuly = DateTime.Now;

            try
            {
                if (!string.IsNullOrEmpty(objMessageStatus.senddate))
                {
                    double ms = 0;
                    // The epoch value is kept in UTC here, unlike the send date in _SaveVB, which
                    // is converted to local time.
                    if (double.TryParse(objMessageStatus.senddate, out ms))
                    {
                        DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                        strngayxuly = dateBegin.AddMilliseconds(ms);
                    }
                    else
                    {
                        DateTime result;
                        if (DateTime.TryParseExact(objMessageStatus.senddate, "dd/MM/yyyy",
                          System.Globalization.CultureInfo.InvariantCulture,
                          System.Globalization.DateTimeStyles.None, out result))
                        {
                            strngayxuly = result;
                        }

                    }
                }
            }
            catch
            {

            }

            try
            {
                if (!string.IsNullOrWhiteSpace(status.Header.Status.Timestamp))
                {
                    DateTime dtengayxuly;
                    // Timestamp is tried as dd/MM/yyyy HH:mm:ss and then as yyyy/MM/dd HH:mm:ss,
                    // the pattern this class writes into its own status messages.
                    if (DateTime.TryParseExact(status.Header.Status.Timestamp, "dd/MM/yyyy HH:mm:ss",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dtengayxuly))
                    {
                        strngayxuly = dtengayxuly;
                    }
                    else if (DateTime.TryParseExact(status.Header.Status.Timestamp, "yyyy/MM/dd HH:mm:ss",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dtengayxuly))
                    {
                        strngayxuly = dtengayxuly;
                    }
                }
            }
            catch
            {
            }


            Vanbandi vbdi = null;
            // A numeric DocumentId is taken as the local Vanbandi id. Otherwise the code is
            // compared with intso/strkyhieu, or with strkyhieu alone when intso is null, and the
            // most recently signed match wins. Example: intso 12 and strkyhieu QD-UB match the
            // code 12/QD-UB.
            if (int.TryParse(vanbanguiid, out idvanbandi))
            {
                vbdi = this._vbdiRepo.Vanbandis.FirstOrDefault(p => p.intid == idvanbandi);
            }
            else
            {
                vbdi = this._vbdiRepo.Vanbandis.OrderByDescending(x => x.strngayky).FirstOrDefault(p => (p.intso != null && (p.intso + "/" + p.strkyhieu) == sokyhieu) || (p.intso == null && p.strkyhieu == sokyhieu));
            }
            if (vbdi != null)
            {

                // The sending organisation must be in the list; when it is not, nothing is
                // updated, acknowledged or reported, and the message stays unacknowledged.
                var madinhdanhdonvigui = orgs.FirstOrDefault(x => x.code == madinhdanhdonvi);
                if (madinhdanhdonvigui != null)
                {
                    // StatusCode is parsed as an int and cast straight to inttrangthaiphanhoi, so
                    // it must be numeric; the organisation name stored with the state comes from
                    // the list, not from the envelope.
                    var updateStatus = this._guivbRepo.UpdateTrangthaiNhan(vbdi.intid, madinhdanhdonvi, madinhdanhdonvigui.name, 2, (enumGuiVanban.inttrangthaiphanhoi)int.Parse(strmaxuly),
                        strngayxuly, enumGuiVanban.intloaigui.Tructinhthongtinh);
                    // The new row is tied to the send record that getIdGuiVanban finds with the
                    // same document id, code, name, 2 and send type as the state update above.
                    TinhhinhXulyVanBanDi objTinhHinhXuLy = new TinhhinhXulyVanBanDi()
                    {
                        strmaxuly = strmaxuly,
                        strnguoixuly = strnguoixuly,
                        strphongban = strphongban,
                        strdienthoai = strdienthoai,
                        stremail = stremail,
                        strdiengiai = strdiengiai,
                        strngayxuly = strngayxuly,
                        intidguivanban = _tinhhinhxulyvanbandiRepo.getIdGuiVanban(vbdi.intid, madinhdanhdonvi, madinhdanhdonvigui.name, 2, enumGuiVanban.intloaigui.Tructinhthongtinh)
                    };
                    var insertRs = this._tinhhinhxulyvanbandiRepo.Them(objTinhHinhXuLy);
                    // The message is acknowledged only when both the update and the insert return
                    // a positive value; otherwise the fixed text Can't find Organization is
                    // reported, whichever of the two failed.
                    if (updateStatus > 0 && insertRs > 0)
                    {
                        await Task.Run(() =>
                        {
                            return webService.updateReceiveFinish(messageIdsByDocument);
                        });
                    }
                    else
                    {
                        var errorMess = await Task.Run(() =>
                        {
                            return webService.updateErrorMessage(messageIdsByDocument, "Can't find Organization");
                        });
                        this._LogErrorTructinh(messageIdsByDocument, errorMess, 2);
                    }

                }
            }
            else
            {
                // With no matching document the message is reported as Can't find document and
                // logged with type 2.
                var errorMess = await Task.Run(() =>
                {
                    return webService.updateErrorMessage(messageIdsByDocument, "Can't find document");
                });
                this._LogErrorTructinh(messageIdsByDocument, errorMess, 2);
            }
        }
        /// <summary>
        /// Synchronous variant of _SaveVBStatus. It returns the outcome in a ResultFunction and does
        /// not talk to the gateway. Only the "dd/MM/yyyy HH:mm:ss" timestamp layout is accepted
        /// here.
        /// </summary>
        private ResultFunction _CapnhatTinhhinhxuly(Envelope status, List<OrganizationVM> orgs, QlvbReceivedMessage objMessageStatus)
        {
            int idvanbandi;
            ResultFunction kq = new ResultFunction();
            var stt = status.Header.Status;
            var res = stt.ResponseFor;
            var sokyhieu = res.Code.Trim('/');
            var madinhdanhdonvi = objMessageStatus.sendingsystemid;
            var strmaxuly = stt.StatusCode;
            var vanbanguiid = stt.ResponseFor.DocumentId;
            var strnguoixuly = (stt.StaffInfo != null) ? stt.StaffInfo.Staff : string.Empty;
            var strphongban = (stt.StaffInfo != null) ? stt.StaffInfo.Department : string.Empty;
            var strdiengiai = stt.Description;
            if (vanbanguiid == null) vanbanguiid = string.Empty;
            // Same date precedence as _SaveVBStatus: now, then the envelope send date, then a
            // Timestamp in the dd/MM/yyyy HH:mm:ss layout.
            DateTime strngayxuly = DateTime.Now;
            if (!string.IsNullOrEmpty(objMessageStatus.senddate))
            {
                double ms = 0;
                if (double.TryParse(objMessageStatus.senddate, out ms))
                {
                    DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    strngayxuly = dateBegin.AddMilliseconds(ms);
                }
                else
                {
                    DateTime result;
                    if (DateTime.TryParseExact(objMessageStatus.senddate, "dd/MM/yyyy",
                      System.Globalization.CultureInfo.InvariantCulture,
                      System.Globalization.DateTimeStyles.None, out result))
                    {
                        strngayxuly = result;
                    }

                }
            }
            if (!string.IsNullOrWhiteSpace(status.Header.Status.Timestamp))
            {
                DateTime dtengayxuly;
                if (DateTime.TryParseExact(status.Header.Status.Timestamp, "dd/MM/yyyy HH:mm:ss",
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out dtengayxuly))
                {
                    strngayxuly = dtengayxuly;
                }
            }

            Vanbandi vbdi = null;
            if (int.TryParse(vanbanguiid, out idvanbandi))
            {
                vbdi = _vbdiRepo.Vanbandis.FirstOrDefault(p => p.intid == idvanbandi);
            }
            else
            {
                vbdi = _vbdiRepo.Vanbandis.OrderByDescending(x => x.strngayky).FirstOrDefault(p => (p.intso != null && (p.intso + "/" + p.strkyhieu) == sokyhieu) || (p.intso == null && p.strkyhieu == sokyhieu));
            }
            if (vbdi != null)
            {

                var madinhdanhdonvigui = orgs.FirstOrDefault(x => x.code == madinhdanhdonvi);
                // When the sending organisation is not in orgs, kq keeps the values of a freshly
                // created ResultFunction and no message is set.
                if (madinhdanhdonvigui != null)
                {
                    var updateStatus = _guivbRepo.UpdateTrangthaiNhan(vbdi.intid, madinhdanhdonvi, madinhdanhdonvigui.name, 2, (enumGuiVanban.inttrangthaiphanhoi)int.Parse(strmaxuly), strngayxuly, enumGuiVanban.intloaigui.Tructinhthongtinh);
                    // Unlike the row written by _SaveVBStatus, this one carries no phone or email.
                    TinhhinhXulyVanBanDi objTinhHinhXuLy = new TinhhinhXulyVanBanDi()
                    {
                        strmaxuly = strmaxuly,
                        strnguoixuly = strnguoixuly,
                        strphongban = strphongban,
                        strdiengiai = strdiengiai,
                        strngayxuly = strngayxuly,
                        intidguivanban = this._tinhhinhxulyvanbandiRepo.getIdGuiVanban(vbdi.intid, madinhdanhdonvi, madinhdanhdonvigui.name, 2, enumGuiVanban.intloaigui.Tructinhthongtinh)
                    };
                    var insertRs = this._tinhhinhxulyvanbandiRepo.Them(objTinhHinhXuLy);
                    // id 1 means both writes succeeded; id 0 with the fixed message means at least
                    // one of them did not.
                    if (updateStatus > 0 && insertRs > 0)
                    {
                        kq.id = 1;
                    }
                    else
                    {
                        kq.id = 0;
                        kq.message = "Can't find Organization";
                    }
                }
            }
            else
            {
                kq.id = 0;
                kq.message = "Can't find document";
            }

            return kq;

        }
        /// <summary>
        /// Sends an outgoing document to the given recipients and returns whether the gateway accepted
        /// it. The send records are written locally before the gateway call, so they exist even when
        /// sendMessage throws or the gateway refuses the message.
        /// </summary>
        public async Task<Boolean> GuiVanBanAsync(int idvanban, IList<OrganizationVM> noiNhan)
        {

            try
            {
                var tructinh = this._GetConfigTructinh();
                var webService = this._ConnectGateway(tructinh);
                // The organisation list is fetched synchronously here and reused for the content,
                // the chidao lookup and the recipient names.
                var orgs = this.GetAllOrganization();
                var documenttype = "1.1.0.1";
                // dataXML is the builder's task, which also uploads the attachments; its Result is
                // read inside the Task.Run below, so the gateway call waits for the finished
                // message. A failed build logs the error and yields null, which is then what
                // sendMessage receives.
                var dataXML = this._GetStringXMLGuiVB(idvanban, noiNhan, webService, orgs, tructinh, documenttype);
                ////Cập nhật mail định dạng ngày gửi...
                this._mailFormatManager.UpdateVBDT(idvanban, 2);
                foreach (OrganizationVM donvi in noiNhan)
                {
                    // Each recipient gets a send record: the partner organisation id when one has
                    // strmatructinh equal to the recipient code, else null, and the name from the
                    // gateway list matched on trimmed codes, else the name passed in.
                    var donvinhan = this._tochucRepo.GetAllTochucdoitacs.FirstOrDefault(x => x.strmatructinh == donvi.code);
                    var chuyen = orgs.FirstOrDefault(x => x.code.Trim() == donvi.code.Trim());
                    if (donvinhan == null)
                    {
                        this._vbdtManager._SaveGuiVanban(idvanban, 2, null, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                    }
                    else
                    {
                        this._vbdtManager._SaveGuiVanban(idvanban, 2, donvinhan.intid, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                    }
                }
                string messageResultString = await Task.Run(() => { return webService.sendMessage(dataXML.Result); });
                // The gateway's reply is JSON. Only an http_code of "200" counts as sent.
                return JsonConvert.DeserializeObject<messageReturn>(messageResultString).http_code == "200";
            }
            catch (Exception ex)
            {
                this._logger.Error(ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// Builds the outer message for a new document of the given type: attachments are uploaded
        /// first so their file ids can be listed, then recipient codes, sender code, send time,
        /// number and symbol, abstract and Base64 content are each wrapped in CDATA. Any exception,
        /// including one from a missing Vanbandi, is logged and returns null.
        /// </summary>
        private async Task<string> _GetStringXMLGuiVB(int idvanbandi, IList<OrganizationVM> noiNhan, NSSGatewayServiceSoapService webService, List<OrganizationVM> orgs, ConfigTructinh tructinh, string documenttype)
        {
            try
            {
                var vanbandi = this._vbdiRepo.Vanbandis.FirstOrDefault(x => x.intid == idvanbandi);
                var urlAttachFile = webService.getUploadFileURL(TrucFormat.GetIPAddress());
                StringBuilder strbdocuments = await this._AddFileAttach(vanbandi.intid, tructinh, new StringBuilder(), urlAttachFile);

                StringBuilder strb = new StringBuilder();
                //Get DanhSachNoiNhan (chuỗi)
                string danhsach = "";
                // Recipient codes are joined with semicolons and a code already in the string is
                // skipped: A, B, A gives A;B; and then A;B once the trailing semicolon is trimmed.
                foreach (var item in noiNhan)
                {
                    if (!danhsach.Contains(item.code + ";"))
                    {
                        danhsach += item.code + ";";
                    }
                }
                danhsach = danhsach.TrimEnd(";".ToCharArray());
                //Get ThongTinChung
                string donvigui = "";
                donvigui = tructinh.MadinhdanhTructinh;
                string thongtingui = WriteVanBanDiToXml(vanbandi, tructinh, orgs);
                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // send-date is milliseconds since the epoch in UTC; for example, 90 seconds after
                // the epoch would be written as 90000.
                long result = (long)(dt - dateBegin).TotalMilliseconds;
                strb = new StringBuilder();
                strb.Append("<message>");
                strb.Append("<required-answer><![CDATA[0]]></required-answer>");
                strb.Append("<send-date><![CDATA[" + result + "]]></send-date>");
                strb.Append("<sending-system-id><![CDATA[" + donvigui + "]]></sending-system-id>");
                strb.Append("<receiving-system-id><![CDATA[" + danhsach + "]]></receiving-system-id>");
                strb.Append("<document-type><![CDATA[" + documenttype + "]]></document-type>");
                // With intso null the code is written with a leading slash, such as /QD.
                strb.Append("<document-code><![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]></document-code>");
                strb.Append("<description><![CDATA[" + vanbandi.strtrichyeu + "]]></description>");
                strb.Append("<content><![CDATA[" + thongtingui + "]]></content>");
                strb.Append(strbdocuments);

                strb.Append("</message>");

                return strb.ToString();
            }
            catch (Exception ex)
            {
                this._logger.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds the van-ban-qua-mang XML for an outgoing document and returns it Base64-encoded
        /// for the content element. Issuer name and code come from config, type name and code from
        /// PhanloaiVanban, dokhan from Tinhchatvanban, and the chidao fields are filled only when
        /// the document is linked to a Vanbanden that has a mail record.
        /// </summary>
        private String WriteVanBanDiToXml(Vanbandi vanbandi, ConfigTructinh tructinh, List<OrganizationVM> AllDonvi)
        {
            try
            {
                string strloai = string.Empty, strma = string.Empty;
                string tenNoiPhatHanh = tructinh.Tendonvi;
                string maNoiPhatHanh = tructinh.MadinhdanhTructinh;
                var ngayky = vanbandi.strngayky;
                var dtb = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // ngayphathanh is the signing date minus the UTC epoch in milliseconds; DateTime
                // subtraction ignores Kind, so a local signing date is counted as if it were UTC.
                var ngayphathanh = (long)(ngayky - dtb).TotalMilliseconds;
                string phanloaivanban = string.Empty;
                string chidao = string.Empty;
                string sokyhieuchidao = string.Empty;
                string ngaybanhanhchidao = string.Empty, documentID = string.Empty;

                var bndNhaChinhPhu = tructinh.MadinhdanhChinhphu;

                int idvanban = 0;
                //kiểm tra văn bản đến
                try
                {
                    // When strtraloivanbanso is set, the Hoibaovanban row of type Traloivanbandi
                    // for this document gives the linked Vanbanden id in intRecID. With no such
                    // row, FirstOrDefault returns null, the property access throws, the empty
                    // catch swallows it and idvanban stays 0, which skips the fields below.
                    if (!string.IsNullOrEmpty(vanbandi.strtraloivanbanso))
                    {
                        idvanban = this._hoibaovanbanRepo.Hoibaovanbans.Where(p => p.intTransID == vanbandi.intid && p.intloai == (int)Hoibaovanban.enumLoai.Traloivanbandi).FirstOrDefault().intRecID;
                    }
                }
                catch
                {

                }
                if (idvanban != 0)
                {
                    Vanbanden vbden = this._vbdenRepo.GetVanbandenById(idvanban);
                    if (vbden != null)
                    {
                        if (vbden.intidvanbandenmail != null)
                        {
                            Vanbandenmail vbdenmail = this._vbdenmailRepo.Vanbandenmails.Where(p => p.intid == vbden.intidvanbandenmail).FirstOrDefault();
                            if (vbdenmail != null)
                            {
                                // These fields come from the linked mail record: its signing date
                                // as dd/MM/yyyy, its number and symbol (symbol alone without a
                                // number) and its strvanbangocid.
                                ngaybanhanhchidao = string.Format("{0:dd/MM/yyyy}", vbdenmail.strngayky);
                                if (vbdenmail.intso == null)
                                {
                                    sokyhieuchidao = vbdenmail.strkyhieu;
                                }
                                else
                                {
                                    sokyhieuchidao = vbdenmail.intso + "/" + vbdenmail.strkyhieu;
                                }
                                documentID = vbdenmail.strvanbangocid;
                                if (vbdenmail.strmadinhdanh != null)
                                {
                                    // A record received through this gateway stores a gateway
                                    // code, which is translated to the organisation's edxmlCode;
                                    // for any other source the stored value is used unchanged.
                                    if (vbdenmail.intnhanvanbantu == enumVanbandenmail.intnhanvanbantu.Truclienthongtinh)
                                    {
                                        var t = AllDonvi.FirstOrDefault(x => x.code == vbdenmail.strmadinhdanh);
                                        // A stored code missing from the organisation list
                                        // leaves the directing unit empty.
                                        chidao = t != null ? t.edxmlCode : string.Empty;
                                    }
                                    else
                                    {
                                        chidao = vbdenmail.strmadinhdanh;
                                    }
                                }
                            }
                        }
                    }
                }
                if (vanbandi.intidphanloaivanbandi != null)
                {
                    var phanloai = this._phanloaiVanbanRepository.GetLoaiVB(vanbandi.intidphanloaivanbandi.Value);
                    if (phanloai != null)
                    {
                        strloai = phanloai.strtenvanban;
                        strma = phanloai.strmavanban;
                    }
                }

                if (vanbandi.intidkhan != null)
                {
                    var dokhan = this._tinhchatvanbanRepository.GetAllTinhchatvanbans.FirstOrDefault(x => x.intid == vanbandi.intidkhan);
                    if (dokhan != null)
                    {
                        phanloaivanban = dokhan.strtentinhchatvb;
                    }
                }
                // van-ban-goc-id joins the MaDinhDanh value, the signing date as yyyy/MM/dd and
                // number/symbol with commas. Example: identifier G, number 5 and symbol QD give
                // G,<date>,5/QD.
                var vanbangocid = bndNhaChinhPhu + "," + string.Format("{0:yyyy/MM/dd}", ngayky) + "," + vanbandi.intso + "/" + vanbandi.strkyhieu;

                // Each value is placed in a CDATA section with a space on each side, and the
                // fields this class does not fill are sent empty or as 0.
                return TrucFormat.Base64Encode(@"<?xml version=""1.0"" encoding=""UTF-8""?>" + "<van-ban-qua-mang>" +
                                                        "<ten-loai-van-ban> <![CDATA[" + strloai + "]]> </ten-loai-van-ban>" +
                                                        "<ma-loai-van-ban> <![CDATA[" + strma + "]]> </ma-loai-van-ban>" +
                                                        "<so-ky-hieu-van-ban> <![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]> </so-ky-hieu-van-ban>" +
                                                        "<ten-noi-phat-hanh> <![CDATA[" + tenNoiPhatHanh + "]]> </ten-noi-phat-hanh>" +
                                                        "<ma-noi-phat-hanh> <![CDATA[" + maNoiPhatHanh + "]]> </ma-noi-phat-hanh>" +
                                                        "<ngay-phat-hanh> <![CDATA[" + ngayphathanh + "]]> </ngay-phat-hanh>" +
                                                        "<nguoi-ky> <![CDATA[" + vanbandi.strnguoiky + "]]> </nguoi-ky>" +
                                                        "<noi-dung-trich-yeu> <![CDATA[" + vanbandi.strtrichyeu + "]]> </noi-dung-trich-yeu>" +
                                                        "<ten-cap-gui> <![CDATA[]]> </ten-cap-gui>" +
                                                        "<ma-cap-gui> <![CDATA[]]> </ma-cap-gui>" +
                                                        "<truong-mo-rong> <![CDATA[]]> </truong-mo-rong>" +
                                                        "<van-ban-goc-id> <![CDATA[" + vanbangocid + "]]> </van-ban-goc-id>" +
                                                        "<ma-phong-ban-so-hoa> <![CDATA[]]> </ma-phong-ban-so-hoa>" +
                                                        "<thu-tu-so-hoa> <![CDATA[0]]> </thu-tu-so-hoa>" +
                                                        "<ma-nguoi-so-hoa> <![CDATA[]]> </ma-nguoi-so-hoa>" +
                                                        "<trang-thai-tep-tin-dinh-kem> <![CDATA[]]> </trang-thai-tep-tin-dinh-kem>" +
                                                        "<thu-tu-gui> <![CDATA[0]]> </thu-tu-gui>" +
                                                        "<chuc-vu-nguoi-ky> <![CDATA[]]> </chuc-vu-nguoi-ky>" +
                                                        "<so-to> <![CDATA[" + vanbandi.intsoto + "]]> </so-to>" +
                                                        "<so-ban> <![CDATA[" + vanbandi.intsoban + "]]> </so-ban>" +
                                                        "<do-khan> <![CDATA[" + phanloaivanban + "]]> </do-khan>" +
                                                        "<phan-loai-van-ban> <![CDATA[0]]> </phan-loai-van-ban>" +
                                                        "<thoi-han-chi-dao> <![CDATA[0]]> </thoi-han-chi-dao>" +
                                                        "<don-vi-chi-dao> <![CDATA[" + chidao + "]]> </don-vi-chi-dao>" +
                                                        "<so-phat-hanh-chi-dao> <![CDATA[" + sokyhieuchidao + "]]> </so-phat-hanh-chi-dao>" +
                                                        "<ngay-ban-hanh-chi-dao> <![CDATA[" + ngaybanhanhchidao + "]]> </ngay-ban-hanh-chi-dao>" +
                                                        "<documentID> <![CDATA[" + documentID + "]]> </documentID>" +
                                                    " </van-ban-qua-mang>");
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Sends each status in the list for the incoming document's mail record. It returns true
        /// as soon as the gateway has accepted one, and false when the document has no mail record
        /// or the gateway accepted none.
        /// </summary>
        public async Task<bool> SendStatusAsync(int idvanban, List<StatusVB> status)
        {
            bool rs = false;
            var vb = this._vbdenRepo.GetVanbandenById(idvanban);
            if (vb != null && vb.intidvanbandenmail > 0)
            {
                foreach (var item in status)
                {
                    if (await this._SendStatusAsyncByIdMail(vb.intidvanbandenmail.Value, item))
                    {
                        rs = true;
                    }
                }
            }
            return rs;
        }
        /// <summary>
        /// Reads the configuration and fetches the organisation list again on each call, then sends
        /// one status message for one mail record. It returns whether the gateway accepted it.
        /// </summary>
        private async Task<bool> _SendStatusAsyncByIdMail(int idmail, StatusVB status)
        {
            var tructinh = this._GetConfigTructinh();
            var webService = this._ConnectGateway(tructinh);
            // The organisation list is fetched again for every status, so SendStatusAsync with
            // several statuses fetches it several times.
            var orgs = await this._GetAllOrganization(webService, tructinh);
            var message = this._GetQlvbReceiveStatus(idmail, status.status, status.strmota, status.strhoten, status.phong, webService, tructinh, orgs);
            var data = this._BuildXmlQlvbObject(message);
            // The gateway's reply is JSON. Only an http_code of "200" counts as sent.
            return JsonConvert.DeserializeObject<messageReturn>(webService.sendMessage(data)).http_code == "200";
        }
        /// <summary>
        /// Wraps a QlvbReceivedMessage into the outer XML that sendMessage takes. Values go into
        /// CDATA except description, which is inserted as is; the status builders pass an
        /// HTML-encoded abstract there. Title, department, attachment and option elements are
        /// fixed, and signature is empty because none of the builders here set it. A null message
        /// throws at the first field access.
        /// </summary>
        private string _BuildXmlQlvbObject(QlvbReceivedMessage message)
        {
            StringBuilder strb = new StringBuilder();
            //Tạo phần đầu file xml để gửi
            strb.Append("<message>");
            strb.Append("<required-answer><![CDATA[0]]></required-answer>");
            strb.AppendFormat("<send-date><![CDATA[{0}]]></send-date>", message.senddate);
            strb.AppendFormat("<sending-system-id><![CDATA[{0}]]></sending-system-id>", message.sendingsystemid);
            strb.AppendFormat("<receiving-system-id><![CDATA[{0}]]></receiving-system-id>", message.receivingsystemid);
            strb.AppendFormat("<document-type><![CDATA[{0}]]></document-type>", message.documenttype);
            strb.AppendFormat("<document-code><![CDATA[{0}]]></document-code>", message.documentcode);
            strb.AppendFormat("<description>{0}</description>", message.description);
            strb.AppendFormat("<content><![CDATA[{0}]]></content>", message.content);
            strb.Append("<title />");
            strb.Append("<department-id />");
            strb.Append("<department-send-id />");
            strb.Append("<attach-files />");
            strb.Append("<option><![CDATA[0]]></option>");
            strb.Append("<stateProcess><![CDATA[]]></stateProcess>");
            strb.AppendFormat("<signature><![CDATA[{0}]]></signature>", message.signature);
            strb.Append("<edxml><![CDATA[0]]></edxml>");
            strb.Append("</message>");
            return strb.ToString();
        }
        /// <summary>
        /// Prepares a status message for an incoming document's mail record, addressed back to the
        /// organisation that sent it. It returns null when the record does not exist or was not
        /// received through this gateway, when the record has no sender code, or when anything
        /// throws, such as the home organisation missing from orgs.
        /// </summary>
        private QlvbReceivedMessage _GetQlvbReceiveStatus(int idvanbandenmail, string status, string statusDescription, string nguoi, string phong, NSSGatewayServiceSoapService webService, ConfigTructinh tructinh, List<OrganizationVM> orgs)
        {
            try
            {
                var vanbandenmails = this._vanbandenmailRepository.Vanbandenmails;
                var vbdenmail = vanbandenmails.FirstOrDefault(x => x.intid == idvanbandenmail && x.intnhanvanbantu == enumVanbandenmail.intnhanvanbantu.Truclienthongtinh);
                if (vbdenmail == null)
                {
                    return null;
                }
                string madonviNhan = vbdenmail.strmadinhdanh;
                // A sender's code missing from the organisation list, or an empty government code,
                // is only logged and the message is still built.
                var strMaDonViNhan = orgs.Where(x => x.code == madonviNhan).Select(x => x.edxmlCode).FirstOrDefault();
                if (string.IsNullOrEmpty(strMaDonViNhan))
                {
                    var strlog = "error trạng thái trục tỉnh: mã chính phủ null, mã trục tỉnh: " + madonviNhan;
                    this._LogErrorTructinh(idvanbandenmail.ToString(), strlog, 2);
                }
                var sotenNoiPhatHanh = TrucFormat.HtmEncode(vbdenmail.strnoiguivb);
                // Number and symbol are written as intso/symbol, or the symbol alone without a
                // number; the symbol and the abstract are HTML-encoded because description and the
                // envelope values are not wrapped in CDATA.
                var sokyhieu = vbdenmail.intso + "/" + TrucFormat.HtmEncode(vbdenmail.strkyhieu);
                if (!vbdenmail.intso.HasValue)
                {
                    sokyhieu = TrucFormat.HtmEncode(vbdenmail.strkyhieu);
                }
                var trichyeu = TrucFormat.HtmEncode(vbdenmail.strtrichyeu);
                var vanbangocDIID = vbdenmail.strvanbangocid;
                // PromulgationDate is the mail record's signing date as yyyy/MM/dd, and DocumentId
                // the original id stored when the document was received.
                var vanbangocDIDate = string.Format("{0:yyyy/MM/dd}", vbdenmail.strngayky);

                // This check comes after the code was already used for the lookup and log above;
                // an empty sender code returns null here.
                if (string.IsNullOrEmpty(madonviNhan)) return null;
                var madonviTrucTinh = this._configRepo.GetConfig("MaDonviTrucTinh");
                // The home organisation's edxmlCode becomes From.OrganId; if MaDonviTrucTinh is
                // not in orgs this line throws and the catch returns null.
                var edxmlMaDonvi = orgs.FirstOrDefault(x => x.code == madonviTrucTinh).edxmlCode;
                var tenDonVi = this._configRepo.GetConfig("TenDonviTrucTinh");
                string nguoiXuli = nguoi;
                string phongXuLi = phong;
                var diengiai = string.Empty;
                var email = string.Empty;
                // Staff details fall back to the session user only when the name or department
                // passed in is empty; then the name comes from the Canbo record, phone and email
                // are filled, and the department comes from the user's Donvi or the configured
                // unit name. With no Canbo record both take the configured unit name, and a user
                // without intdonvi keeps the department passed in.
                if (string.IsNullOrEmpty(nguoiXuli) || string.IsNullOrEmpty(phongXuLi))
                {
                    int iduser = this._session.GetUserId();
                    var canbo = this._canboRepository.GetAllCanboByID(iduser);
                    if (canbo != null)
                    {
                        nguoiXuli = canbo.strhoten;
                        // diengiai holds the user's phone and ends up in StaffInfo.Mobile.
                        diengiai = canbo.strdienthoai;
                        email = canbo.stremail;
                        if (canbo.intdonvi != null)
                        {
                            var dv = this._donviManager.GetDonvi(canbo.intdonvi.Value);
                            if (dv != null)
                            {
                                phongXuLi = dv.strtendonvi;
                            }
                            else
                            {
                                phongXuLi = this._configRepo.GetConfig("TenDonviTrucTinh");
                            }
                        }
                    }
                    else
                    {
                        nguoiXuli = this._configRepo.GetConfig("TenDonviTrucTinh");
                        phongXuLi = this._configRepo.GetConfig("TenDonviTrucTinh");
                    }
                }
                // Timestamp is local time as yyyy/MM/dd HH:mm:ss, one of the two layouts
                // _SaveVBStatus accepts from the other side.
                Envelope envelope = new Envelope()
                {
                    Header = new Header()
                    {
                        Status = new Status()
                        {
                            ResponseFor = new ResponseFor()
                            {
                                Code = sokyhieu,
                                OrganId = strMaDonViNhan,
                                PromulgationDate = vanbangocDIDate,
                                DocumentId = vanbangocDIID
                            },
                            From = new From()
                            {
                                OrganId = edxmlMaDonvi,
                                OrganName = tenDonVi
                            },
                            StatusCode = status,
                            Description = statusDescription,
                            Timestamp = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now),
                            StaffInfo = new StaffInfo()
                            {
                                Staff = nguoiXuli,
                                Department = phongXuLi,
                                Mobile = diengiai,
                                Email = email
                            }
                        }
                    }
                };
                var _content = this.BuildXmlContentStatus(envelope);
                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // senddate is the current UTC epoch milliseconds as text, and receivingsystemid is
                // the stored sender code, so the status goes back to the organisation that sent
                // the document.
                long result = (long)(dt - dateBegin).TotalMilliseconds;
                QlvbReceivedMessage objMessageStatus = new QlvbReceivedMessage()
                {
                    content = _content,
                    senddate = result.ToString(),
                    sendingsystemid = madonviTrucTinh,
                    receivingsystemid = madonviNhan,
                    documenttype = "6.1.0.1",
                    documentcode = sokyhieu,
                    description = trichyeu,
                };

                return objMessageStatus;
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Serialises the Envelope into the SOAP status document used as message content and
        /// returns it Base64-encoded. Values are inserted with AppendFormat and no escaping, a
        /// missing StaffInfo yields empty staff elements, and ResponseFor and From must both be
        /// set.
        /// </summary>
        private string BuildXmlContentStatus(Envelope status)
        {
            var xmlStatus = new StringBuilder();
            xmlStatus.Append("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\">");
            xmlStatus.Append("<SOAP-ENV:Header>");
            xmlStatus.Append("<edXML:Status xmlns:edXML=\"http://schemas.xmlsoap.org/soap/envelope/\">");
            xmlStatus.Append("<edXML:ResponseFor>");
            xmlStatus.AppendFormat("<edXML:OrganId>{0}</edXML:OrganId>", status.Header.Status.ResponseFor.OrganId);
            xmlStatus.AppendFormat("<edXML:Code>{0}</edXML:Code>", status.Header.Status.ResponseFor.Code);
            xmlStatus.AppendFormat("<edXML:PromulgationDate>{0}</edXML:PromulgationDate>", status.Header.Status.ResponseFor.PromulgationDate);
            xmlStatus.AppendFormat("<edXML:DocumentId>{0}</edXML:DocumentId>", status.Header.Status.ResponseFor.DocumentId);
            xmlStatus.Append("</edXML:ResponseFor>");
            xmlStatus.Append("<edXML:From>");
            xmlStatus.AppendFormat("<edXML:OrganId>{0}</edXML:OrganId>", status.Header.Status.From.OrganId);
            xmlStatus.AppendFormat("<edXML:OrganName>{0}</edXML:OrganName>", status.Header.Status.From.OrganName);
            xmlStatus.Append("<edXML:OrganizationInCharge />");
            xmlStatus.Append("<edXML:OrganAdd />");
            xmlStatus.Append("<edXML:Email />");
            xmlStatus.Append("<edXML:Telephone />");
            xmlStatus.Append("<edXML:Fax />");
            xmlStatus.Append("<edXML:Website />");
            xmlStatus.Append("</edXML:From>");
            xmlStatus.AppendFormat("<edXML:StatusCode>{0}</edXML:StatusCode>", status.Header.Status.StatusCode);
            xmlStatus.AppendFormat("<edXML:Description>{0}</edXML:Description>", status.Header.Status.Description);
            xmlStatus.AppendFormat("<edXML:Timestamp>{0}</edXML:Timestamp>", status.Header.Status.Timestamp);
            xmlStatus.Append("<edXML:StaffInfo>");
            xmlStatus.AppendFormat("<edXML:Department>{0}</edXML:Department>", status.Header.Status.StaffInfo == null ? string.Empty : status.Header.Status.StaffInfo.Department);
            xmlStatus.AppendFormat("<edXML:Staff>{0}</edXML:Staff>", status.Header.Status.StaffInfo == null ? string.Empty : status.Header.Status.StaffInfo.Staff);
            xmlStatus.AppendFormat("<edXML:Mobile>{0}</edXML:Mobile>", status.Header.Status.StaffInfo == null ? string.Empty : status.Header.Status.StaffInfo.Mobile);
            xmlStatus.AppendFormat("<edXML:Email>{0}</edXML:Email>", status.Header.Status.StaffInfo == null ? string.Empty : status.Header.Status.StaffInfo.Email);
            xmlStatus.Append("</edXML:StaffInfo>");
            xmlStatus.Append("</edXML:Status>");
            xmlStatus.Append("</SOAP-ENV:Header>");
            xmlStatus.Append("<SOAP-ENV:Body />");
            xmlStatus.Append("</SOAP-ENV:Envelope>");
            return TrucFormat.Base64Encode(xmlStatus.ToString());
        }
        /// <summary>
        /// Sends status 02 with its fixed description; idvanban is passed on as the Vanbandenmail
        /// id that the builder looks up.
        /// </summary>
        public async Task<ResultFunction> GuiTraVBAsync(int idvanban)
        {
            ResultFunction rs = new ResultFunction();
            StatusVB objStatus = new StatusVB();
            objStatus.status = "02";
            objStatus.strmota = "Gửi nhầm văn bản";
            this._SendStatusAsyncGuitraVB(idvanban, objStatus);
            return rs;
        }
        /// <summary>
        /// Builds and sends one status message with a synchronously fetched organisation list; the
        /// gateway reply is not read.
        /// </summary>
        private async Task _SendStatusAsyncGuitraVB(int idmail, StatusVB status)
        {
            var tructinh = this._GetConfigTructinh();
            var webService = this._ConnectGateway(tructinh);
            var orgs = this.GetAllOrganization();
            var message = this._GetQlvbReceive_GuitraVBDT(idmail, status.status, status.strmota, status.strhoten, status.phong, webService, tructinh, orgs);
            var data = this._BuildXmlQlvbObject(message);
            webService.sendMessage(data);
        }
        /// <summary>
        /// Like _GetQlvbReceiveStatus, but trims trailing semicolons from the stored sender code
        /// and writes a DocumentId built from the home organisation's edxmlCode, signing date and
        /// number/symbol. A missing record makes the strmadinhdanh access throw, which the catch
        /// turns into null.
        /// </summary>
        private QlvbReceivedMessage _GetQlvbReceive_GuitraVBDT(int idvanbandenmail, string status, string statusDescription, string nguoi, string phong, NSSGatewayServiceSoapService webService, ConfigTructinh tructinh, List<OrganizationVM> orgs)
        {
            try
            {
                var vanbandenmails = this._vanbandenmailRepository.Vanbandenmails;
                var vbdenmail = vanbandenmails.Where(x => x.intid == idvanbandenmail && x.intnhanvanbantu == enumVanbandenmail.intnhanvanbantu.Truclienthongtinh).FirstOrDefault();
                string madonviNhan = vbdenmail.strmadinhdanh;
                // Example: a stored code A; becomes A before it is looked up and used as
                // receiving-system-id.
                madonviNhan = madonviNhan.TrimEnd(";".ToCharArray());

                var strMaDonVi = orgs.Where(x => x.code == madonviNhan).Select(x => x.edxmlCode).FirstOrDefault();
                if (string.IsNullOrEmpty(strMaDonVi))
                {
                    var strlog = "error trạng thái trục tỉnh: mã chính phủ null, mã trục tỉnh: " + madonviNhan;
                    this._LogErrorTructinh(idvanbandenmail.ToString(), strlog, 2);
                }

                var sokyhieu = vbdenmail.intso + "/" + TrucFormat.HtmEncode(vbdenmail.strkyhieu);
                if (!vbdenmail.intso.HasValue)
                {
                    sokyhieu = TrucFormat.HtmEncode(vbdenmail.strkyhieu);
                }
                var trichyeu = TrucFormat.HtmEncode(vbdenmail.strtrichyeu);
                if (string.IsNullOrEmpty(madonviNhan)) return null;
                var madonviTrucTinh = this._configRepo.GetConfig("MaDonviTrucTinh");
                var edxmlMaDonvi = orgs.FirstOrDefault(x => x.code == madonviTrucTinh).edxmlCode;
                var tenDonVi = this._configRepo.GetConfig("TenDonviTrucTinh");
                var ngayky = string.Format("{0:yyyy/MM/dd}", vbdenmail.strngayky);
                // ngayky is already a string, and a format specifier on a string argument is
                // ignored, so the date part is the yyyy/MM/dd text from the line above.
                var idvanbangoc = edxmlMaDonvi + "," + string.Format("{0:yyyy/MM/dd}", ngayky) + "," + sokyhieu;
                string nguoiXuli = nguoi;
                string phongXuLi = phong;
                // The values from _Get_TenNguoi_Phongban replace both name and department when
                // either is empty; a user without a Donvi gives an empty department.
                if (string.IsNullOrEmpty(nguoiXuli) || string.IsNullOrEmpty(phongXuLi))
                {
                    foreach (KeyValuePair<string, string> item in this._Get_TenNguoi_Phongban())
                    {
                        if (item.Key == "nguoi")
                        {
                            nguoiXuli = item.Value;
                        }
                        if (item.Key == "phong")
                        {
                            phongXuLi = item.Value;
                        }
                    }

                }
                Envelope envelope = new Envelope()
                {
                    Header = new Header()
                    {
                        Status = new Status()
                        {
                            ResponseFor = new ResponseFor()
                            {
                                Code = sokyhieu,
                                OrganId = strMaDonVi,
                                PromulgationDate = ngayky,
                                DocumentId = idvanbangoc//thuộc tính trả lời văn bản
                            },
                            From = new From()
                            {
                                OrganId = edxmlMaDonvi,
                                OrganName = tenDonVi
                            },
                            StatusCode = status,
                            Description = statusDescription,
                            Timestamp = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now),
                            StaffInfo = new StaffInfo()
                            {
                                Staff = nguoiXuli,
                                Department = phongXuLi,
                                Mobile = "0123456789",
                                Email = "vanthu@coquan.example"
                            }
                        }
                    }
                };
                var _content = this.BuildXmlContentStatus(envelope);
                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                long result = (long)(dt - dateBegin).TotalMilliseconds;
                QlvbReceivedMessage objMessageGuiTra = new QlvbReceivedMessage()
                {
                    content = _content,
                    senddate = result.ToString(),
                    sendingsystemid = madonviTrucTinh,
                    receivingsystemid = madonviNhan,
                    documenttype = "6.1.0.1",
                    documentcode = sokyhieu,
                    description = trichyeu,
                };
                return objMessageGuiTra;
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Sends status 13 for an outgoing document to each organisation recorded as a recipient
        /// through this gateway; nothing is sent when the document id is unknown.
        /// </summary>
        public async Task<ResultFunction> LaylaiVBAsync(int idvanban)
        {
            ResultFunction rs = new ResultFunction();
            StatusVB status = new StatusVB();
            status.status = "13";
            status.strmota = "Lấy lại văn bản do gửi nhầm";
            var vbdi = this._vbdiRepo.GetVBdiById(idvanban);
            if (vbdi != null)
            {
                this._SendStatusAsyncByIdVBDi(vbdi, status);
            }
            return rs;
        }
        private async Task _SendStatusAsyncByIdVBDi(Vanbandi vanbandi, StatusVB status)
        {
            var tructinh = this._GetConfigTructinh();
            var webService = this._ConnectGateway(tructinh);
            var orgs = this.GetAllOrganization();

            // Recipients are found by the organisation names stored on their GuiVanban records of
            // type Tructinhthongtinh and matched to orgs by name; a name not in the list makes
            // donvigui null and the code access throws.
            var guiVanbans = this._guivbRepo.GuiVanbans.Where(p => p.intidvanban == vanbandi.intid && p.intloaigui == (int)enumGuiVanban.intloaigui.Tructinhthongtinh).Select(p => p.strtendonvi).ToList();
            foreach (string _guivb in guiVanbans)
            {
                var donvigui = orgs.FirstOrDefault(p => p.name == _guivb);
                var madonvingon = donvigui.code;
                // The second lookup finds an organisation with the same edxmlCode, so
                // madonvingonCP equals donvigui.edxmlCode.
                var madonvingonCP = orgs.FirstOrDefault(x => x.edxmlCode == donvigui.edxmlCode).edxmlCode;
                var messageSent = this._GetQlvbReceive_LaylaiVBDi(vanbandi, status.status, status.strmota, status.strhoten, status.phong, webService, tructinh, orgs, madonvingonCP, madonvingon);
                var data = this._BuildXmlQlvbObject(messageSent);
                // One status message is sent per recipient, in the order of the send records, and
                // the replies are not read.
                webService.sendMessage(data);
            }


        }
        /// <summary>
        /// Builds the status for one recipient of an outgoing document: ResponseFor names that
        /// document by number and symbol, signing date and an id made of the home organisation's
        /// edxmlCode, date and number/symbol, with OrganId set to the recipient's edxmlCode. Staff
        /// details come from _getStaffInfo for the session user. Any exception is logged and
        /// returns null.
        /// </summary>
        private QlvbReceivedMessage _GetQlvbReceive_LaylaiVBDi(Vanbandi vanbandi, string status, string statusDescription, string nguoi, string phong, NSSGatewayServiceSoapService webService, ConfigTructinh tructinh, List<OrganizationVM> orgs, string madonvinhanchinhphu, string madonviNhan)
        {
            try
            {
                var guiVanbans = this._guivbRepo.GuiVanbans.Where(p => p.intidvanban == vanbandi.intid && p.intloaigui == (int)enumGuiVanban.intloaigui.Tructinhthongtinh).Select(p => p.strtendonvi).ToList();
                foreach (string _guivb in guiVanbans)
                {
                    string tenvb = orgs.FirstOrDefault(p => p.name == _guivb).name;
                }
                madonviNhan = madonviNhan.TrimEnd(";".ToCharArray());

                if (string.IsNullOrEmpty(madonvinhanchinhphu))
                {
                    var strlog = "error trạng thái trục tỉnh: mã chính phủ null, mã trục tỉnh: " + madonviNhan;
                    this._LogErrorTructinh(vanbandi.intid.ToString(), strlog, 2);
                }
                var sokyhieu = vanbandi.intso + "/" + TrucFormat.HtmEncode(vanbandi.strkyhieu);
                if (!vanbandi.intso.HasValue)
                {
                    sokyhieu = TrucFormat.HtmEncode(vanbandi.strkyhieu);
                }
                var trichyeu = TrucFormat.HtmEncode(vanbandi.strtrichyeu);
                if (string.IsNullOrEmpty(madonviNhan)) return null;
                var madonviTrucTinh = this._configRepo.GetConfig("MaDonviTrucTinh");
                var edxmlMaDonvi = orgs.FirstOrDefault(x => x.code == madonviTrucTinh).edxmlCode;
                var tenDonVi = this._configRepo.GetConfig("TenDonviTrucTinh");
                var ngayky = string.Format("{0:yyyy/MM/dd}", vanbandi.strngayky);
                // intso and strkyhieu go into this id unencoded, while Code uses the HTML-encoded
                // symbol.
                var idvanbangoc = edxmlMaDonvi + "," + string.Format("{0:yyyy/MM/dd}", ngayky) + "," + vanbandi.intso + "/" + vanbandi.strkyhieu;
                var info = this._getStaffInfo(_session.GetUserId());
                Envelope envelope = new Envelope()
                {
                    Header = new Header()
                    {
                        Status = new Status()
                        {
                            ResponseFor = new ResponseFor()
                            {
                                Code = sokyhieu,
                                OrganId = madonvinhanchinhphu, //mã chính phủ
                                PromulgationDate = ngayky,
                                DocumentId = idvanbangoc //thuộc tính trả lời văn bản
                            },
                            From = new From()
                            {
                                OrganId = edxmlMaDonvi,
                                OrganName = tenDonVi
                            },
                            StatusCode = status,
                            Description = statusDescription,
                            Timestamp = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now),
                            StaffInfo = new StaffInfo()
                            {
                                Staff = info.Staff,
                                Department = info.Department,
                                Mobile = info.Mobile,
                                Email = info.Email
                            }
                        }
                    }
                };
                var _content = this.BuildXmlContentStatus(envelope);
                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                long result = (long)(dt - dateBegin).TotalMilliseconds;
                QlvbReceivedMessage objMessagestatusVanbanDi = new QlvbReceivedMessage()
                {
                    content = _content,
                    senddate = result.ToString(),
                    sendingsystemid = madonviTrucTinh,
                    receivingsystemid = madonviNhan,
                    documenttype = "6.1.0.1",
                    documentcode = sokyhieu,
                    description = trichyeu,
                };
                return objMessagestatusVanbanDi;

            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends status 13 for an incoming document through SendStatusAsync, which addresses the
        /// organisation that sent it; id is 1 when the gateway accepted it and -1 when it did not
        /// or the document has no mail record.
        /// </summary>
        public async Task<ResultFunction> ThuhoiVBAsync(int idvanban)
        {
            ResultFunction kq = new ResultFunction();
            List<StatusVB> lst = new List<StatusVB>();
            StatusVB objStatus = new StatusVB();
            objStatus.status = "13";
            objStatus.strmota = "Lấy lại văn bản do gửi nhầm";
            lst.Add(objStatus);
            var rs = await this.SendStatusAsync(idvanban, lst);
            kq.id = rs ? 1 : -1;
            return kq;
        }
        /// <summary>
        /// Sends an update message for an outgoing document and writes a send record per recipient.
        /// Unlike GuiVanBanAsync, sendMessage runs before the records are written, so a throwing
        /// send leaves no new records while a refused one still writes them. The result is id 1
        /// with an empty message on http_code 200, otherwise id -1 with the raw reply.
        /// </summary>
        public ResultFunction GuiCapnhatVanBanAsync(int idvanban, IList<OrganizationVM> noiNhan)
        {

            try
            {
                var tructinh = this._GetConfigTructinh();
                var webService = this._ConnectGateway(tructinh);
                var orgs = this.GetAllOrganization();
                var dataXML = this._GetStringXMLCapnhatVB(idvanban, noiNhan, webService, orgs, tructinh);
                // dataXML.Result blocks until the builder, including its attachment uploads, has
                // finished.
                var messageResultString = webService.sendMessage(dataXML.Result);
                ////Cập nhật mail định dạng ngày gửi...
                this._mailFormatManager.UpdateVBDT(idvanban, 2);
                foreach (OrganizationVM donvi in noiNhan)
                {
                    var donvinhan = this._tochucRepo.GetAllTochucdoitacs.FirstOrDefault(x => x.strmatructinh == donvi.code);
                    var chuyen = orgs.FirstOrDefault(x => x.code.Trim() == donvi.code.Trim());
                    if (donvinhan == null)
                    {
                        this._vbdtManager._SaveGuiVanban(idvanban, 2, null, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                    }
                    else
                    {
                        this._vbdtManager._SaveGuiVanban(idvanban, 2, donvinhan.intid, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                    }

                }
                var messageResult = JsonConvert.DeserializeObject<messageReturn>(messageResultString);
                var success = messageResult.http_code == "200";
                return new ResultFunction() { id = success ? 1 : -1, message = success ? "" : messageResultString };
            }
            catch (Exception ex)
            {
                this._logger.Error(ex.Message);
                throw ex;
            }

        }
        private async Task<string> _GetStringXMLCapnhatVB(int idvanbandi, IList<OrganizationVM> noiNhan, NSSGatewayServiceSoapService webService, List<OrganizationVM> orgs, ConfigTructinh tructinh)
        {
            try
            {
                var vanbandi = this._vbdiRepo.Vanbandis.FirstOrDefault(x => x.intid == idvanbandi);
                var urlAttachFile = webService.getUploadFileURL(TrucFormat.GetIPAddress());
                StringBuilder strbdocuments = await this._AddFileAttach(vanbandi.intid, tructinh, new StringBuilder(), urlAttachFile);

                StringBuilder strb = new StringBuilder();

                //Get DanhSachNoiNhan (chuỗi)
                string danhsach = "";
                foreach (var item in noiNhan)
                {
                    if (!danhsach.Contains(item.code + ";"))
                    {
                        danhsach += item.code + ";";
                    }
                }
                danhsach = danhsach.TrimEnd(";".ToCharArray());
                //Get ThongTinChung
                string donvigui = "";
                donvigui = tructinh.MadinhdanhTructinh;
                string thongtingui = WriteCapnhatVanBanDiToXml(vanbandi, tructinh, orgs, noiNhan);
                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                long result = (long)(dt - dateBegin)
                                .TotalMilliseconds;

                strb = new StringBuilder();
                strb.Append("<message>");
                strb.Append("<required-answer><![CDATA[0]]></required-answer>");
                strb.Append("<send-date><![CDATA[" + result + "]]></send-date>");
                strb.Append("<sending-system-id><![CDATA[" + donvigui + "]]></sending-system-id>");
                strb.Append("<receiving-system-id><![CDATA[" + danhsach + "]]></receiving-system-id>");
                strb.Append("<document-type><![CDATA[1.1.0.11]]></document-type>");
                strb.Append("<document-code><![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]></document-code>");
                strb.Append("<description><![CDATA[" + vanbandi.strtrichyeu + "]]></description>");
                strb.Append("<content><![CDATA[" + thongtingui + "]]></content>");
                strb.Append(strbdocuments);
                strb.Append("</message>");
                return strb.ToString();
            }
            catch (Exception ex)
            {
                this._logger.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Builds the same van-ban-qua-mang fields as WriteVanBanDiToXml, then appends a business
        /// block describing the update before closing the root and Base64-encoding the whole
        /// string.
        /// </summary>
        private String WriteCapnhatVanBanDiToXml(Vanbandi vanbandi, ConfigTructinh tructinh, List<OrganizationVM> AllDonvi, IList<OrganizationVM> noiNhan)
        {
            try
            {
                string strloai = string.Empty, strma = string.Empty;
                string tenNoiPhatHanh = tructinh.Tendonvi;
                string maNoiPhatHanh = tructinh.MadinhdanhTructinh;
                var ngayky = vanbandi.strngayky;
                var dtb = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                var ngayphathanh = (long)(ngayky - dtb).TotalMilliseconds;
                string phanloaivanban = string.Empty, documentID = string.Empty;
                string chidao = string.Empty;
                string sokyhieuchidao = string.Empty;
                string ngaybanhanhchidao = string.Empty;

                var bndNhaChinhPhu = tructinh.MadinhdanhChinhphu;

                int idvanban = 0;
                //kiểm tra văn bản đến
                try
                {
                    if (!string.IsNullOrEmpty(vanbandi.strtraloivanbanso))
                    {
                        idvanban = this._hoibaovanbanRepo.Hoibaovanbans.Where(p => p.intTransID == vanbandi.intid && p.intloai == (int)Hoibaovanban.enumLoai.Traloivanbandi).FirstOrDefault().intRecID;
                    }

                }
                catch
                {

                }
                if (idvanban != 0)
                {
                    Vanbanden vbden = this._vbdenRepo.GetVanbandenById(idvanban);
                    if (vbden != null)
                    {
                        if (vbden.intidvanbandenmail != null)
                        {
                            Vanbandenmail vbdenmail = this._vbdenmailRepo.Vanbandenmails.Where(p => p.intid == vbden.intidvanbandenmail).FirstOrDefault();
                            if (vbdenmail != null)
                            {
                                ngaybanhanhchidao = string.Format("{0:dd/MM/yyyy}", vbdenmail.strngayky);
                                if (vbdenmail.intso == null)
                                {
                                    sokyhieuchidao = vbdenmail.strkyhieu;
                                }
                                else
                                {
                                    sokyhieuchidao = vbdenmail.intso + "/" + vbdenmail.strkyhieu;
                                }
                                documentID = vbdenmail.strvanbangocid;
                                if (vbdenmail.strmadinhdanh != null)
                                {
                                    if (vbdenmail.intnhanvanbantu == enumVanbandenmail.intnhanvanbantu.Truclienthongtinh)
                                    {
                                        var t = AllDonvi.FirstOrDefault(x => x.code == vbdenmail.strmadinhdanh);
                                        chidao = t != null ? t.edxmlCode : string.Empty;
                                    }
                                    else
                                    {
                                        chidao = vbdenmail.strmadinhdanh;
                                    }
                                }
                            }
                        }
                    }
                }
                if (vanbandi.intidphanloaivanbandi != null)
                {
                    var phanloai = this._phanloaiVanbanRepository.GetLoaiVB(vanbandi.intidphanloaivanbandi.Value);
                    if (phanloai != null)
                    {
                        strloai = phanloai.strtenvanban;
                        strma = phanloai.strmavanban;
                    }
                }

                if (vanbandi.intidkhan != null)
                {
                    var dokhan = this._tinhchatvanbanRepository.GetAllTinhchatvanbans.FirstOrDefault(x => x.intid == vanbandi.intidkhan);
                    if (dokhan != null)
                    {
                        phanloaivanban = dokhan.strtentinhchatvb;
                    }
                }
                var vanbangocid = bndNhaChinhPhu + "," + string.Format("{0:yyyy/MM/dd}", ngayky) + "," + vanbandi.intso + "/" + vanbandi.strkyhieu;

                // xmlStart leaves the root element open so the business block can follow inside
                // it.
                var xmlStart = @"<?xml version=""1.0"" encoding=""UTF-8""?>" + "<van-ban-qua-mang>" +
                                                        "<ten-loai-van-ban> <![CDATA[" + strloai + "]]> </ten-loai-van-ban>" +
                                                        "<ma-loai-van-ban> <![CDATA[" + strma + "]]> </ma-loai-van-ban>" +
                                                        "<so-ky-hieu-van-ban> <![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]> </so-ky-hieu-van-ban>" +
                                                        "<ten-noi-phat-hanh> <![CDATA[" + tenNoiPhatHanh + "]]> </ten-noi-phat-hanh>" +
                                                        "<ma-noi-phat-hanh> <![CDATA[" + maNoiPhatHanh + "]]> </ma-noi-phat-hanh>" +
                                                        "<ngay-phat-hanh> <![CDATA[" + ngayphathanh + "]]> </ngay-phat-hanh>" +
                                                        "<nguoi-ky> <![CDATA[" + vanbandi.strnguoiky + "]]> </nguoi-ky>" +
                                                        "<noi-dung-trich-yeu> <![CDATA[" + vanbandi.strtrichyeu + "]]> </noi-dung-trich-yeu>" +
                                                        "<ten-cap-gui> <![CDATA[]]> </ten-cap-gui>" +
                                                        "<ma-cap-gui> <![CDATA[]]> </ma-cap-gui>" +
                                                        "<truong-mo-rong> <![CDATA[]]> </truong-mo-rong>" +
                                                        "<van-ban-goc-id> <![CDATA[" + vanbangocid + "]]> </van-ban-goc-id>" +
                                                        "<ma-phong-ban-so-hoa> <![CDATA[]]> </ma-phong-ban-so-hoa>" +
                                                        "<thu-tu-so-hoa> <![CDATA[0]]> </thu-tu-so-hoa>" +
                                                        "<ma-nguoi-so-hoa> <![CDATA[]]> </ma-nguoi-so-hoa>" +
                                                        "<trang-thai-tep-tin-dinh-kem> <![CDATA[]]> </trang-thai-tep-tin-dinh-kem>" +
                                                        "<thu-tu-gui> <![CDATA[0]]> </thu-tu-gui>" +
                                                        "<chuc-vu-nguoi-ky> <![CDATA[]]> </chuc-vu-nguoi-ky>" +
                                                        "<so-to> <![CDATA[" + vanbandi.intsoto + "]]> </so-to>" +
                                                        "<so-ban> <![CDATA[" + vanbandi.intsoban + "]]> </so-ban>" +
                                                        "<do-khan> <![CDATA[" + phanloaivanban + "]]> </do-khan>" +
                                                        "<phan-loai-van-ban> <![CDATA[0]]> </phan-loai-van-ban>" +
                                                        "<thoi-han-chi-dao> <![CDATA[0]]> </thoi-han-chi-dao>" +
                                                        "<don-vi-chi-dao> <![CDATA[" + chidao + "]]> </don-vi-chi-dao>" +
                                                        "<so-phat-hanh-chi-dao> <![CDATA[" + sokyhieuchidao + "]]> </so-phat-hanh-chi-dao>" +
                                                        "<ngay-ban-hanh-chi-dao> <![CDATA[" + ngaybanhanhchidao + "]]> </ngay-ban-hanh-chi-dao>" +
                                                        "<documentID> <![CDATA[" + documentID + "]]> </documentID>";


                var staffinfo = this._getStaffInfo(_session.GetUserId());
                // donvinoinhan are the organisations already recorded as recipients, matched by
                // name; donvihientai are those requested now, matched by code. Entries not found
                // in the list become null.
                var donvinoinhan = this._GetDonviDagui(vanbandi, AllDonvi);

                var donvihientai = this._getDonvihientai(AllDonvi, noiNhan.ToList());

                // Example: recorded X and Y and requested Y and Z give Z as added and X as
                // removed; isCapnhatdonvi is true when either list is non-empty.
                var donvithem = this._getDonviThem(donvinoinhan, donvihientai);
                var donvibot = this._getDonviBot(donvinoinhan, donvihientai);
                bool isCapnhatdonvi = false;
                if (donvithem.Count() > 0)
                {
                    isCapnhatdonvi = true;
                }
                if (donvibot.Count() > 0)
                {
                    isCapnhatdonvi = true;
                }
                // isCapnhatFile is passed as true on every update, so document-info is written as
                // 1.
                var xmlEng = xmlStart + this._GetXMlCapnhatVB(vanbangoc_id: vanbangocid, phongban: staffinfo.Department, nguoigui: staffinfo.Staff, email: staffinfo.Email, mobile: staffinfo.Mobile, isCapnhatFile: true, isCapnhatDonvi: isCapnhatdonvi, donvithem: donvithem, donvibot: donvibot) + "</van-ban-qua-mang>";
                return TrucFormat.Base64Encode(xmlEng);


            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// Writes the business block for an update: UPDATE_DOC type, a fixed reason, paper 0, the
        /// document's id and flags for file and receiver changes. receiver-list appears only when
        /// receivers changed, listing added organisations with ReceiverType.ADD and removed ones
        /// with ReceiverType.REMOVE, each by edxmlCode.
        /// </summary>
        private String _GetXMlCapnhatVB(String vanbangoc_id, String phongban, String nguoigui, String email, String mobile, Boolean isCapnhatFile, Boolean isCapnhatDonvi, List<OrganizationVM> donvithem, List<OrganizationVM> donvibot)
        {
            int ifile = (isCapnhatFile) ? 1 : 0;
            int idv = (isCapnhatDonvi) ? 1 : 0;

            string bussiness = "<bussiness>" +
                                    "<bussiness-doc-type><![CDATA[" + (int)BussinessDocType.UPDATE_DOC + "]]></bussiness-doc-type>" +
                                    "<bussiness-doc-reason><![CDATA[Cập nhật văn bản do thiếu file và đơn vị nhận]]></bussiness-doc-reason>" +
                                    "<paper><![CDATA[0]]></paper>" +
                                    "<document-id><![CDATA[" + vanbangoc_id + "]]></document-id>" +
                                    "<bussiness-document-info>" +
                                        "<document-info><![CDATA[" + ifile + "]]></document-info>" +
                                        "<document-receiver><![CDATA[" + idv + "]]></document-receiver>";
            if (isCapnhatDonvi)
            {
                bussiness = bussiness +
                                        "<receiver-list>";
                foreach (OrganizationVM item in donvithem)
                {
                    var xmlthem = "<receiver>" +
                                        "<organ-id><![CDATA[" + item.edxmlCode + "]]></organ-id>" +
                                        "<receiver-type><![CDATA[" + (int)ReceiverType.ADD + "]]></receiver-type>" +
                                    "</receiver>";
                    bussiness = bussiness + xmlthem;

                }
                foreach (OrganizationVM item in donvibot)
                {
                    var xmlthem = "<receiver>" +
                                        "<organ-id><![CDATA[" + item.edxmlCode + "]]></organ-id>" +
                                        "<receiver-type><![CDATA[" + (int)ReceiverType.REMOVE + "]]></receiver-type>" +
                                    "</receiver>";
                    bussiness = bussiness + xmlthem;

                }
                bussiness = bussiness + "</receiver-list>";
            }

            bussiness = bussiness +
                                    "</bussiness-document-info>" +
                                    "<staff-info>" +
                                    "<department><![CDATA[" + phongban + "]]></department>" +
                                    "<staff><![CDATA[" + nguoigui + "]]></staff>" +
                                    "<email><![CDATA[" + email + "]]></email>" +
                                    "<mobile><![CDATA[" + mobile + "]]></mobile>" +
                               "</staff-info>" +
                          "</bussiness>";
            return bussiness;
        }
        /// <summary>
        /// Returns one entry per GuiVanban record of this document sent through the gateway,
        /// matching stored names against orgs by name; repeated records give repeated entries and
        /// unknown names give null entries.
        /// </summary>
        private List<OrganizationVM> _GetDonviDagui(Vanbandi vanbandi, List<OrganizationVM> orgs)
        {
            var objs = this._guivbRepo.GuiVanbans.Where(p => p.intidvanban == vanbandi.intid && p.intloaigui == (int)enumGuiVanban.intloaigui.Tructinhthongtinh)
                              .Select(p => p.strtendonvi)
                              .ToList();
            List<OrganizationVM> kq = new List<OrganizationVM>();
            foreach (string _guivb in objs)
            {
                var donvigui = orgs.FirstOrDefault(p => p.name == _guivb);
                kq.Add(donvigui);
            }
            return kq;
        }
        /// <summary>
        /// Maps each requested organisation to the list entry with the same code, null when there
        /// is none, keeping the request order.
        /// </summary>
        private List<OrganizationVM> _getDonvihientai(List<OrganizationVM> AllDonvi, List<OrganizationVM> noinhan)
        {
            List<OrganizationVM> kq = new List<OrganizationVM>();
            foreach (OrganizationVM dv in noinhan)
            {
                var t = AllDonvi.FirstOrDefault(p => p.code == dv.code);
                kq.Add(t);
            }
            return kq;
        }
        /// <summary>
        /// Organisations recorded before but not requested now, compared by code; the nested loops
        /// make the cost grow with the product of the two list sizes.
        /// </summary>
        private List<OrganizationVM> _getDonviBot(List<OrganizationVM> donvidagui, List<OrganizationVM> donvihientai)
        {
            List<OrganizationVM> kq = new List<OrganizationVM>();

            foreach (var item in donvidagui)
            {
                Boolean exist = false;
                foreach (var item1 in donvihientai)
                {
                    if (item.code == item1.code)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    kq.Add(item);
                }
            }
            return kq;
        }
        /// <summary>
        /// Organisations requested now but not recorded before, compared by code as in _getDonviBot
        /// with the two lists swapped.
        /// </summary>
        private List<OrganizationVM> _getDonviThem(List<OrganizationVM> donvidagui, List<OrganizationVM> donvihientai)
        {
            List<OrganizationVM> kq = new List<OrganizationVM>();
            foreach (var item in donvihientai)
            {
                Boolean exist = false;
                foreach (var item1 in donvidagui)
                {
                    if (item1.code == item.code)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    kq.Add(item);
                }
            }

            return kq;
        }
        /// <summary>
        /// Sends a replacement message: idvanban is the new document, and the document it replaces
        /// is looked up by number and signing date text through _getVBdi. Send records are written
        /// before sendMessage, and both the outgoing XML and the raw reply are stored in the error
        /// table with types 1 and 2 whatever the outcome.
        /// </summary>
        public ResultFunction ThaytheVB(int idvanban, IList<OrganizationVM> noiNhan, int sovbchon, string ngaykyvbchon)
        {
            ResultFunction kq = new ResultFunction();
            // vbthuhoi is null when no document matches or the date cannot be converted; the
            // builder then throws while forming the replaced id and returns null, which is what
            // gets sent and logged.
            var vbthuhoi = this._getVBdi(sovb: sovbchon, ngayky: ngaykyvbchon);

            var tructinh = this._GetConfigTructinh();
            var webService = this._ConnectGateway(tructinh);
            var orgs = this.GetAllOrganization();
            var dataXML = this._GetStringXMLThaytheVB(idvanban, noiNhan, webService, orgs, tructinh, vbthuhoi);
            this._mailFormatManager.UpdateVBDT(idvanban, 2);
            foreach (OrganizationVM donvi in noiNhan)
            {
                var donvinhan = this._tochucRepo.GetAllTochucdoitacs.FirstOrDefault(x => x.strmatructinh == donvi.code);
                var chuyen = orgs.FirstOrDefault(x => x.code.Trim() == donvi.code.Trim());
                if (donvinhan == null)
                {
                    this._vbdtManager._SaveGuiVanban(idvanban, 2, null, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                }
                else
                {
                    this._vbdtManager._SaveGuiVanban(idvanban, 2, donvinhan.intid, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                }

            }
            var messageResultString = webService.sendMessage(dataXML.Result);
            this._LogErrorTructinh(idvanban.ToString(), dataXML.Result, 1);
            this._LogErrorTructinh(idvanban.ToString(), messageResultString, 2);
            var messageResult = JsonConvert.DeserializeObject<messageReturn>(messageResultString);
            var success = messageResult.http_code == "200";
            kq.id = success ? 1 : -1;
            kq.message = success ? "" : messageResultString;
            return kq;

        }
        private async Task<string> _GetStringXMLThaytheVB(int idvanbandi, IList<OrganizationVM> noiNhan, NSSGatewayServiceSoapService webService, List<OrganizationVM> orgs, ConfigTructinh tructinh, Vanbandi vbthuhoi)
        {
            try
            {
                var vanbandi = this._vbdiRepo.Vanbandis.FirstOrDefault(x => x.intid == idvanbandi);
                var urlAttachFile = webService.getUploadFileURL(TrucFormat.GetIPAddress());
                StringBuilder strbdocuments = await this._AddFileAttach(vanbandi.intid, tructinh, new StringBuilder(), urlAttachFile);

                StringBuilder strb = new StringBuilder();

                //Get DanhSachNoiNhan (chuỗi)
                string danhsach = "";
                foreach (var item in noiNhan)
                {
                    if (!danhsach.Contains(item.code + ";"))
                    {
                        danhsach += item.code + ";";
                    }
                }
                danhsach = danhsach.TrimEnd(";".ToCharArray());
                //Get ThongTinChung
                string donvigui = "";
                donvigui = tructinh.MadinhdanhTructinh;
                string thongtingui = WriteThaytheVanBanDiToXml(vanbandi, tructinh, orgs, noiNhan, vbthuhoi);
                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                long result = (long)(dt - dateBegin)
                                .TotalMilliseconds;

                strb = new StringBuilder();
                strb.Append("<message>");
                strb.Append("<required-answer><![CDATA[0]]></required-answer>");
                strb.Append("<send-date><![CDATA[" + result + "]]></send-date>");
                strb.Append("<sending-system-id><![CDATA[" + donvigui + "]]></sending-system-id>");
                strb.Append("<receiving-system-id><![CDATA[" + danhsach + "]]></receiving-system-id>");
                strb.Append("<document-type><![CDATA[1.1.0.12]]></document-type>");
                strb.Append("<document-code><![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]></document-code>");
                strb.Append("<description><![CDATA[" + vanbandi.strtrichyeu + "]]></description>");
                strb.Append("<content><![CDATA[" + thongtingui + "]]></content>");
                strb.Append(strbdocuments);
                strb.Append("</message>");
                return strb.ToString();
            }
            catch (Exception ex)
            {
                this._logger.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same fields as WriteVanBanDiToXml followed by a replacement business block naming the
        /// replaced document and the requested recipients.
        /// </summary>
        private String WriteThaytheVanBanDiToXml(Vanbandi vanbandi, ConfigTructinh tructinh, List<OrganizationVM> AllDonvi, IList<OrganizationVM> noiNhan, Vanbandi vbthuhoi)
        {
            try
            {
                string strloai = string.Empty, strma = string.Empty;
                string tenNoiPhatHanh = tructinh.Tendonvi;
                string maNoiPhatHanh = tructinh.MadinhdanhTructinh;
                var ngayky = vanbandi.strngayky;
                var dtb = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                var ngayphathanh = (long)(ngayky - dtb).TotalMilliseconds;
                string phanloaivanban = string.Empty, documentID = string.Empty;
                string chidao = string.Empty;
                string sokyhieuchidao = string.Empty;
                string ngaybanhanhchidao = string.Empty;

                var bndNhaChinhPhu = tructinh.MadinhdanhChinhphu;

                int idvanban = 0;
                //kiểm tra văn bản đến
                try
                {
                    if (!string.IsNullOrEmpty(vanbandi.strtraloivanbanso))
                    {
                        idvanban = this._hoibaovanbanRepo.Hoibaovanbans.Where(p => p.intTransID == vanbandi.intid && p.intloai == (int)Hoibaovanban.enumLoai.Traloivanbandi).FirstOrDefault().intRecID;
                    }

                }
                catch
                {

                }
                if (idvanban != 0)
                {
                    Vanbanden vbden = this._vbdenRepo.GetVanbandenById(idvanban);
                    if (vbden != null)
                    {
                        if (vbden.intidvanbandenmail != null)
                        {
                            Vanbandenmail vbdenmail = this._vbdenmailRepo.Vanbandenmails.Where(p => p.intid == vbden.intidvanbandenmail).FirstOrDefault();
                            if (vbdenmail != null)
                            {
                                ngaybanhanhchidao = string.Format("{0:dd/MM/yyyy}", vbdenmail.strngayky);
                                if (vbdenmail.intso == null)
                                {
                                    sokyhieuchidao = vbdenmail.strkyhieu;
                                }
                                else
                                {
                                    sokyhieuchidao = vbdenmail.intso + "/" + vbdenmail.strkyhieu;
                                }
                                documentID = vbdenmail.strvanbangocid;
                                if (vbdenmail.strmadinhdanh != null)
                                {
                                    if (vbdenmail.intnhanvanbantu == enumVanbandenmail.intnhanvanbantu.Truclienthongtinh)
                                    {
                                        var t = AllDonvi.FirstOrDefault(x => x.code == vbdenmail.strmadinhdanh);
                                        chidao = t != null ? t.edxmlCode : string.Empty;
                                    }
                                    else
                                    {
                                        chidao = vbdenmail.strmadinhdanh;
                                    }
                                }
                            }
                        }
                    }
                }
                if (vanbandi.intidphanloaivanbandi != null)
                {
                    var phanloai = this._phanloaiVanbanRepository.GetLoaiVB(vanbandi.intidphanloaivanbandi.Value);
                    if (phanloai != null)
                    {
                        strloai = phanloai.strtenvanban;
                        strma = phanloai.strmavanban;
                    }
                }

                if (vanbandi.intidkhan != null)
                {
                    var dokhan = this._tinhchatvanbanRepository.GetAllTinhchatvanbans.FirstOrDefault(x => x.intid == vanbandi.intidkhan);
                    if (dokhan != null)
                    {
                        phanloaivanban = dokhan.strtentinhchatvb;
                    }
                }
                var vanbangocid = bndNhaChinhPhu + "," + string.Format("{0:yyyy/MM/dd}", ngayky) + "," + vanbandi.intso + "/" + vanbandi.strkyhieu;
                var xmlEng = @"<?xml version=""1.0"" encoding=""UTF-8""?>" + "<van-ban-qua-mang>" +
                                        "<ten-loai-van-ban> <![CDATA[" + strloai + "]]> </ten-loai-van-ban>" +
                                        "<ma-loai-van-ban> <![CDATA[" + strma + "]]> </ma-loai-van-ban>" +
                                        "<so-ky-hieu-van-ban> <![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]> </so-ky-hieu-van-ban>" +
                                        "<ten-noi-phat-hanh> <![CDATA[" + tenNoiPhatHanh + "]]> </ten-noi-phat-hanh>" +
                                        "<ma-noi-phat-hanh> <![CDATA[" + maNoiPhatHanh + "]]> </ma-noi-phat-hanh>" +
                                        "<ngay-phat-hanh> <![CDATA[" + ngayphathanh + "]]> </ngay-phat-hanh>" +
                                        "<nguoi-ky> <![CDATA[" + vanbandi.strnguoiky + "]]> </nguoi-ky>" +
                                        "<noi-dung-trich-yeu> <![CDATA[" + vanbandi.strtrichyeu + "]]> </noi-dung-trich-yeu>" +
                                        "<ten-cap-gui> <![CDATA[]]> </ten-cap-gui>" +
                                        "<ma-cap-gui> <![CDATA[]]> </ma-cap-gui>" +
                                        "<truong-mo-rong> <![CDATA[]]> </truong-mo-rong>" +
                                        "<van-ban-goc-id> <![CDATA[" + vanbangocid + "]]> </van-ban-goc-id>" +
                                        "<ma-phong-ban-so-hoa> <![CDATA[]]> </ma-phong-ban-so-hoa>" +
                                        "<thu-tu-so-hoa> <![CDATA[0]]> </thu-tu-so-hoa>" +
                                        "<ma-nguoi-so-hoa> <![CDATA[]]> </ma-nguoi-so-hoa>" +
                                        "<trang-thai-tep-tin-dinh-kem> <![CDATA[]]> </trang-thai-tep-tin-dinh-kem>" +
                                        "<thu-tu-gui> <![CDATA[0]]> </thu-tu-gui>" +
                                        "<chuc-vu-nguoi-ky> <![CDATA[]]> </chuc-vu-nguoi-ky>" +
                                        "<so-to> <![CDATA[" + vanbandi.intsoto + "]]> </so-to>" +
                                        "<so-ban> <![CDATA[" + vanbandi.intsoban + "]]> </so-ban>" +
                                        "<do-khan> <![CDATA[" + phanloaivanban + "]]> </do-khan>" +
                                        "<phan-loai-van-ban> <![CDATA[0]]> </phan-loai-van-ban>" +
                                        "<thoi-han-chi-dao> <![CDATA[0]]> </thoi-han-chi-dao>" +
                                        "<don-vi-chi-dao> <![CDATA[" + chidao + "]]> </don-vi-chi-dao>" +
                                        "<so-phat-hanh-chi-dao> <![CDATA[" + sokyhieuchidao + "]]> </so-phat-hanh-chi-dao>" +
                                        "<ngay-ban-hanh-chi-dao> <![CDATA[" + ngaybanhanhchidao + "]]> </ngay-ban-hanh-chi-dao>" +
                                        "<documentID> <![CDATA[" + documentID + "]]> </documentID>";

                var staffinfo = this._getStaffInfo(_session.GetUserId());
                var donvihientai = this._getDonvihientai(AllDonvi, noiNhan.ToList());
                return TrucFormat.Base64Encode(xmlEng + this._GetXMlThaytheVB(vbthuhoi: vbthuhoi, phongban: staffinfo.Department, nguoigui: staffinfo.Staff, email: staffinfo.Email, mobile: staffinfo.Mobile, noinhan: donvihientai, madinhdanhChinhphu_donvigui: bndNhaChinhPhu) + "</van-ban-qua-mang>");

            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// Writes the replacement block: REPLACE type, a fixed reason, paper 1 and one
        /// replacement-info whose document-id identifies the replaced document by configured
        /// identifier, signing date and number/symbol. Each recipient adds its own organ-id-list
        /// with one organ-id, so three recipients give three organ-id-list elements inside that
        /// replacement-info.
        /// </summary>
        private String _GetXMlThaytheVB(Vanbandi vbthuhoi, String phongban, String nguoigui, String email, String mobile, IList<OrganizationVM> noinhan, String madinhdanhChinhphu_donvigui)
        {
            var vanbangoc_id = madinhdanhChinhphu_donvigui + "," + string.Format("{0:yyyy/MM/dd}", vbthuhoi.strngayky) + "," + vbthuhoi.intso + "/" + vbthuhoi.strkyhieu;
            string bussiness = "<bussiness>" +
                                    "<bussiness-doc-type><![CDATA[" + (int)BussinessDocType.REPLACE + "]]></bussiness-doc-type>" +
                                    "<bussiness-doc-reason><![CDATA[Thay thế văn bản]]></bussiness-doc-reason>" +
                                    "<paper><![CDATA[1]]></paper>" +
                                   "<replacement-info-list>" +
                                         "<replacement-info>" +
                                             "<document-id><![CDATA[" + vanbangoc_id + "]]></document-id>";
            foreach (OrganizationVM item in noinhan)
            {
                string xmlthem = "<organ-id-list><organ-id><![CDATA[" + item.edxmlCode + "]]></organ-id></organ-id-list>";
                bussiness = bussiness + xmlthem;
            }
            bussiness = bussiness +
                                                   "</replacement-info>" +
                                        "</replacement-info-list>" +
                                        "<staff-info>" +
                                            "<department><![CDATA[" + phongban + "]]></department>" +
                                            "<staff><![CDATA[" + nguoigui + "]]></staff>" +
                                            "<email><![CDATA[" + email + "]]></email>" +
                                            "<mobile><![CDATA[" + mobile + "]]></mobile>" +
                                       "</staff-info>" +
                                  "</bussiness>";
            return bussiness;
        }
        /// <summary>
        /// Same flow as ThaytheVB, including the error-table copies of the XML and reply, but with
        /// a retrieval message of type 1.1.0.10.
        /// </summary>
        public ResultFunction ThuhoiVB(int idvanban, IList<OrganizationVM> noiNhan, int sovbchon, string ngaykyvbchon)
        {
            ResultFunction kq = new ResultFunction();
            var vbthuhoi = this._getVBdi(sovb: sovbchon, ngayky: ngaykyvbchon);

            var tructinh = this._GetConfigTructinh();
            var webService = this._ConnectGateway(tructinh);
            var orgs = this.GetAllOrganization();
            var dataXML = this._GetStringXMLThuhoiVB(idvanban, noiNhan, webService, orgs, tructinh, vbthuhoi);
            this._mailFormatManager.UpdateVBDT(idvanban, 2);
            foreach (OrganizationVM donvi in noiNhan)
            {
                var donvinhan = this._tochucRepo.GetAllTochucdoitacs.FirstOrDefault(x => x.strmatructinh == donvi.code);
                var chuyen = orgs.FirstOrDefault(x => x.code.Trim() == donvi.code.Trim());
                if (donvinhan == null)
                {
                    this._vbdtManager._SaveGuiVanban(idvanban, 2, null, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                }
                else
                {
                    this._vbdtManager._SaveGuiVanban(idvanban, 2, donvinhan.intid, chuyen != null ? chuyen.name : donvi.name, (int)enumGuiVanban.intloaigui.Tructinhthongtinh);
                }

            }
            var messageResultString = webService.sendMessage(dataXML.Result);

            this._LogErrorTructinh(idvanban.ToString(), dataXML.Result, 1);
            this._LogErrorTructinh(idvanban.ToString(), messageResultString, 2);
            var messageResult = JsonConvert.DeserializeObject<messageReturn>(messageResultString);
            var success = messageResult.http_code == "200";
            kq.id = success ? 1 : -1;
            kq.message = success ? "" : messageResultString;
            return kq;
        }
        private async Task<string> _GetStringXMLThuhoiVB(int idvanbandi, IList<OrganizationVM> noiNhan, NSSGatewayServiceSoapService webService, List<OrganizationVM> orgs, ConfigTructinh tructinh, Vanbandi vbthuhoi)
        {
            try
            {
                var vanbandi = this._vbdiRepo.Vanbandis.FirstOrDefault(x => x.intid == idvanbandi);
                var urlAttachFile = webService.getUploadFileURL(TrucFormat.GetIPAddress());
                StringBuilder strbdocuments = await this._AddFileAttach(vanbandi.intid, tructinh, new StringBuilder(), urlAttachFile);

                StringBuilder strb = new StringBuilder();

                //Get DanhSachNoiNhan (chuỗi)
                string danhsach = "";
                foreach (var item in noiNhan)
                {
                    if (!danhsach.Contains(item.code + ";"))
                    {
                        danhsach += item.code + ";";
                    }
                }
                danhsach = danhsach.TrimEnd(";".ToCharArray());
                //Get ThongTinChung
                string donvigui = "";
                donvigui = tructinh.MadinhdanhTructinh;
                string thongtingui = WriteThuhoiVanBanDiToXml(vanbandi, tructinh, orgs, noiNhan, vbthuhoi);
                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                long result = (long)(dt - dateBegin)
                                .TotalMilliseconds;

                strb = new StringBuilder();
                strb.Append("<message>");
                strb.Append("<required-answer><![CDATA[0]]></required-answer>");
                strb.Append("<send-date><![CDATA[" + result + "]]></send-date>");
                strb.Append("<sending-system-id><![CDATA[" + donvigui + "]]></sending-system-id>");
                strb.Append("<receiving-system-id><![CDATA[" + danhsach + "]]></receiving-system-id>");
                strb.Append("<document-type><![CDATA[1.1.0.10]]></document-type>");
                strb.Append("<document-code><![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]></document-code>");
                strb.Append("<description><![CDATA[" + vanbandi.strtrichyeu + "]]></description>");
                strb.Append("<content><![CDATA[" + thongtingui + "]]></content>");
                strb.Append(strbdocuments);
                strb.Append("</message>");
                return strb.ToString();
            }
            catch (Exception ex)
            {
                this._logger.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same fields as WriteVanBanDiToXml followed by a retrieval business block for the
        /// document found by _getVBdi.
        /// </summary>
        private String WriteThuhoiVanBanDiToXml(Vanbandi vanbandi, ConfigTructinh tructinh, List<OrganizationVM> AllDonvi, IList<OrganizationVM> noiNhan, Vanbandi vbthuhoi)
        {
            try
            {
                string strloai = string.Empty, strma = string.Empty;
                string tenNoiPhatHanh = tructinh.Tendonvi;
                string maNoiPhatHanh = tructinh.MadinhdanhTructinh;
                var ngayky = vanbandi.strngayky;
                var dtb = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                var ngayphathanh = (long)(ngayky - dtb).TotalMilliseconds;
                string phanloaivanban = string.Empty, documentID = string.Empty;
                string chidao = string.Empty;
                string sokyhieuchidao = string.Empty;
                string ngaybanhanhchidao = string.Empty;

                var bndNhaChinhPhu = tructinh.MadinhdanhChinhphu;

                int idvanban = 0;
                //kiểm tra văn bản đến
                try
                {
                    if (!string.IsNullOrEmpty(vanbandi.strtraloivanbanso))
                    {
                        idvanban = this._hoibaovanbanRepo.Hoibaovanbans.Where(p => p.intTransID == vanbandi.intid && p.intloai == (int)Hoibaovanban.enumLoai.Traloivanbandi).FirstOrDefault().intRecID;
                    }

                }
                catch
                {

                }
                if (idvanban != 0)
                {
                    Vanbanden vbden = this._vbdenRepo.GetVanbandenById(idvanban);
                    if (vbden != null)
                    {
                        if (vbden.intidvanbandenmail != null)
                        {
                            Vanbandenmail vbdenmail = this._vbdenmailRepo.Vanbandenmails.Where(p => p.intid == vbden.intidvanbandenmail).FirstOrDefault();
                            if (vbdenmail != null)
                            {
                                ngaybanhanhchidao = string.Format("{0:dd/MM/yyyy}", vbdenmail.strngayky);
                                if (vbdenmail.intso == null)
                                {
                                    sokyhieuchidao = vbdenmail.strkyhieu;
                                }
                                else
                                {
                                    sokyhieuchidao = vbdenmail.intso + "/" + vbdenmail.strkyhieu;
                                }
                                documentID = vbdenmail.strvanbangocid;
                                if (vbdenmail.strmadinhdanh != null)
                                {
                                    if (vbdenmail.intnhanvanbantu == enumVanbandenmail.intnhanvanbantu.Truclienthongtinh)
                                    {
                                        var t = AllDonvi.FirstOrDefault(x => x.code == vbdenmail.strmadinhdanh);
                                        chidao = t != null ? t.edxmlCode : string.Empty;
                                    }
                                    else
                                    {
                                        chidao = vbdenmail.strmadinhdanh;
                                    }
                                }
                            }
                        }
                    }
                }
                if (vanbandi.intidphanloaivanbandi != null)
                {
                    var phanloai = this._phanloaiVanbanRepository.GetLoaiVB(vanbandi.intidphanloaivanbandi.Value);
                    if (phanloai != null)
                    {
                        strloai = phanloai.strtenvanban;
                        strma = phanloai.strmavanban;
                    }
                }

                if (vanbandi.intidkhan != null)
                {
                    var dokhan = this._tinhchatvanbanRepository.GetAllTinhchatvanbans.FirstOrDefault(x => x.intid == vanbandi.intidkhan);
                    if (dokhan != null)
                    {
                        phanloaivanban = dokhan.strtentinhchatvb;
                    }
                }
                var vanbangocid = bndNhaChinhPhu + "," + string.Format("{0:yyyy/MM/dd}", ngayky) + "," + vanbandi.intso + "/" + vanbandi.strkyhieu;
                var xmlEng = @"<?xml version=""1.0"" encoding=""UTF-8""?>" + "<van-ban-qua-mang>" +
                                        "<ten-loai-van-ban> <![CDATA[" + strloai + "]]> </ten-loai-van-ban>" +
                                        "<ma-loai-van-ban> <![CDATA[" + strma + "]]> </ma-loai-van-ban>" +
                                        "<so-ky-hieu-van-ban> <![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]> </so-ky-hieu-van-ban>" +
                                        "<ten-noi-phat-hanh> <![CDATA[" + tenNoiPhatHanh + "]]> </ten-noi-phat-hanh>" +
                                        "<ma-noi-phat-hanh> <![CDATA[" + maNoiPhatHanh + "]]> </ma-noi-phat-hanh>" +
                                        "<ngay-phat-hanh> <![CDATA[" + ngayphathanh + "]]> </ngay-phat-hanh>" +
                                        "<nguoi-ky> <![CDATA[" + vanbandi.strnguoiky + "]]> </nguoi-ky>" +
                                        "<noi-dung-trich-yeu> <![CDATA[" + vanbandi.strtrichyeu + "]]> </noi-dung-trich-yeu>" +
                                        "<ten-cap-gui> <![CDATA[]]> </ten-cap-gui>" +
                                        "<ma-cap-gui> <![CDATA[]]> </ma-cap-gui>" +
                                        "<truong-mo-rong> <![CDATA[]]> </truong-mo-rong>" +
                                        "<van-ban-goc-id> <![CDATA[" + vanbangocid + "]]> </van-ban-goc-id>" +
                                        "<ma-phong-ban-so-hoa> <![CDATA[]]> </ma-phong-ban-so-hoa>" +
                                        "<thu-tu-so-hoa> <![CDATA[0]]> </thu-tu-so-hoa>" +
                                        "<ma-nguoi-so-hoa> <![CDATA[]]> </ma-nguoi-so-hoa>" +
                                        "<trang-thai-tep-tin-dinh-kem> <![CDATA[]]> </trang-thai-tep-tin-dinh-kem>" +
                                        "<thu-tu-gui> <![CDATA[0]]> </thu-tu-gui>" +
                                        "<chuc-vu-nguoi-ky> <![CDATA[]]> </chuc-vu-nguoi-ky>" +
                                        "<so-to> <![CDATA[" + vanbandi.intsoto + "]]> </so-to>" +
                                        "<so-ban> <![CDATA[" + vanbandi.intsoban + "]]> </so-ban>" +
                                        "<do-khan> <![CDATA[" + phanloaivanban + "]]> </do-khan>" +
                                        "<phan-loai-van-ban> <![CDATA[0]]> </phan-loai-van-ban>" +
                                        "<thoi-han-chi-dao> <![CDATA[0]]> </thoi-han-chi-dao>" +
                                        "<don-vi-chi-dao> <![CDATA[" + chidao + "]]> </don-vi-chi-dao>" +
                                        "<so-phat-hanh-chi-dao> <![CDATA[" + sokyhieuchidao + "]]> </so-phat-hanh-chi-dao>" +
                                        "<ngay-ban-hanh-chi-dao> <![CDATA[" + ngaybanhanhchidao + "]]> </ngay-ban-hanh-chi-dao>" +
                                        "<documentID> <![CDATA[" + documentID + "]]> </documentID>";

                var staffinfo = this._getStaffInfo(_session.GetUserId());
                var donvihientai = this._getDonvihientai(AllDonvi, noiNhan.ToList());
                return TrucFormat.Base64Encode(xmlEng + this._GetXMlThuhoiVB(vbthuhoi: vbthuhoi, phongban: staffinfo.Department, nguoigui: staffinfo.Staff, email: staffinfo.Email, mobile: staffinfo.Mobile, noinhan: donvihientai, madinhdanhChinhphu_donvigui: bndNhaChinhPhu) + "</van-ban-qua-mang>");

            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// Writes the retrieval block: RETRIEVE_DOC type, a fixed reason, paper 1 and one
        /// response-for per recipient, each with that recipient's edxmlCode and the retrieved
        /// document's number/symbol, signing date as yyyy/MM/dd and id.
        /// </summary>
        private String _GetXMlThuhoiVB(Vanbandi vbthuhoi, String phongban, String nguoigui, String email, String mobile, IList<OrganizationVM> noinhan, String madinhdanhChinhphu_donvigui)
        {
            var vanbangoc_id = madinhdanhChinhphu_donvigui + "," + string.Format("{0:yyyy/MM/dd}", vbthuhoi.strngayky) + "," + vbthuhoi.intso + "/" + vbthuhoi.strkyhieu;
            string bussiness = "<bussiness>" +
                                "<bussiness-doc-type><![CDATA[" + (int)BussinessDocType.RETRIEVE_DOC + "]]></bussiness-doc-type>" +
                                "<bussiness-doc-reason><![CDATA[Thu hồi văn bản]]></bussiness-doc-reason>" +
                                "<paper><![CDATA[1]]></paper>" +
                               "<response-for-list>";
            foreach (OrganizationVM item in noinhan)
            {
                string xmlthem = "<response-for>" +
                                     "<organ-id><![CDATA[" + item.edxmlCode + "]]></organ-id>" +
                                     "<code><![CDATA[" + vbthuhoi.intso + "/" + vbthuhoi.strkyhieu + "]]></code>" +
                                     "<promulgation-date><![CDATA[" + String.Format("{0:yyyy/MM/dd}", vbthuhoi.strngayky) + "]]></promulgation-date>" +
                                     "<document-id><![CDATA[" + vanbangoc_id + "]]></document-id>" +
                                  "</response-for>";
                bussiness = bussiness + xmlthem;
            }
            bussiness = bussiness +
                                         "</response-for-list>" +
                                    "<staff-info>" +
                                        "<department><![CDATA[" + phongban + "]]></department>" +
                                        "<staff><![CDATA[" + nguoigui + "]]></staff>" +
                                        "<email><![CDATA[" + email + "]]></email>" +
                                        "<mobile><![CDATA[" + mobile + "]]></mobile>" +
                                   "</staff-info>" +
                              "</bussiness>";
            return bussiness;
        }
        #region logs
        /// <summary>
        /// Writes one Tructinh_Error row with the id, content, local time and type, returning the
        /// repository result, or 0 when the insert throws. Callers pass 1 on the document receive
        /// path and for outgoing replace and retrieve XML, and 2 on the status paths and for
        /// gateway replies.
        /// </summary>
        private int _LogErrorTructinh(string id, string content, int intloai)
        {
            int rs = 0;
            try
            {
                Tructinh_Error objLog = new Tructinh_Error();
                objLog.messageId = id;
                objLog.strcontent = content;
                objLog.strngaynhan = DateTime.Now;
                objLog.intloai = intloai;
                rs = this._tructinhErrorRepo.Them(objLog);
            }
            catch (Exception ex)
            {
                this._logger.Error(ex.Message);
            }
            return rs;
        }
        /// <summary>
        /// Stores a status message copy in MailInbox with type StatusXLTrucTinh, only when
        /// AppSettings.IsLogVBDTDen is on, the same switch as for incoming documents; returns the
        /// new id or 0.
        /// </summary>
        private int _LogVBStatusTructinh(string id, string content, string strheader)
        {
            int rs = 0;
            bool isLog = AppSettings.IsLogVBDTDen;
            if (isLog)
            {
                try
                {
                    MailInbox objLogVB = new MailInbox();
                    objLogVB.strsubject = id;
                    objLogVB.strcontent = content;
                    objLogVB.strheader = strheader;
                    objLogVB.intloai = (int)MailInbox.Enumintloai.StatusXLTrucTinh;
                    rs = this._mailInboxRepo.Them(objLogVB);
                }
                catch (Exception ex)
                {
                    this._logger.Error(ex.Message);
                }
            }
            return rs;
        }
        /// <summary>
        /// Stores outgoing content in MailOutbox when AppSettings.IsLogVBDTDi is on; a failed
        /// insert is only logged.
        /// </summary>
        private void _LogVBDiTructinh(int idvanban, String content)
        {
            var isLog = AppSettings.IsLogVBDTDi;
            if (isLog)
            {
                try
                {
                    MailOutbox obj = new MailOutbox();
                    obj.strsubject = idvanban.ToString();
                    obj.strcontent = content;
                    obj.intloai = (int)MailOutbox.Enumintloai.OutTrucTinhThongTin;
                    this._mailOutboxRepo.Them(obj);
                }
                catch (Exception ex)
                {
                    this._logger.Error(ex.Message);
                }
            }
        }
        /// <summary>
        /// Stores received document XML with its header in MailInbox with type InTrucTinhThongTin
        /// when IsLogVBDTDen is on, returning the new id for _UpdateLogVBDenTructinh, or 0 when
        /// logging is off or the insert throws.
        /// </summary>
        private int _LogVBDenTructinh(string id, string content, string strheader)
        {
            bool isLog = AppSettings.IsLogVBDTDen;
            int rs = 0;
            if (isLog)
            {
                try
                {
                    MailInbox objLogVB = new MailInbox();
                    objLogVB.strsubject = id;
                    objLogVB.strcontent = content;
                    objLogVB.strheader = strheader;
                    objLogVB.intloai = (int)MailInbox.Enumintloai.InTrucTinhThongTin;
                    rs = this._mailInboxRepo.Them(objLogVB);
                }
                catch (Exception ex)
                {
                    this._logger.Error(ex.Message);
                }
            }
            return rs;

        }
        /// <summary>
        /// Sets the state of an inbox copy; ids of 0 or less are ignored and errors are swallowed.
        /// </summary>
        private void _UpdateLogVBDenTructinh(int intid, int inttrangthai)
        {
            try
            {
                if (intid > 0)
                {
                    this._mailInboxRepo.UpdateTrangthai(intid, inttrangthai);
                }

            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// General form of the outer message builders: the caller supplies the document-type and
        /// the already encoded content, while attachments, recipients, sender and send time are
        /// handled as in _GetStringXMLGuiVB.
        /// </summary>
        private async Task<string> _GetStringXMLVB_Send(int idvanbandi, IList<OrganizationVM> noiNhan, NSSGatewayServiceSoapService webService, List<OrganizationVM> orgs, ConfigTructinh tructinh, string documenttype, string content)
        {
            try
            {
                var vanbandi = this._vbdiRepo.Vanbandis.FirstOrDefault(x => x.intid == idvanbandi);
                var urlAttachFile = webService.getUploadFileURL(TrucFormat.GetIPAddress());
                StringBuilder strbdocuments = await this._AddFileAttach(vanbandi.intid, tructinh, new StringBuilder(), urlAttachFile);
                StringBuilder strb = new StringBuilder();
                //Get DanhSachNoiNhan (chuỗi)
                string danhsach = "";
                foreach (var item in noiNhan)
                {
                    if (!danhsach.Contains(item.code + ";"))
                    {
                        danhsach += item.code + ";";
                    }
                }
                danhsach = danhsach.TrimEnd(";".ToCharArray());
                //Get ThongTinChung
                string donvigui = "";
                donvigui = tructinh.MadinhdanhTructinh;

                DateTime dt = DateTime.UtcNow;
                DateTime dateBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                long result = (long)(dt - dateBegin)
                                .TotalMilliseconds;

                strb = new StringBuilder();
                strb.Append("<message>");
                strb.Append("<required-answer><![CDATA[0]]></required-answer>");
                strb.Append("<send-date><![CDATA[" + result + "]]></send-date>");
                strb.Append("<sending-system-id><![CDATA[" + donvigui + "]]></sending-system-id>");
                strb.Append("<receiving-system-id><![CDATA[" + danhsach + "]]></receiving-system-id>");
                strb.Append("<document-type><![CDATA[" + documenttype + "]]></document-type>");
                strb.Append("<document-code><![CDATA[" + vanbandi.intso + "/" + vanbandi.strkyhieu + "]]></document-code>");
                strb.Append("<description><![CDATA[" + vanbandi.strtrichyeu + "]]></description>");
                strb.Append("<content><![CDATA[" + content + "]]></content>");
                strb.Append(strbdocuments);
                strb.Append("</message>");
                return strb.ToString();
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return null;
            }
        }
        #region _getStaffInfo
        /// <summary>
        /// Fills staff details from the user's Canbo record: name, phone and email, with the
        /// department from the user's Donvi or the configured unit name when that id does not
        /// resolve. A user without intdonvi leaves Department unset, and with no Canbo record both
        /// Staff and Department take the configured unit name.
        /// </summary>
        private DTOTrucegov.StaffInfo _getStaffInfo(int iduser)
        {
            try
            {
                DTOTrucegov.StaffInfo info = new DTOTrucegov.StaffInfo();
                var user = this._canboRepository.GetAllCanboByID(iduser);
                if (user != null)
                {
                    info.Staff = user.strhoten;
                    info.Mobile = user.strdienthoai;
                    info.Email = user.stremail;
                    if (user.intdonvi != null)
                    {
                        var dv = this._donviManager.GetDonvi(user.intdonvi.Value);
                        if (dv != null)
                        {
                            info.Department = dv.strtendonvi;
                        }
                        else
                        {
                            info.Department = this._configRepo.GetConfig("TenDonviTrucTinh");
                        }
                    }
                }
                else
                {
                    info.Staff = this._configRepo.GetConfig("TenDonviTrucTinh");
                    info.Department = this._configRepo.GetConfig("TenDonviTrucTinh");
                }
                return info;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the same name and department fallback as _getStaffInfo under the keys phong and
        /// nguoi, always with both keys present; a user without a Donvi gets an empty department.
        /// </summary>
        private Dictionary<string, string> _Get_TenNguoi_Phongban()
        {
            Dictionary<string, string> kq = new Dictionary<string, string>();
            string _nguoi = string.Empty;
            string _phong = string.Empty;
            int iduser = this._session.GetUserId();
            var user = this._canboRepository.GetAllCanboByID(iduser);
            if (user != null)
            {
                _nguoi = user.strhoten;
                if (user.intdonvi != null)
                {
                    var dv = this._donviManager.GetDonvi(user.intdonvi.Value);
                    if (dv != null)
                    {
                        _phong = dv.strtendonvi;
                    }
                    else
                    {
                        _phong = this._configRepo.GetConfig("TenDonviTrucTinh");
                    }
                }
            }
            else
            {
                _nguoi = this._configRepo.GetConfig("TenDonviTrucTinh");
                _phong = this._configRepo.GetConfig("TenDonviTrucTinh");

            }
            kq.Add("phong", _phong);
            kq.Add("nguoi", _nguoi);
            return kq;

        }
        #endregion
        /// <summary>
        /// Finds an outgoing document by number and exact signing date after
        /// DateServices.FormatDateEn converts the text; any exception returns null, and several
        /// matches give the first one the store yields.
        /// </summary>
        private Vanbandi _getVBdi(int sovb, string ngayky)
        {
            try
            {
                var dtengayky = DateServices.FormatDateEn(ngayky);
                return this._vbdiRepo.Vanbandis.Where(p => p.intso == sovb).Where(p => p.strngayky == dtengayky).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Staff block with each value inside CDATA.
        /// </summary>
        private String _getXMLStaffInfo(DTOTrucegov.StaffInfo info)
        {
            return "<staff-info><department><![CDATA[" + info.Department + "]]></department><staff><![CDATA[" + info.Staff + "]]></staff><email><![CDATA[" + info.Email + "]]></email><mobile><![CDATA[" + info.Mobile + "]]></mobile></staff-info>";

        }
        /// <summary>
        /// Same staff block without CDATA, so values are inserted as raw text.
        /// </summary>
        private String _getXMLStaffInfo_NoCDATA(DTOTrucegov.StaffInfo info)
        {
            return "<staff-info><department>" + info.Department + "</department>" +
                         "<staff>" + info.Staff + "</staff>" +
                         "<email>" + info.Email + "</email>" +
                         "<mobile>" + info.Mobile + "</mobile>" +
                     "</staff-info>";
        }
        /// <summary>
        /// Posts one file as multipart form data to the gateway's upload URL with the configured
        /// credentials and a six-minute timeout, then deserialises the JSON reply into
        /// ResultUploadFile. Any failure, including a reply that is not valid JSON, returns the
        /// empty ResultUploadFile created at the start; the file stream is closed in finally.
        /// </summary>
        private async Task<ResultUploadFile> UploadFile(string url, string fileMetaDataParamName, string fileMetaDataValue, string fileParamName, string filePath, ConfigTructinh tructinh)
        {
            ResultUploadFile rs = new ResultUploadFile();

            Stream _inStream = null;
            try
            {
                var handler = new HttpClientHandler()
                {
                    Credentials = new NetworkCredential(tructinh.username, tructinh.password),
                };
                using (handler)
                {
                    HttpClient client = new HttpClient(handler);
                    client.Timeout = TimeSpan.FromMinutes(6);
                    client.DefaultRequestHeaders.Add("Connection", "Keep-alive");
                    _inStream = File.OpenRead(filePath);
                    // The file is streamed with a 10000-byte buffer instead of being read into
                    // memory.
                    var streamContent = new StreamContent(_inStream, 10000);
                    streamContent.Headers.Add("Content-Type", "application/octet-stream");
                    streamContent.Headers.Add("Content-Disposition", "form-data; name=\"" + fileParamName + "\"; filename=\"" + Path.GetFileName(filePath) + "\"");
                    var form = new MultipartFormDataContent();
                    // The metadata text goes into its own part, and the file part is added under
                    // the name file with the file's own name.
                    form.Add(new StringContent(fileMetaDataValue), fileMetaDataParamName);
                    form.Add(streamContent, "file", Path.GetFileName(filePath));
                    // The rest runs off the caller's context, which _AddFileAttach blocks with
                    // .Result until the upload is done.
                    var response = await client.PostAsync(
                        url,
                        form).ConfigureAwait(false);
                    // The reply body is read with .Result after the awaited post.
                    rs = JsonConvert.DeserializeObject<ResultUploadFile>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (_inStream != null)
                {
                    try { _inStream.Close(); } catch (Exception) { }
                }
            }
            return rs;
        }
        /// <summary>
        /// Uploads each active attachment of the outgoing document that exists on disk and appends
        /// an attach-file element for every upload answered with httpCode 200. Uploads run one at a
        /// time, each blocked on with .Result, and a missing file or failed upload is left out
        /// without an error. The wrapper is written whenever the document has attachment rows, so
        /// two rows whose uploads both fail still give an empty attach-files element.
        /// </summary>
        private async Task<StringBuilder> _AddFileAttach(int idvanban, ConfigTructinh tructinh, StringBuilder strb, string urlUploadFile)
        {
            IList<String> Documents = this._GetFileAttachments(idvanban);
            if (Documents != null && Documents.Count > 0)
            {
                strb.Append("<attach-files>");
                foreach (String s in Documents)
                {
                    if (File.Exists(s))
                    {
                        // Upload metadata is derived from the file path by
                        // TrucFormat.GetMetadataFileUpload.
                        String additionalDetails = TrucFormat.GetMetadataFileUpload(s);
                        var uploadfile = this.UploadFile(urlUploadFile, "file_meta_data", additionalDetails, "file", s, tructinh);
                        if (uploadfile.Result.httpCode == "200")
                        {
                            strb.Append("<attach-file>");
                            // Id, name, extension, MIME type, title, description, extra settings
                            // and size all come from the upload reply, not from the local record.
                            strb.Append("<attach-file-id><![CDATA[" + uploadfile.Result.fileEntryId + "]]></attach-file-id>");
                            strb.Append("<file-name><![CDATA[" + uploadfile.Result.fileName + "]]></file-name>");
                            strb.Append("<extension><![CDATA[" + uploadfile.Result.extension + "]]></extension>");
                            strb.Append("<mime-type><![CDATA[" + uploadfile.Result.mimeType + "]]></mime-type>");
                            strb.Append("<title><![CDATA[" + uploadfile.Result.title + "]]></title>");
                            strb.Append("<description><![CDATA[" + uploadfile.Result.description + "]]></description>");
                            strb.Append("<extra-settings><![CDATA[" + uploadfile.Result.extraSettings + "]]></extra-settings>");
                            strb.Append("<file-size><![CDATA[" + uploadfile.Result.fileSize + "]]></file-size>");
                            strb.Append("</attach-file>");
                        }
                    }
                }
                strb.Append("</attach-files>");
            }
            return strb;
        }
        #region attach file for edoc
        /// <summary>
        /// Lists local paths of the document's active attachment rows of type File_dinh_kem,
        /// ordered by attachment id; the rows are loaded with ToList before the mapping, so the
        /// path building runs in memory.
        /// </summary>
        private IList<String> _GetFileAttachments(int vanbandiId)
        {
            return _attachVanbanRepository.AttachVanbans
            .Where(p => p.intloai == (int)AttachVanbans.enumLoai.File_dinh_kem && p.intidvanban == vanbandiId)
            .Where(p => p.inttrangthai == (int)AttachVanbans.enumTrangthai.Active)
            .OrderBy(p => p.intid)
            .ToList<AttachVanban>()
            .Select(fileAttach => this._GetFileAttachments(fileAttach))
            .ToList<String>();
        }
        /// <summary>
        /// Builds the path from the Congvanphathanh download folder for the attachment's update
        /// date plus its file name, then maps it to a physical path. strngaycapnhat.Value throws
        /// when the date is null, and HttpContext.Current is null outside a request, so this needs
        /// a request context.
        /// </summary>
        private String _GetFileAttachments(AttachVanban attach)
        {
            String uploadTypeFolder = "Congvanphathanh";
            String attachFileName = attach.strtenfile;

            //path save upload file on server
            var downloadPath = this._fileManager.GetFolderDownload(uploadTypeFolder, attach.strngaycapnhat.Value) + "/" + attachFileName;

            return HttpContext.Current.Server.MapPath(downloadPath);
        }
        #endregion
    }
}
