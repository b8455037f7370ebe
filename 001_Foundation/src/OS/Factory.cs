/*
 * Process-wide singleton that hands out OS helpers: the one shared file-system helper, and a fresh
 * registry wrapper on each GetRegistry call.
 */
using Foundation.OS.Implementation;

namespace Foundation.OS
{
	public class Factory : IOsHelpersFactory
	{
		public static IOsHelpersFactory Instance
		{
			get
			{
				return _instance;
			}
		}

		public IFileSystemHelper FileSystemHelper { get; } = Implementation.FileSystemHelper.Instance;

		private Factory()
		{

		}

		public IRegistry GetRegistry()
		{
			return new RegistryWrapper();
		}

		private static readonly Factory _instance = new Factory();
	}
}
