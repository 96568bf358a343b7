using System;
using System.Configuration;
using System.Globalization;

namespace QLVB.Common.Logging
{
    public interface ILogger
    {
        void Error(string message);
    }
}

namespace QLVB.Common.Sessions
{
    public interface ISessionServices
    {
        /// <summary>Id of the logged-in user.</summary>
        int GetUserId();
    }
}

namespace QLVB.Common.Utilities
{
    /// <summary>Switches read from the application's appSettings.</summary>
    public static class AppSettings
    {
        /// <summary>Whether incoming gateway documents are written to the inbox log.</summary>
        public static bool IsLogVBDTDen
        {
            get { return GetBool("IsLogVBDTDen"); }
        }

        /// <summary>Whether outgoing gateway documents are written to the outbox log.</summary>
        public static bool IsLogVBDTDi
        {
            get { return GetBool("IsLogVBDTDi"); }
        }

        private static bool GetBool(string key)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) && value;
        }
    }
}

namespace QLVB.Common.Date
{
    public static class DateServices
    {
        /// <summary>Turns a dd/MM/yyyy date typed on screen into a DateTime; throws on any other text.</summary>
        public static DateTime FormatDateEn(string date)
        {
            return DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
