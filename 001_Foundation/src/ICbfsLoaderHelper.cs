/*
 * Contract for registering an assembly resolver and choosing a per-architecture DLL folder.
 */
namespace Foundation
{
	public interface ICbfsLoaderHelper
	{
		void InitializeCbfsLoader(string cbfsDllPath);

		string GetDefaultDllPath();
	}
}
