/*
 * Loads the program's branding labels from an ini file of key=value lines. LoadSkinningLabels
 * picks the file, and GetSkinningLabels parses it into a dictionary. Each SkinningLabels member is
 * then filled from its key or, when the key is missing or empty, from the built-in defaults, with
 * each fallback logged. Any failure while reading or parsing returns the complete default set
 * instead of a partial one. Logging is optional: every call goes through a null-conditional on
 * _log.
 */
using Foundation.Logging;
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;

namespace Common.Skinning
{
    public class SkinningManager
    {
        /// <summary>
        /// Key names as they must appear in the ini. They are matched case-sensitively and without
        /// trimming, so " CompanyName" or "companyname" would not match. SkinningGenerator writes
        /// the same names.
        /// </summary>
        private const string CompanyNameKey = "CompanyName";
        private const string ProductNameKey = "ProductName";
        private const string UpdateNameKey = "UpdateName";
        private const string PrimaryDomainKey = "PrimaryDomain";
        private const string ColorKey = "Color";
        private const string SupportUrlKey = "SupportUrl";
        private const string PoweredByIsVisibleKey = "PoweredByIsVisible";
        private const string SupportLinkIsVisibleKey = "SupportLinkIsVisible";
        private const string OpenBrowserUrlKey = "OpenBrowserUrl";
        private const string OpenBrowserIsVisibleKey = "OpenBrowserIsVisible";
        private const string OAuthIsEnabledKey = "OAuthIsEnabled";
        private const string OAuthTenantKey = "OAuthTenant";
        private const string ForceGlobalAuthKey = "ForceGlobalAuth";
        private const string OidcAuthorityKey = "OidcAuthority";
        private const string SoftwareRenderingKey = "SoftwareRendering";
        private const string DenyCopyKey = "DenyCopy";
        private const string WebInstallerNameKey = "WebInstallerName";

        private readonly ILog _log;

        /// <summary>
        /// With no log given, loading still works and simply records nothing.
        /// </summary>
        public SkinningManager(ILog log = null)
        {
            _log = log;
        }

        public SkinningLabels LoadSkinningLabels()
        {
            // The executable's base folder, used only for the fallback location.
            var entryPath = AppDomain.CurrentDomain.BaseDirectory;
            // The primary location is program-name.ini inside Paths.SkinningPath.
            var skinningPath = Path.Combine(Paths.SkinningPath, "program-name.ini");

            if (!File.Exists(skinningPath))
            {
                // Fallback if we have the skinning file in the same folder as SkinningManager exists (RF 2 installation path)
                skinningPath = Path.Combine(entryPath, "FirstTime", "Skinning", "program-name.ini");
            }

            // Only the fallback path is checked here. If neither file exists, the log names the
            // fallback path, not the primary one.
            if (File.Exists(skinningPath))
                return GetSkinningLabels(skinningPath);

            // Nothing was found at either place, so the defaults are returned with IsDefault true.
            _log?.LogInfo($"Could not find skinning file at {skinningPath}. Falling back to default");
            return GetDefaultSkinningLabels();
        }

        //get skinning labels from the skinning path
        private SkinningLabels GetSkinningLabels(string skinningPath)
        {
            // The whole parse sits in one try: any exception abandons the values gathered so far
            // and returns the full defaults.
            try
            {
                // Logged before reading, so a later failure can be matched to the path that was
                // tried.
                _log?.LogInfo($"Loading skinning labels from {skinningPath}");
                var dict = new Dictionary<string, string>();
                // Blank or whitespace-only lines are skipped. Other lines are not trimmed, so
                // spaces around the key or value stay part of them.
                foreach (var line in File.ReadLines(skinningPath).Where(l => !String.IsNullOrWhiteSpace(l)))
                {
                    // Splitting at the first '=' only keeps any later '=' in the value:
                    // "OpenBrowserUrl=a?b=c" gives key OpenBrowserUrl and value a?b=c.
                    var splits = line.Split(new[] { '=' }, 2);
                    // A line without '=' has no second part and throws, and a key repeated on two
                    // lines makes Add throw. Either way the catch returns the defaults.
                    dict.Add(splits[0], splits[1]);
                }

                SkinningLabels skinningStrings = new SkinningLabels();
                // Built once here and read for each missing key.
                var defaultLabels = GetDefaultSkinningLabels();

                // Each key follows the same pattern: a present, non-empty value wins; otherwise
                // the default is used and the fallback is logged. A line written as "CompanyName="
                // counts as missing.
                if (dict.ContainsKey(CompanyNameKey) && !string.IsNullOrEmpty(dict[CompanyNameKey]))
                {
                    skinningStrings.CompanyName = dict[CompanyNameKey];
                }
                else
                {
                    skinningStrings.CompanyName = defaultLabels.CompanyName;
                    _log?.LogInfo($"{CompanyNameKey} not found in ini. Falling back to default");
                }

                // Example: a file holding only ProductName=X yields ProductName X and every other
                // member from the defaults, with one log line per missing key.
                if (dict.ContainsKey(ProductNameKey) && !string.IsNullOrEmpty(dict[ProductNameKey]))
                {
                    skinningStrings.ProductName = dict[ProductNameKey];
                }
                else
                {
                    skinningStrings.ProductName = defaultLabels.ProductName;
                    _log?.LogInfo($"{ProductNameKey} not found in ini. Falling back to default");
                }

                // UpdateName falls back on its own, independently of ProductName.
                if (dict.ContainsKey(UpdateNameKey) && !string.IsNullOrEmpty(dict[UpdateNameKey]))
                {
                    skinningStrings.UpdateName = dict[UpdateNameKey];
                }
                else
                {
                    skinningStrings.UpdateName = defaultLabels.UpdateName;
                    _log?.LogInfo($"{UpdateNameKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(PrimaryDomainKey) && !string.IsNullOrEmpty(dict[PrimaryDomainKey]))
                {
                    skinningStrings.PrimaryDomain = dict[PrimaryDomainKey];
                }
                else
                {
                    skinningStrings.PrimaryDomain = defaultLabels.PrimaryDomain;
                    _log?.LogInfo($"{PrimaryDomainKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(ColorKey) && !string.IsNullOrEmpty(dict[ColorKey]))
                {
                    skinningStrings.Color = dict[ColorKey];
                }
                else
                {
                    skinningStrings.Color = defaultLabels.Color;
                    _log?.LogInfo($"{ColorKey} not found in ini. Falling back to default");
                }

                //this is done in case "Color" key is written but with no value
                if (String.IsNullOrEmpty(skinningStrings.Color))
                {
                    skinningStrings.Color = defaultLabels.Color;
                    _log?.LogInfo($"{ColorKey} had no value in ini. Falling back to default");
                }

                // URL values are taken as written, with no check that they parse.
                if (dict.ContainsKey(SupportUrlKey) && !string.IsNullOrEmpty(dict[SupportUrlKey]))
                {
                    skinningStrings.SupportUrl = dict[SupportUrlKey];
                }
                else
                {
                    skinningStrings.SupportUrl = defaultLabels.SupportUrl;
                    _log?.LogInfo($"{SupportUrlKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(PoweredByIsVisibleKey) && !string.IsNullOrEmpty(dict[PoweredByIsVisibleKey]))
                {
                    // Boolean.Parse accepts True or False in any letter case. A value such as yes
                    // or 1 throws FormatException, and the catch then resets every setting to the
                    // defaults, not just this one.
                    skinningStrings.PoweredByIsVisible = Boolean.Parse(dict[PoweredByIsVisibleKey]);
                }
                else
                {
                    skinningStrings.PoweredByIsVisible = defaultLabels.PoweredByIsVisible;
                    _log?.LogInfo($"{PoweredByIsVisibleKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(SupportLinkIsVisibleKey) && !string.IsNullOrEmpty(dict[SupportLinkIsVisibleKey]))
                {
                    skinningStrings.SupportLinkIsVisible = Boolean.Parse(dict[SupportLinkIsVisibleKey]);
                }
                else
                {
                    skinningStrings.SupportLinkIsVisible = defaultLabels.SupportLinkIsVisible;
                    _log?.LogInfo($"{SupportLinkIsVisibleKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(OpenBrowserUrlKey) && !string.IsNullOrEmpty(dict[OpenBrowserUrlKey]))
                {
                    skinningStrings.OpenBrowserUrl = dict[OpenBrowserUrlKey];
                }
                else
                {
                    skinningStrings.OpenBrowserUrl = defaultLabels.OpenBrowserUrl;
                    _log?.LogInfo($"{OpenBrowserUrlKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(OpenBrowserIsVisibleKey) && !string.IsNullOrEmpty(dict[OpenBrowserIsVisibleKey]))
                {
                    skinningStrings.OpenBrowserIsVisible = Boolean.Parse(dict[OpenBrowserIsVisibleKey]);
                }
                else
                {
                    skinningStrings.OpenBrowserIsVisible = defaultLabels.OpenBrowserIsVisible;
                    _log?.LogInfo($"{OpenBrowserIsVisibleKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(OAuthIsEnabledKey) && !string.IsNullOrEmpty(dict[OAuthIsEnabledKey]))
                {
                    // OAuthIsEnabled falls back to true when missing, so an ini must say False to
                    // turn it off.
                    skinningStrings.OAuthIsEnabled = Boolean.Parse(dict[OAuthIsEnabledKey]);
                }
                else
                {
                    skinningStrings.OAuthIsEnabled = defaultLabels.OAuthIsEnabled;
                    _log?.LogInfo($"{OAuthIsEnabledKey} not found in ini. Falling back to default");
                }

                // The default tenant is an empty string, so an absent key leaves OAuthTenant
                // empty.
                if (dict.ContainsKey(OAuthTenantKey) && !string.IsNullOrEmpty(dict[OAuthTenantKey]))
                {
                    skinningStrings.OAuthTenant = dict[OAuthTenantKey];
                }
                else
                {
                    skinningStrings.OAuthTenant = defaultLabels.OAuthTenant;
                    _log?.LogInfo($"{OAuthTenantKey} not found in ini. Falling back to default");
                }

                // ForceGlobalAuth defaults to false, unlike most flags here, which default to
                // true.
                if (dict.ContainsKey(ForceGlobalAuthKey) && !String.IsNullOrEmpty(dict[ForceGlobalAuthKey]))
                {
                    skinningStrings.ForceGlobalAuth = Boolean.Parse(dict[ForceGlobalAuthKey]);
                }
                else
                {
                    skinningStrings.ForceGlobalAuth = defaultLabels.ForceGlobalAuth;
                    _log?.LogInfo($"{ForceGlobalAuthKey} not found in ini. Falling back to default");
                }

                if (dict.ContainsKey(OidcAuthorityKey) && !String.IsNullOrEmpty(dict[OidcAuthorityKey]))
                {
                    skinningStrings.OidcAuthority = dict[OidcAuthorityKey];
                }
                else
                {
                    skinningStrings.OidcAuthority = defaultLabels.OidcAuthority;
                    _log?.LogInfo($"{OidcAuthorityKey} not found in ini. Falling back to default");
                }

                // SoftwareRendering and DenyCopy are not written by SkinningGenerator, so they
                // come from the defaults unless the ini was edited to add them.
                if (dict.ContainsKey(SoftwareRenderingKey) && !string.IsNullOrEmpty(dict[SoftwareRenderingKey]))
                {
                    skinningStrings.SoftwareRendering = Boolean.Parse(dict[SoftwareRenderingKey]);
                }
                else
                {
                    skinningStrings.SoftwareRendering = defaultLabels.SoftwareRendering;
                    _log?.LogInfo($"{SoftwareRenderingKey} not found in ini. Falling back to default");
                }

                // DenyCopy likewise defaults to false.
                if (dict.ContainsKey(DenyCopyKey) && !string.IsNullOrEmpty(dict[DenyCopyKey]))
                {
                    skinningStrings.DenyCopy = Boolean.Parse(dict[DenyCopyKey]);
                }
                else
                {
                    skinningStrings.DenyCopy = defaultLabels.DenyCopy;
                    _log?.LogInfo($"{DenyCopyKey} not found in ini. Falling back to default");
                }

                // WebInstallerName holds the value SkinningGenerator takes from
                // InstallerInfo.OutFile.
                if (dict.ContainsKey(WebInstallerNameKey) && !string.IsNullOrEmpty(dict[WebInstallerNameKey]))
                {
                    skinningStrings.WebInstallerName = dict[WebInstallerNameKey];
                }
                else
                {
                    skinningStrings.WebInstallerName = defaultLabels.WebInstallerName;
                    _log?.LogInfo($"{WebInstallerNameKey} not found in ini. Falling back to default");
                }

                // IsDefault is never set on this path, so it stays false even if every key fell
                // back.
                return skinningStrings;
            }
            catch (Exception ex)
            {
                // The log entry is tagged with this assembly's version string.
                _log?.LogException(Assembly.GetExecutingAssembly().GetName().Version.ToString(), ex, "Error when reading skinning from file. Falling back to default");
                return GetDefaultSkinningLabels();
            }
        }

        /// <summary>
        /// Returns a fresh instance on each call, so a caller may change the result without
        /// affecting later defaults. IsDefault marks it as the built-in set.
        /// </summary>
        private SkinningLabels GetDefaultSkinningLabels()
        {
            return new SkinningLabels
            {
                CompanyName = "IxreVex A/S",
                ProductName = "IxreVex",
                UpdateName = "IxreVex",
                Color = "#FA6F14",
                PrimaryDomain = "*",
                SupportUrl = "http://helpdesk.ixrevex.com",
                PoweredByIsVisible = true,
                SupportLinkIsVisible = true,
                OpenBrowserUrl = "http://frontend.ixrevex.com",
                OpenBrowserIsVisible = true,
                OAuthIsEnabled = true,
                OAuthTenant = "",
                ForceGlobalAuth = false,
                OidcAuthority = "https://auth.ixrevex.com",
                SoftwareRendering = true,
                DenyCopy = false,
                WebInstallerName = "RF_Installer.exe",
                IsDefault = true
            };
        }
    }
}
