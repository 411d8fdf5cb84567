/*
 * Holds the module names as string constants so every caller uses one spelling; every value begins
 * with "Module".
 */
namespace JalnoFen.Common.ModuleTracking
{
    public static class WellKnownModuleNames
    {
        /// <summary>
        /// A const value is copied into each assembly that uses it at compile time, so changing a
        /// value means rebuilding those assemblies too.
        /// </summary>
        public const string TileMainView = "ModuleTileMainView";
        public const string PCOptimizerView = "ModulePCOptimizer";
        public const string GreenPCView = "ModuleGreenPC";
        public const string LiveDocsView = "ModuleLiveDocs";
        public const string NetworkAssistantView = "ModuleNetworkAssistant";
        public const string PasswordManagerView = "ModulePasswordManager";
        public const string PCSecurityView = "ModulePCSecurity";

        public const string FacebookView = "ModuleFacebook";
        public const string FirewallView = "ModuleFirewall";
        public const string ParentalView = "ModuleParental";
        public const string AntivirusView = "ModuleAntivirus";
        public const string AntispamView = "ModuleAntispam";
        public const string VideosView = "ModuleVideos";
    }
}
