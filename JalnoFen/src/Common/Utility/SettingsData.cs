namespace JalnoFen.Common.Utility
{
    /// <summary>
    /// Settings files written and read by CommonUtility and FirewallUtil.
    /// </summary>
    public class Accounts
    {
    }

    public class Product
    {
    }

    public class Configurations
    {
    }

    public class Firewall
    {
        public Rules Rules { get; set; }
        public Settings Settings { get; set; }
    }

    public class Rules
    {
    }

    public class Settings
    {
    }

    public class FirewallGeneralEvent
    {
    }
}
