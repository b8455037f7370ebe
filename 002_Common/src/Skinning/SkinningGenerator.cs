/*
 * Turns an InstallerInfo into a key=value ini file of branding settings. A line is written only
 * for strings that are non-empty and for flags that are set. SkinningManager later falls back to
 * its defaults for every key left out.
 */
using System;
using System.IO;

namespace Common.Skinning
{
    public static class SkinningGenerator
    {
        /// <summary>
        /// With overWrite false, an existing file is kept untouched. installInfo must not be null.
        /// If nothing is set, an empty file is still written.
        /// </summary>
        public static void GenerateOemIni(InstallerInfo installInfo, string iniPath, bool overWrite = false)
        {
            if (!overWrite && File.Exists(iniPath))
                return;

            // Example: CompanyName X and OAuthIsEnabled false, with all else unset, yield two
            // lines, CompanyName=X and OAuthIsEnabled=False, each ending in Environment.NewLine.
            var info = string.Empty;

            if (!String.IsNullOrEmpty(installInfo.CompanyName))
                info += $"CompanyName={installInfo.CompanyName}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.ProductName))
                info += $"ProductName={installInfo.ProductName}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.PrimaryDomain))
                info += $"PrimaryDomain={installInfo.PrimaryDomain}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.UpdateName))
                info += $"UpdateName={installInfo.UpdateName}{Environment.NewLine}";

            // A bool? prints as True or False, which Boolean.Parse in SkinningManager reads back.
            if (installInfo.OAuthIsEnabled != null)
                info += $"OAuthIsEnabled={installInfo.OAuthIsEnabled}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.OAuthTenant))
                info += $"OAuthTenant={installInfo.OAuthTenant}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.AboutUrl))
                info += $"AboutUrl={installInfo.AboutUrl}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.SupportUrl))
                info += $"SupportUrl={installInfo.SupportUrl}{Environment.NewLine}";

            if (installInfo.PoweredByIsVisible != null)
                info += $"PoweredByIsVisible={installInfo.PoweredByIsVisible}{Environment.NewLine}";

            if (installInfo.SupportLinkIsVisible != null)
                info += $"SupportLinkIsVisible={installInfo.SupportLinkIsVisible}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.OpenBrowserUrl))
                info += $"OpenBrowserUrl={installInfo.OpenBrowserUrl}{Environment.NewLine}";

            if (installInfo.OpenBrowserIsVisible != null)
                info += $"OpenBrowserIsVisible={installInfo.OpenBrowserIsVisible}{Environment.NewLine}";

            if (installInfo.SkipLocalCache != null)
                info += $"SkipLocalCache={installInfo.SkipLocalCache}{Environment.NewLine}";

            if (installInfo.ForceGlobalAuth != null)
                info += $"ForceGlobalAuth={installInfo.ForceGlobalAuth}{Environment.NewLine}";

            if (!String.IsNullOrEmpty(installInfo.OidcAuthority))
                info += $"OidcAuthority={installInfo.OidcAuthority}{Environment.NewLine}";

            // Key order does not matter to SkinningManager, which loads every line into a
            // dictionary first.
            if (!String.IsNullOrEmpty(installInfo.Color))
                info += $"Color={installInfo.Color}{Environment.NewLine}";

            // OutFile is stored under WebInstallerName, the key SkinningManager reads.
            // SoftwareRendering and DenyCopy are not written here, so files made here leave them
            // to the reader's defaults.
            if (!String.IsNullOrEmpty(installInfo.OutFile))
                info += $"WebInstallerName={installInfo.OutFile}{Environment.NewLine}";

            File.WriteAllText(iniPath, info);
        }
    }
}
