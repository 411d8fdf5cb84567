// Stand-in for Enterprise Library logging (not served by NuGet here): Logger.Write sends an entry
// to the listeners of its categories; each appends it, formatted by its formatter, to its file.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public LogEntry()
        {
            Categories = new List<string>();
            ExtendedProperties = new Dictionary<string, object>();
        }

        public TraceEventType Severity { get; set; }
        public string Message { get; set; }
        public ICollection<string> Categories { get; set; }
        public IDictionary<string, object> ExtendedProperties { get; set; }
    }

    public static class Logger
    {
        public static void Write(LogEntry log)
        {
            LoggingSettings settings = ProgramConfiguration.Section<LoggingSettings>(LoggingSettings.SectionName);
            HashSet<string> written = new HashSet<string>();
            foreach (string category in log.Categories)
            {
                CategorySourceData source = settings.CategorySources.Get(category);
                // A category here has one listener, and an unknown category is skipped. Enterprise
                // Library category sources list several listeners and send unmatched categories to
                // a special source.
                if (source == null || !written.Add(source.Listener))
                    continue;
                RollingFlatFileTraceListenerData listener = settings.TraceListeners.Get(source.Listener);
                LogFormatter formatter = settings.Formatters.Get(listener.Formatter).Create<LogFormatter>();
                string directory = Path.GetDirectoryName(listener.FileName);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);
                // Plain append with no header, footer or roll-over, unlike Enterprise Library's
                // rolling flat file listener, which rolls the file by size or age and frames each
                // entry with a header and footer.
                File.AppendAllText(listener.FileName, formatter.Format(log) + Environment.NewLine);
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    public abstract class LogFormatter
    {
        public abstract string Format(LogEntry log);
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class LoggingSettings : ConfigurationSection
    {
        public const string SectionName = "loggingConfiguration";

        [ConfigurationProperty("listeners")]
        public NamedElementCollection<RollingFlatFileTraceListenerData> TraceListeners
        {
            get { return (NamedElementCollection<RollingFlatFileTraceListenerData>)this["listeners"]; }
        }

        [ConfigurationProperty("formatters")]
        public NamedElementCollection<CustomFormatterData> Formatters
        {
            get { return (NamedElementCollection<CustomFormatterData>)this["formatters"]; }
        }

        [ConfigurationProperty("categorySources")]
        public NamedElementCollection<CategorySourceData> CategorySources
        {
            get { return (NamedElementCollection<CategorySourceData>)this["categorySources"]; }
        }
    }

    /// <summary>
    /// A listener appending to FileName, through the named formatter.
    /// </summary>
    public class RollingFlatFileTraceListenerData : NamedConfigurationElement
    {
        [ConfigurationProperty("fileName", IsRequired = true)]
        public string FileName
        {
            get { return (string)this["fileName"]; }
            set { this["fileName"] = value; }
        }

        [ConfigurationProperty("formatter", IsRequired = true)]
        public string Formatter
        {
            get { return (string)this["formatter"]; }
            set { this["formatter"] = value; }
        }
    }

    public class CustomFormatterData : CustomProviderData
    {
    }

    /// <summary>
    /// A category and the listener its entries go to.
    /// </summary>
    public class CategorySourceData : NamedConfigurationElement
    {
        [ConfigurationProperty("listener", IsRequired = true)]
        public string Listener
        {
            get { return (string)this["listener"]; }
            set { this["listener"] = value; }
        }
    }
}
