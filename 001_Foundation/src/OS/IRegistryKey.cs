/*
 * Disposable registry key handle for opening, creating and deleting subkeys and for reading and
 * writing values; disposing it releases the underlying key.
 */
using System;

namespace Foundation.OS
{
	public interface IRegistryKey : IDisposable
	{
		IRegistryKey OpenSubKey(string path, bool writable);

		void DeleteSubKeyTree(string path, bool throwOnMissingKey);

		void DeleteSubKey(string path, bool throwOnMissingKey);

		IRegistryKey CreateSubKey(string path);

		void SetValue(string name, string value);

		object GetValue(string name);
	}
}
