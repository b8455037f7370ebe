/*
 * Contract for obtaining a file-system helper and registry access objects.
 */
namespace Foundation.OS
{
	public interface IOsHelpersFactory
	{
		IFileSystemHelper FileSystemHelper { get; }
		IRegistry GetRegistry();
	}
}
