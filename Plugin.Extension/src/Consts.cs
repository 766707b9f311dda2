/*
 * Holds compile-time constants for the plugin: a license module id, a user PIN, endpoints for
 * error reporting and log shipping, and release and naming metadata.
 */
namespace Plugin.Extension
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;
        public const string IikoUserPin = "<IIKO_USER_PIN>";
        public const string SentryDsn = "https://<SENTRY_PUBLIC_KEY>@sentry.example/65";
        public const string ElkUrl = "https://crm4rest.elk.example";

        /// <summary>
        /// Because these are const, their values are copied into each calling assembly when it is
        /// compiled.
        /// </summary>
        public const string ReleaseVersion = "0.1.4";
                                             
        public const string ReleaseType = "dev";
        public const string ProjectName = "iiko-pizzashop";
        public const string SourceName = "plugin";
        public const string PluginName = "PizzaShop";
    }
}
