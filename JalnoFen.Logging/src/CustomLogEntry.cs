/*
 * Extends the library's LogEntry with the fields that XmlLogFormatter writes, in a fixed order,
 * when it gets an entry of exactly this type.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace JalnoFen.Logging
{
    class CustomLogEntry : LogEntry
    {
        public string SubsCode { get; set; }
        public Guid PatchMessageId { get; set; }
        public string Action { get; set; }
        public string ErrorCode { get; set; }
        public string MessageDetail { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// A plain string, written to the XML verbatim.
        /// </summary>
        public string ActionDate { get; set; }
        public CustomLogEntry()
            : base()
        { }
    }


}
