/*
 * Maps a status message for XmlSerializer: an Envelope holds a Header, which holds one Status
 * naming the document it answers (ResponseFor), the sender (From), a code, a description, a
 * timestamp and the staff member. Every class sets the SOAP envelope namespace through XmlType,
 * and Envelope also through XmlRoot. Member elements therefore match only when they carry that
 * namespace. The two enums carry no XML attributes.
 */
using System.Xml.Serialization;

namespace DTOTrucegov
{
    /// <summary>A status message body: every element is in the SOAP envelope namespace.</summary>
    [XmlRoot(Namespace = Envelope.Namespace)]
    [XmlType(Namespace = Envelope.Namespace)]
    public class Envelope
    {
        /// <summary>
        /// A const, because attribute arguments such as XmlRoot(Namespace = ...) accept only
        /// constant values.
        /// </summary>
        public const string Namespace = "http://schemas.xmlsoap.org/soap/envelope/";
        public Header Header { get; set; }
    }

    [XmlType(Namespace = Envelope.Namespace)]
    public class Header
    {
        public Status Status { get; set; }
    }

    [XmlType(Namespace = Envelope.Namespace)]
    public class Status
    {
        public ResponseFor ResponseFor { get; set; }
        public From From { get; set; }
        public string StatusCode { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Timestamp and PromulgationDate are plain strings, so deserialising checks no date
        /// format.
        /// </summary>
        public string Timestamp { get; set; }
        public StaffInfo StaffInfo { get; set; }
    }

    [XmlType(Namespace = Envelope.Namespace)]
    public class ResponseFor
    {
        public string OrganId { get; set; }
        public string Code { get; set; }
        public string PromulgationDate { get; set; }
        public string DocumentId { get; set; }
    }

    [XmlType(Namespace = Envelope.Namespace)]
    public class From
    {
        public string OrganId { get; set; }
        public string OrganName { get; set; }
    }

    [XmlType(Namespace = Envelope.Namespace)]
    public class StaffInfo
    {
        public string Department { get; set; }
        public string Staff { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
    }

    /// <summary>The kind of a business section; new documents carry none.</summary>
    public enum BussinessDocType
    {
        /// <summary>
        /// Numbering starts at 1, so default(BussinessDocType) is 0, which is not a named member;
        /// that is the value for a document with no business section.
        /// </summary>
        RETRIEVE_DOC = 1,
        UPDATE_DOC = 2,
        REPLACE = 3
    }

    /// <summary>Whether a receiver of an update is added or removed.</summary>
    public enum ReceiverType
    {
        /// <summary>
        /// Also starts at 1, so an unset ReceiverType is 0 and matches neither ADD nor REMOVE.
        /// </summary>
        ADD = 1,
        REMOVE = 2
    }
}
