/*
 * Turns a log entry into an XML fragment, with the layout chosen by the entry's exact runtime
 * type. A CustomLogEntry becomes an indented LogEntry element of its own properties. A plain
 * LogEntry becomes a compact MessageLOG element built from its message and the extended properties
 * that CustomExceptionHandler fills. Both are written with an XML declaration that is cut off
 * before returning, so each call yields a bare root element.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;


namespace JalnoFen.Logging
{
    [ConfigurationElementType(typeof(CustomFormatterData))]
    class XmlLogFormatter : LogFormatter
    {
        private NameValueCollection m_attributes;

        /// <summary>
        /// CustomFormatterData creates custom formatters through this constructor shape, passing
        /// the configured attributes.
        /// </summary>
        public XmlLogFormatter(NameValueCollection attributes)
        {
            this.m_attributes = attributes;
        }

        public override string Format(LogEntry log)
        {
            string strFormattedLog;


            using (StringWriter sw = new StringWriter())
            {
                #region "final format for Mail logs and regular logs"

                // The checks match the exact type. Any other LogEntry subclass matches neither
                // branch, leaves the buffer empty and yields an empty string.
                if (log.GetType().Equals(typeof(CustomLogEntry)))
                {
                    CustomLogEntry entry = (CustomLogEntry)log;
                    //Create XML

                    XmlTextWriter writer = new XmlTextWriter(sw);
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 2;
                    writer.WriteStartDocument(true);
                    writer.WriteStartElement("LogEntry");
                    // Properties that are null are written as empty elements.
                    writer.WriteElementString("PatchMessageId", entry.PatchMessageId.ToString());
                    writer.WriteElementString("Action", entry.Action);
                    writer.WriteElementString("ActionDate", entry.ActionDate);
                    writer.WriteElementString("SubsCode", entry.SubsCode);
                    writer.WriteElementString("ErrorCode", entry.ErrorCode);
                    writer.WriteElementString("MessageDetail", entry.MessageDetail);
                    writer.WriteElementString("FileName", entry.FileName);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();

                }
                else if (log.GetType().Equals(typeof(LogEntry)))
                {
                    //Create XML

                    XmlTextWriter writer = new XmlTextWriter(sw);
                    // No indentation keeps each plain entry on a single line.
                    writer.Formatting = Formatting.None;
                    writer.WriteStartDocument(false);
                    writer.WriteStartElement("MessageLOG");
                    // The timestamp is taken at formatting time, not from the entry, and day and
                    // month names follow the current culture.
                    writer.WriteElementString("TimeStamp", System.DateTime.Now.ToString("ddd, dd MMMM yyyy HH:mm:ss"));
                    writer.WriteStartElement("Error");
                    // CDATA lets the message hold markup characters unescaped, but text containing
                    // "]]>" makes WriteCData throw ArgumentException.
                    writer.WriteCData(log.Message);
                    writer.WriteEndElement();

                    // A key that the entry lacks is written empty. The unboxing cast assumes LogID is
                    // a Guid; any other non-null value throws InvalidCastException here.
                    if (log.ExtendedProperties.ContainsKey("LogID") && log.ExtendedProperties["LogID"] != null && (Guid)log.ExtendedProperties["LogID"] != Guid.Empty)
                    {
                        writer.WriteElementString("LogID", ((Guid)log.ExtendedProperties["LogID"]).ToString());
                    }
                    else
                    {
                        writer.WriteElementString("LogID", "");
                    }
                    // Each remaining key follows the same rule. A missing key or null value writes
                    // an empty element, and a non-string value makes the cast throw
                    // InvalidCastException.
                    if (log.ExtendedProperties.ContainsKey("ClientSubsCode") && log.ExtendedProperties["ClientSubsCode"] != null)
                    {
                        writer.WriteElementString("ClientSubsCode", (string)log.ExtendedProperties["ClientSubsCode"]);
                    }
                    else
                    {
                        writer.WriteElementString("ClientSubsCode", "");
                    }
                    if (log.ExtendedProperties.ContainsKey("Type") && log.ExtendedProperties["Type"] != null)
                    {
                        writer.WriteElementString("Type", (string)log.ExtendedProperties["Type"]);
                    }
                    else
                    {
                        writer.WriteElementString("Type", "");
                    }
                    if (log.ExtendedProperties.ContainsKey("Details") && log.ExtendedProperties["Details"] != null)
                    {
                        writer.WriteElementString("Details", (string)log.ExtendedProperties["Details"]);
                    }
                    else
                    {
                        writer.WriteElementString("Details", "");
                    }

                    if (log.ExtendedProperties.ContainsKey("Module") && log.ExtendedProperties["Module"] != null)
                    {
                        writer.WriteElementString("Module", (string)log.ExtendedProperties["Module"]);
                    }
                    else
                    {
                        writer.WriteElementString("Module", "");
                    }
                    writer.WriteStartElement("StackTrace");
                    // A null trace from CustomExceptionHandler lands in the empty CDATA branch.
                    if (log.ExtendedProperties.ContainsKey("StackTrace") && log.ExtendedProperties["StackTrace"] != null)
                    {
                        writer.WriteCData((string)log.ExtendedProperties["StackTrace"]);
                    }
                    else
                    {
                        writer.WriteCData("");
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                #endregion
                //Remove the XML declaration (<?xml version="1.0" ...?>)
                string formatted = sw.ToString();
                // Both branches begin with a declaration, so the first "?>" ends it: "<?xml
                // version=\"1.0\"?><MessageLOG>..." becomes "<MessageLOG>...". An empty buffer has
                // no match and is returned as it is.
                int declarationEnd = formatted.IndexOf("?>", StringComparison.Ordinal);
                strFormattedLog = declarationEnd >= 0 ? formatted.Substring(declarationEnd + 2) : formatted;
            }

            return strFormattedLog;
        }

    }
}
