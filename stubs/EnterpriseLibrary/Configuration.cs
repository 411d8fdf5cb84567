// Stand-in for Enterprise Library (not served by NuGet here): the configuration the logging part
// reads from the program's config file. Sections "loggingConfiguration" (listeners, formatters,
// categorySources) and "exceptionHandling" (exceptionHandlers, exceptionPolicies).
using System;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration element that describes the marked class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }

    public class NamedConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }

    /// <summary>
    /// A custom class named by its type, built with a NameValueCollection.
    /// </summary>
    public class CustomProviderData : NamedConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string TypeName
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        public T Create<T>()
        {
            Type type = Type.GetType(TypeName, true);
            return (T)Activator.CreateInstance(type, new object[] { new System.Collections.Specialized.NameValueCollection() });
        }
    }

    public class NamedElementCollection<T> : ConfigurationElementCollection where T : NamedConfigurationElement, new()
    {
        public T Get(string name)
        {
            return (T)BaseGet(name);
        }

        /// <summary>
        /// Counted as changed, so saving the config file keeps every entry (Mono keeps only those).
        /// </summary>
        protected override bool IsModified()
        {
            return true;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }
    }

    internal static class ProgramConfiguration
    {
        /// <summary>
        /// Read anew each time, so a change saved to the config file is seen at once.
        /// </summary>
        public static T Section<T>(string name) where T : ConfigurationSection
        {
            System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            T section = configuration.GetSection(name) as T;
            if (section == null)
                throw new ConfigurationErrorsException("The program's config file has no section " + name);
            return section;
        }
    }
}
