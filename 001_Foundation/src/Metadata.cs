/// <summary>
/// Compile-time constants describing the product and its build. The same four-part version is held
/// three ways: as dotted strings, as separate string parts and as int parts. The build info string
/// also recurs inside the informational version and the description. None of these is derived from
/// another, so a version change must update each copy.
/// </summary>
static class Metadata
{
	public const string COMPANY = "IxreVex A/S";
	public const string PRODUCT = "Ixrevex";
	public const string DESCRIPTION = "";
	public const string TITLE = "Ixrevex";

	public const string COPYRIGHT_NOTICE = "Copyright © IxreVex A/S 2022";

	public const string FILE_VERSION = "2.5.132.0";

	public const string ASSEMBLY_VERSION = "2.5.132.0";
	public const string ASSEMBLY_INFO_VERSION = "2.5.132.0 Custom;2.5.1.132";
	public const string ASSEMBLY_DESCRIPTION = " (Custom;2.5.1.132)";

	public const string BUILD_YEAR = "2022";

	public const string PRODUCT_VERSION_MAJOR = "2";
	public const string PRODUCT_VERSION_MINOR = "5";
	public const string PRODUCT_VERSION_BUILD = "132";
	public const string PRODUCT_VERSION_REVISION = "0";

	public const int VERSION_MAJOR = 2;
	public const int VERSION_MINOR = 5;
	public const int VERSION_BUILD = 132;
	public const int VERSION_REVISION = 0;
	public const string BUILD_INFO = "Custom;2.5.1.132";
}
