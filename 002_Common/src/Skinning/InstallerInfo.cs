/*
 * Reads installer branding settings from a JSON file. The nullable bools keep an absent setting
 * apart from an explicit false, and SkinningGenerator relies on this to leave such keys out of the
 * ini.
 */
using System.IO;
using Newtonsoft.Json;

namespace Common.Skinning
{
    public class InstallerInfo
    {
        /// <summary>
        /// Used by the JSON deserializer and for building an instance by hand.
        /// </summary>
        public InstallerInfo()
        {
        }

        /// <summary>
        /// File.ReadAllText throws if the file is missing or unreadable; that exception is not
        /// caught here.
        /// </summary>
        public InstallerInfo(string installInfoPath)
        {
            var file = File.ReadAllText(installInfoPath);
            
            // A second instance is deserialized and its values are copied across, because a
            // constructor cannot replace the object being built.
            var installerInfo = JsonConvert.DeserializeObject<InstallerInfo>(file);
            
            //null is returned if something bad happens reading the json file
            if (installerInfo == null)
                return;

            //populate the installer info with the json file
            CompanyName = installerInfo.CompanyName;
            Color = installerInfo.Color;
            PrimaryDomain = installerInfo.PrimaryDomain;
            ProductName = installerInfo.ProductName;
            AboutUrl = installerInfo.AboutUrl;
            OutFile = installerInfo.OutFile;
            UpdateName = installerInfo.UpdateName;
            OAuthIsEnabled = installerInfo.OAuthIsEnabled;
            OAuthTenant = installerInfo.OAuthTenant;
            SupportUrl = installerInfo.SupportUrl;
            PoweredByIsVisible = installerInfo.PoweredByIsVisible;
            SupportLinkIsVisible = installerInfo.SupportLinkIsVisible;
            OpenBrowserIsVisible = installerInfo.OpenBrowserIsVisible;
            OpenBrowserUrl = installerInfo.OpenBrowserUrl;
            SkipLocalCache = installerInfo.SkipLocalCache;
            ForceGlobalAuth = installerInfo.ForceGlobalAuth;
            OidcAuthority = installerInfo.OidcAuthority;
        }
        
        /// <summary>
        /// Every property stays null when the file held no object.
        /// </summary>
        public string CompanyName { get; set; }
        public string Color { get; set; }
        public string PrimaryDomain { get; set; }
        public string ProductName { get; set; }
        public string AboutUrl { get; set; }
        /// <summary>
        /// Written to the ini under the key WebInstallerName.
        /// </summary>
        public string OutFile { get; set; }
        public string UpdateName { get; set; }
        /// <summary>
        /// Null means the JSON left the flag out.
        /// </summary>
        public bool? OAuthIsEnabled { get; set; }
        public string OAuthTenant { get; set; }
        public string SupportUrl { get; set; }
        public bool? PoweredByIsVisible { get; set; }
        public bool? SupportLinkIsVisible { get; set; }
        public string OpenBrowserUrl { get; set; }
        public bool? OpenBrowserIsVisible { get; set; }
        public bool? SkipLocalCache { get; set; }
        public bool? ForceGlobalAuth { get; set; }
        public string OidcAuthority { get; set; }
    }
}
