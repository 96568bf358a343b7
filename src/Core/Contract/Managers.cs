using System;
using QLVB.Domain.Entities;

namespace QLVB.Core.Contract
{
    public interface IFileManager
    {
        /// <summary>Physical folder where uploads of the given kind are stored.</summary>
        string SetPathUpload(string uploadType);
        /// <summary>Virtual folder of the files of the given kind stored on the given date.</summary>
        string GetFolderDownload(string uploadTypeFolder, DateTime ngaycapnhat);
    }

    public interface IMailFormatManager
    {
        /// <summary>Full path under which an attachment of the mail record is to be written.</summary>
        string SaveAttachment(int idmail, string filename, string folder);
        /// <summary>Registers a written attachment against the mail record; returns the new id.</summary>
        int InsertAttachment(int idmail, string filePath, string filename, int intloai);
        /// <summary>Marks the outgoing document as sent electronically.</summary>
        int UpdateVBDT(int idvanban, int inttrangthai);
    }

    public interface IVanbandientuManager
    {
        /// <summary>Records that an outgoing document was sent to one unit; returns the new id.</summary>
        int _SaveGuiVanban(int idvanban, int intloaivanban, int? iddonvi, string tendonvi, int intloaigui);
    }

    public interface IDonviManager
    {
        Donvi GetDonvi(int iddonvi);
    }
}
