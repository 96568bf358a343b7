/*
 * Plain entity classes for the document tables. Every class but Hoibaovanban has an int intid key.
 * Rows point at one another only through id fields named after their target, with no navigation
 * properties. In the example, AttachVanban.intidvanban 1 points at Vanbandi intid 1. Fields that
 * may be missing are nullable, while several dates are not.
 */
using System;

namespace QLVB.Domain.Entities
{
    /// <summary>An incoming document received electronically.</summary>
    public class Vanbandenmail
    {
        public int intid { get; set; }
        /// <summary>
        /// Nullable, so a received document may arrive without a number.
        /// </summary>
        public int? intso { get; set; }
        public string strkyhieu { get; set; }
        public string strtrichyeu { get; set; }
        public string strnguoiky { get; set; }
        public string strnoiguivb { get; set; }
        public string strmadinhdanh { get; set; }
        public string strvanbangocid { get; set; }
        /// <summary>
        /// The three dates are DateTime? despite the str prefix; each is null when the message gave
        /// no value.
        /// </summary>
        public DateTime? strngayky { get; set; }
        public DateTime? strngayguivb { get; set; }
        public DateTime? strngaynhanvb { get; set; }
        public int? intidphanloaivanbanden { get; set; }
        public int? intkhan { get; set; }
        public int? intsoto { get; set; }
        public int? intsoban { get; set; }
        /// <summary>
        /// Stored as a plain int holding the enumVanbandenmail.intattach values 0 or 1, which
        /// UpdateIntAttach sets.
        /// </summary>
        public int intattach { get; set; }
        /// <summary>
        /// Typed as the enum, whose only member is 1, so a row left unset holds 0, an unnamed
        /// value.
        /// </summary>
        public enumVanbandenmail.intnhanvanbantu intnhanvanbantu { get; set; }
    }

    /// <summary>An incoming document registered in the book.</summary>
    public class Vanbanden
    {
        public int intid { get; set; }
        public int? intidvanbandenmail { get; set; }
    }

    /// <summary>An outgoing document.</summary>
    public class Vanbandi
    {
        public int intid { get; set; }
        public int? intso { get; set; }
        public string strkyhieu { get; set; }
        /// <summary>
        /// Not nullable, unlike Vanbandenmail.strngayky, so an unset signing date is
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime strngayky { get; set; }
        public string strtrichyeu { get; set; }
        public string strnguoiky { get; set; }
        public string strtraloivanbanso { get; set; }
        public int? intidphanloaivanbandi { get; set; }
        public int? intidkhan { get; set; }
        /// <summary>
        /// Nullable ints, while QlvbDocument carries the same counts as strings; the example sets 2
        /// and 5.
        /// </summary>
        public int? intsoto { get; set; }
        public int? intsoban { get; set; }
    }

    /// <summary>A link between an outgoing document and the incoming document it answers.</summary>
    public class Hoibaovanban
    {
        /// <summary>
        /// Links two ids and has no intid of its own. intloai is a plain int, so it must be cast to
        /// compare with enumLoai.Traloivanbandi (1).
        /// </summary>
        public int intTransID { get; set; }
        public int intRecID { get; set; }
        public int intloai { get; set; }

        public enum enumLoai
        {
            Traloivanbandi = 1
        }
    }

    public class Tinhchatvanban
    {
        public int intid { get; set; }
        public string strtentinhchatvb { get; set; }
    }

    public class PhanloaiVanban
    {
        public int intid { get; set; }
        public string strtenvanban { get; set; }
        public string strmavanban { get; set; }
    }

    /// <summary>A file attached to an outgoing document.</summary>
    public class AttachVanban
    {
        public int intid { get; set; }
        public int intidvanban { get; set; }
        /// <summary>
        /// Plain ints holding AttachVanbans.enumLoai and enumTrangthai values; the example casts
        /// File_dinh_kem and Active, both 1.
        /// </summary>
        public int intloai { get; set; }
        public int inttrangthai { get; set; }
        public string strtenfile { get; set; }
        /// <summary>
        /// In the example this date and the date passed to GetFolderDownload are both today, and
        /// the file is written under that folder.
        /// </summary>
        public DateTime? strngaycapnhat { get; set; }
    }

    /// <summary>A member of staff.</summary>
    public class Canbo
    {
        public int intid { get; set; }
        public string strhoten { get; set; }
        public string strdienthoai { get; set; }
        public string stremail { get; set; }
        /// <summary>
        /// Nullable, while IDonviManager.GetDonvi takes a plain int, so a null must be handled
        /// before that lookup.
        /// </summary>
        public int? intdonvi { get; set; }
    }

    /// <summary>A department of the unit.</summary>
    public class Donvi
    {
        public int intid { get; set; }
        public string strtendonvi { get; set; }
    }

    /// <summary>A partner organisation, with its code on the gateway.</summary>
    public class Tochucdoitac
    {
        public int intid { get; set; }
        public string strmatructinh { get; set; }
    }

    /// <summary>A row of the gateway error log.</summary>
    public class Tructinh_Error
    {
        public int intid { get; set; }
        public string messageId { get; set; }
        public string strcontent { get; set; }
        /// <summary>
        /// Not nullable, so an error row always carries a receive time, DateTime.MinValue if none
        /// is set.
        /// </summary>
        public DateTime strngaynhan { get; set; }
        public int intloai { get; set; }
    }

    public class MailInbox
    {
        public int intid { get; set; }
        public string strsubject { get; set; }
        public string strcontent { get; set; }
        public string strheader { get; set; }
        /// <summary>
        /// intloai holds Enumintloai values 1 or 2 as a plain int; inttrangthai is the field
        /// UpdateTrangthai changes.
        /// </summary>
        public int intloai { get; set; }
        public int inttrangthai { get; set; }

        public enum Enumintloai
        {
            InTrucTinhThongTin = 1,
            StatusXLTrucTinh = 2
        }
    }

    public class MailOutbox
    {
        public int intid { get; set; }
        public string strsubject { get; set; }
        public string strcontent { get; set; }
        public int intloai { get; set; }

        public enum Enumintloai
        {
            OutTrucTinhThongTin = 1
        }
    }

    /// <summary>The sending of an outgoing document to one unit.</summary>
    public class GuiVanban
    {
        public int intid { get; set; }
        public int intidvanban { get; set; }
        public int intloaivanban { get; set; }
        /// <summary>
        /// Nullable, matching the int? that _SaveGuiVanban takes; strtendonvi keeps the unit name,
        /// and the example prints it.
        /// </summary>
        public int? intiddonvi { get; set; }
        public string strtendonvi { get; set; }
        /// <summary>
        /// A plain int holding enumGuiVanban.intloaigui, where 1 is Tructinhthongtinh.
        /// </summary>
        public int intloaigui { get; set; }
        /// <summary>
        /// Both nullable; UpdateTrangthaiNhan writes them from an enumGuiVanban.inttrangthaiphanhoi
        /// value (1, 2 or 13) and a DateTime.
        /// </summary>
        public int? inttrangthaiphanhoi { get; set; }
        public DateTime? strngayphanhoi { get; set; }
    }

    /// <summary>A processing status reported by a recipient of an outgoing document.</summary>
    public class TinhhinhXulyVanBanDi
    {
        public int intid { get; set; }
        public int intidguivanban { get; set; }
        /// <summary>
        /// The status code as text; the example prints it as the status of each history row.
        /// </summary>
        public string strmaxuly { get; set; }
        public string strnguoixuly { get; set; }
        public string strphongban { get; set; }
        public string strdienthoai { get; set; }
        public string stremail { get; set; }
        public string strdiengiai { get; set; }
        /// <summary>
        /// Not nullable, so a history row always has a processing time, DateTime.MinValue if none
        /// is set.
        /// </summary>
        public DateTime strngayxuly { get; set; }
    }
}
