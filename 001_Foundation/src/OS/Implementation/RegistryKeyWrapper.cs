/*
 * Adapts a RegistryKey to IRegistryKey by forwarding every call to the wrapped key. Wrap maps null
 * to null, so a missing subkey comes back as a null IRegistryKey rather than as a wrapper.
 */
using Microsoft.Win32;
using System;

namespace Foundation.OS.Implementation
{
	class RegistryKeyWrapper : IRegistryKey, IDisposable
	{
		private readonly RegistryKey m_key;

		private RegistryKeyWrapper(RegistryKey key)
		{
			m_key = key;
		}

		public IRegistryKey OpenSubKey(string path, bool writable)
		{
			return Wrap(m_key.OpenSubKey(path, writable));
		}

		public void DeleteSubKeyTree(string path, bool throwOnMissingKey)
		{
			m_key.DeleteSubKeyTree(path, throwOnMissingKey);
		}

		public void DeleteSubKey(string path, bool throwOnMissingKey)
		{
			m_key.DeleteSubKey(path, throwOnMissingKey);
		}

		public IRegistryKey CreateSubKey(string path)
		{
			return Wrap(m_key.CreateSubKey(path));
		}

		public void SetValue(string name, string value)
		{
			m_key.SetValue(name, value);
		}

		public object GetValue(string name)
		{
			return m_key.GetValue(name);
		}

		public static IRegistryKey Wrap(RegistryKey key)
		{
			return key == null ? null : new RegistryKeyWrapper(key);
		}

		/// <summary>
		/// Closes the wrapped key; the wrapper owns the handle it was given.
		/// </summary>
		public void Dispose()
		{
			m_key.Dispose();
		}
	}
}
