/*
 * The resolved branding and behaviour settings, as produced by SkinningManager. Unlike
 * InstallerInfo, its flags are plain bools, because each value has been filled from the ini or
 * from a default.
 */
namespace Common.Skinning
{
    public class SkinningLabels
    {
        public string CompanyName { get; set; }
        public string ProductName { get; set; }
        public string Color { get; set; }
        public string PrimaryDomain { get; set; }
        public string SupportUrl { get; set; }
        public bool PoweredByIsVisible { get; set; }
        public bool SupportLinkIsVisible { get; set; }
        public string OpenBrowserUrl { get; set; }
        public bool OpenBrowserIsVisible { get; set; }
        public bool OAuthIsEnabled { get; set; }
        public string OAuthTenant { get; set; }
        public string UpdateName { get; set; }
        public bool ForceGlobalAuth { get; set; }
        public string OidcAuthority { get; set; }
        public bool SoftwareRendering { get; set; }
        public bool DenyCopy { get; set; }
        public string WebInstallerName { get; set; }

        /// <summary>
        /// True only on the built-in default set; labels read from a file leave it false even when
        /// every key fell back.
        /// </summary>
        public bool IsDefault { get; set; }
    }
}
