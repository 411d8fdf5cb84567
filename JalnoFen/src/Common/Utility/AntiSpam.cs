/*
 * Describes the anti-spam settings as a tree of classes that XmlSerializer maps to and from XML,
 * with AntiSpam as the document root. Each nested object sits under the element named on its
 * parent's property, and the lists of allowed and blocked addresses and domains are string
 * collections. Every setting value is kept as a plain string, so any parsing into flags or numbers
 * happens outside these classes.
 */
using System;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace JalnoFen.Common.Utility
{
    [XmlRoot("AntiSpam", Namespace = "", IsNullable = true)]
    public class AntiSpam
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create each object while
        /// reading, which is why every class here has one.
        /// </summary>
        public AntiSpam()
        {
        }

        /// <summary>
        /// The element name, not the property name, decides what is read and written, so this
        /// property maps to SpamList despite its different casing.
        /// </summary>
        [XmlElement("SpamList")]
        public string Spamlist { get; set; }

        [XmlElement("SpamStatus")]
        public string SpamStatus { get; set; }

        /// <summary>
        /// Nested settings are written under the plural element name given here, such as
        /// WhiteLists, rather than under the class's own XmlRoot name.
        /// </summary>
        [XmlElement("WhiteLists")]
        public WhiteList WhiteList { get; set; }

        [XmlElement("BlackLists")]
        public BlackList BlackList { get; set; }

        [XmlElement("GeneralSettings")]
        public GeneralSetting GeneralSetting { get; set; }

        [XmlElement("ToolbarSettings")]
        public ToolbarSetting ToolbarSetting { get; set; }

        [XmlElement("Status")]
        public string Status { get; set; }
    }

    /// <summary>
    /// This XmlRoot name applies only when a WhiteList is serialized on its own; inside AntiSpam
    /// the parent's WhiteLists element name is used instead.
    /// </summary>
    [XmlRoot("WhiteList")]
    [Serializable]
    public class WhiteList
    {
        [XmlAttribute("WhiteListOption")]
        public string WhiteListOption { get; set; }

        /// <summary>
        /// A public field that starts as an empty collection; each address is one WEmailAddress
        /// child inside a WEmailAddresses wrapper element.
        /// </summary>
        [XmlArray("WEmailAddresses")]
        [XmlArrayItem("WEmailAddress", typeof(string))]
        public ObservableCollection<string> WEmails = new ObservableCollection<string>();

        [XmlArray("WDomains")]
        [XmlArrayItem("WDomain", typeof(string))]
        public ObservableCollection<string> WDomain = new ObservableCollection<string>();

        public WhiteList()
        {
        }
    }

    [XmlRoot("BlackList")]
    [Serializable]
    public class BlackList
    {
        [XmlAttribute("BlackListOption")]
        public string BlackListOption { get; set; }

        [XmlArray("BEmailAddresses")]
        [XmlArrayItem("BEmailAddress", typeof(string))]
        public ObservableCollection<string> BEmails = new ObservableCollection<string>();

        [XmlArray("BDomains")]
        [XmlArrayItem("BDomain", typeof(string))]
        public ObservableCollection<string> BDomain = new ObservableCollection<string>();

        public BlackList()
        {
        }
    }

    [XmlRoot("GeneralSetting")]
    [Serializable]
    public class GeneralSetting
    {
        public GeneralSetting()
        {
        }

        [XmlElement("SenstiveLevel")]
        public string SenstiveLevel { get; set; }

        [XmlElement("Permissive")]
        public string Permissive { get; set; }

        [XmlElement("SpanFilters")]
        public SpamFilter SpanFilter { get; set; }
    }

    [XmlRoot("SpanFilter")]
    [Serializable]
    public class SpamFilter
    {
        public SpamFilter()
        {
        }

        [XmlElement("HeuristicFilter")]
        public string HeuristicFilter { get; set; }

        [XmlElement("LinkFilter")]
        public string LinkFilter { get; set; }

        [XmlElement("AsianCharacter")]
        public string AsianCharacter { get; set; }

        [XmlElement("CyrillicCharacters")]
        public string CyrillicCharacters { get; set; }

        [XmlElement("ExplicitContent")]
        public string ExplicitContent { get; set; }
    }

    [XmlRoot("ToolbarSetting")]
    [Serializable]
    public class ToolbarSetting
    {
        public ToolbarSetting()
        {
        }

        [XmlElement("EmailRules")]
        public EmailRule EmailRule { get; set; }

        [XmlElement("NotificationRules")]
        public NotificationRule NotificationRule { get; set; }
    }

    [XmlRoot("EmailRule")]
    [Serializable]
    public class EmailRule
    {
        public EmailRule()
        {
        }

        [XmlElement("MarkSpamEmailAsRead")]
        public string MarkSpamEmailAsRead { get; set; }

        [XmlElement("SpamFolderPath")]
        public string SpamFolderPath { get; set; }
    }

    [XmlRoot("NotificationRule")]
    [Serializable]
    public class NotificationRule
    {
        public NotificationRule()
        {
        }

        [XmlElement("TrayNotificatinRule")]
        public string TrayNotificatinRule { get; set; }

        /// <summary>
        /// This property reads and writes the BlackListConfirmationRule element, and the next one
        /// reads and writes WhiteListConfirmationRule, so renaming either property leaves the XML
        /// unchanged.
        /// </summary>
        [XmlElement("BlackListConfirmationRule")]
        public string BlackWhiteListConfirmationRule { get; set; }

        [XmlElement("WhiteListConfirmationRule")]
        public string AutomaticallyMoveToSpam { get; set; }
    }
}
