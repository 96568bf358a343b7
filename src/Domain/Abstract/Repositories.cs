/*
 * Declares the data access the gateway code works through. Eight of the fifteen interfaces expose
 * an IQueryable for callers to filter, and queries built on those run only when enumerated. The
 * rest offer lookups by id or key, and insert or update methods that return ints.
 */
using System;
using System.Linq;
using QLVB.Domain.Entities;

namespace QLVB.Domain.Abstract
{
    public interface ITinhchatvanbanRepository
    {
        /// <summary>
        /// Two views of the same rows; which rows count as active is left to the implementation.
        /// </summary>
        IQueryable<Tinhchatvanban> GetActiveTinhchatvanbans { get; }
        IQueryable<Tinhchatvanban> GetAllTinhchatvanbans { get; }
    }

    public interface IHoibaovanbanRepository
    {
        IQueryable<Hoibaovanban> Hoibaovanbans { get; }
    }

    public interface IVanbandenRepository
    {
        Vanbanden GetVanbandenById(int id);
    }

    public interface IVanbandiRepository
    {
        IQueryable<Vanbandi> Vanbandis { get; }
        Vanbandi GetVBdiById(int id);
    }

    public interface IVanbandenmailRepository
    {
        IQueryable<Vanbandenmail> Vanbandenmails { get; }
        int Them(Vanbandenmail vanbandenmail);
        /// <summary>
        /// Takes the enum, so only Khongcotepdinhkem (0) and Danhsachtepdinhkem (1) are named,
        /// although the entity stores intattach as a plain int.
        /// </summary>
        int UpdateIntAttach(int id, enumVanbandenmail.intattach intattach);
    }

    public interface IPhanloaiVanbanRepository
    {
        IQueryable<PhanloaiVanban> GetActivePhanloaiVanbans { get; }
        PhanloaiVanban GetLoaiVB(int id);
    }

    public interface IAttachVanbanRepository
    {
        IQueryable<AttachVanban> AttachVanbans { get; }
    }

    public interface ICanboRepository
    {
        Canbo GetAllCanboByID(int id);
    }

    public interface IConfigRepository
    {
        /// <summary>
        /// Returns raw text; turning it into a number or flag is the caller's job.
        /// </summary>
        string GetConfig(string key);
    }

    public interface ITochucdoitacRepository
    {
        IQueryable<Tochucdoitac> GetAllTochucdoitacs { get; }
    }

    public interface ITructinhErrorRepository
    {
        int Them(Tructinh_Error error);
    }

    public interface IMailInboxRepository
    {
        int Them(MailInbox mail);
        int UpdateTrangthai(int id, int inttrangthai);
    }

    public interface IMailOutboxRepository
    {
        int Them(MailOutbox mail);
    }

    /// <summary>
    /// A send row is found by the document id, the unit's code and name, the document kind and the
    /// channel. getIdGuiVanban takes the same five values, so a lookup there and an update here
    /// address the same row.
    /// </summary>
    public interface IGuiVanbanRepository
    {
        IQueryable<GuiVanban> GuiVanbans { get; }
        /// <summary>Sets the reply state of the send row of the document to the named unit; returns how many rows changed.</summary>
        int UpdateTrangthaiNhan(int idvanban, string madinhdanh, string tendonvi, int intloaivanban, enumGuiVanban.inttrangthaiphanhoi trangthai, DateTime ngayphanhoi, enumGuiVanban.intloaigui intloaigui);
    }

    public interface ITinhhinhXulyVanBanDiReponsitory
    {
        /// <summary>Id of the send row of the document to the named unit, 0 when there is none.</summary>
        int getIdGuiVanban(int idvanban, string madinhdanh, string tendonvi, int intloaivanban, enumGuiVanban.intloaigui intloaigui);
        /// <summary>
        /// A history row points at its send row through intidguivanban, so the id from
        /// getIdGuiVanban goes there; 0 matches no send row.
        /// </summary>
        int Them(TinhhinhXulyVanBanDi tinhhinh);
    }
}
