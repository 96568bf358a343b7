/*
 * Shapes of gateway data: XML-mapped organisation, message and document records, the attach-file
 * entries those records keep outside XML, configuration holders, a status to send, and the JSON
 * answers of sending and uploading. Properties with XmlElement use the hyphenated name given
 * there. Properties without it keep their own spelling as the element name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QLVB.DTO.Truclienthongtinh
{
    /// <summary>An organisation of the gateway, as one entry of getOrganizations.</summary>
    [XmlRoot("organization")]
    public class OrganizationVM
    {
        /// <summary>
        /// The example picks unit B from this list by comparing code with H01.02.
        /// </summary>
        public string code { get; set; }
        public string name { get; set; }
        public string edxmlCode { get; set; }
        /// <summary>
        /// An int, so an element whose text is not an integer makes deserialisation throw.
        /// </summary>
        public int ChuanLienThong { get; set; }
    }

    /// <summary>A gateway message: the outer &lt;message&gt; XML.</summary>
    [XmlRoot("message")]
    public class QlvbReceivedMessage
    {
        [XmlElement("send-date")]
        public string senddate { get; set; }
        [XmlElement("sending-system-id")]
        public string sendingsystemid { get; set; }
        [XmlElement("receiving-system-id")]
        public string receivingsystemid { get; set; }
        [XmlElement("document-type")]
        public string documenttype { get; set; }
        [XmlElement("document-code")]
        public string documentcode { get; set; }
        [XmlElement("description")]
        public string description { get; set; }
        [XmlElement("content")]
        public string content { get; set; }
        [XmlElement("signature")]
        public string signature { get; set; }
        /// <summary>
        /// XmlIgnore keeps this list out of XML in both directions; after deserialising it is null
        /// until code fills it.
        /// </summary>
        [XmlIgnore]
        public List<QlvbAttachFile> attachfiles { get; set; }
    }

    /// <summary>One attach-file entry of a gateway message.</summary>
    public class QlvbAttachFile
    {
        /// <summary>
        /// No XML attributes here, so these entries are built in code rather than read by
        /// XmlSerializer through the message classes.
        /// </summary>
        public string attachfileid { get; set; }
        public string filename { get; set; }
    }

    /// <summary>A document body: the &lt;van-ban-qua-mang&gt; XML.</summary>
    [XmlRoot("van-ban-qua-mang")]
    public class QlvbDocument
    {
        [XmlElement("ten-loai-van-ban")]
        public string tenloaivanban { get; set; }
        [XmlElement("so-ky-hieu-van-ban")]
        public string sokyhieuvanban { get; set; }
        [XmlElement("ten-noi-phat-hanh")]
        public string tennoiphathanh { get; set; }
        [XmlElement("ma-noi-phat-hanh")]
        public string manoiphathanh { get; set; }
        /// <summary>
        /// A string, like every field of the document body, so no date format is checked when it is
        /// read.
        /// </summary>
        [XmlElement("ngay-phat-hanh")]
        public string ngayphathanh { get; set; }
        [XmlElement("nguoi-ky")]
        public string nguoiky { get; set; }
        [XmlElement("noi-dung-trich-yeu")]
        public string noidungtrichyeu { get; set; }
        [XmlElement("van-ban-goc-id")]
        public string vanbangocid { get; set; }
        /// <summary>
        /// soto and soban are strings here, while Vanbandi holds intsoto and intsoban as int?, so
        /// the values must be converted both ways.
        /// </summary>
        [XmlElement("so-to")]
        public string soto { get; set; }
        [XmlElement("so-ban")]
        public string soban { get; set; }
        [XmlElement("do-khan")]
        public string dokhan { get; set; }
        [XmlElement("ngay-ban-hanh-chi-dao")]
        public string ngaybanhanhchidao { get; set; }
        /// <summary>
        /// Ignored by XmlSerializer like the message's list, so the document's attachments must
        /// also be attached in code.
        /// </summary>
        [XmlIgnore]
        public List<QlvbAttachFile> attachfiles { get; set; }
    }

    public class ConfigTruclienthong
    {
        public string TrucLienthongTinh { get; set; }
        public string UsernameTrucTinh { get; set; }
        public string PasswordTrucTinh { get; set; }
        public string MaDonviTrucTinh { get; set; }
    }

    /// <summary>
    /// Six strings, all null until set. The example passes a URL, a user name, a password, two
    /// codes and a unit name to HostUnit.Configure.
    /// </summary>
    public class ConfigTructinh
    {
        public string weburl { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string MadinhdanhTructinh { get; set; }
        public string MadinhdanhChinhphu { get; set; }
        public string Tendonvi { get; set; }
    }

    /// <summary>A processing status to send for an incoming document.</summary>
    public class StatusVB
    {
        /// <summary>
        /// Every field is a free string; nothing here limits status to a set of codes.
        /// </summary>
        public string status { get; set; }
        public string strmota { get; set; }
        public string strhoten { get; set; }
        public string phong { get; set; }
    }

    /// <summary>The JSON answer of sendMessage.</summary>
    public class messageReturn
    {
        /// <summary>
        /// http_code is kept as text, so any check of the answer compares strings, not numbers.
        /// </summary>
        public string http_code { get; set; }
    }

    /// <summary>The JSON answer of the gateway's upload URL.</summary>
    public class ResultUploadFile
    {
        /// <summary>
        /// Every field is a string, fileSize and httpCode included, so they must be parsed before
        /// any arithmetic or numeric compare.
        /// </summary>
        public string httpCode { get; set; }
        public string fileEntryId { get; set; }
        public string fileName { get; set; }
        public string extension { get; set; }
        public string mimeType { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string extraSettings { get; set; }
        public string fileSize { get; set; }
    }
}
