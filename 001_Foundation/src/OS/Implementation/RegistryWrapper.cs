/*
 * Opens registry base keys through RegistryKey.OpenBaseKey and wraps them as IRegistryKey, which
 * the caller must dispose. The default-view methods follow the process bitness, so a 32-bit
 * process on 64-bit Windows sees the redirected 32-bit view. The NoWow methods pick the 64-bit
 * view on a 64-bit OS and the 32-bit view otherwise, which gives the OS-native view whatever the
 * process bitness.
 */
using Microsoft.Win32;
using System;

namespace Foundation.OS.Implementation
{
	class RegistryWrapper : IRegistry
	{

		public IRegistryKey OpenUserHive(bool writable)
		{
			return RegistryKeyWrapper.Wrap(RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default));
		}

		public IRegistryKey OpenUserHiveNoWow(bool writable)
		{
			// Example: a 32-bit process on 64-bit Windows gets Registry64 here, while OpenUserHive
			// would give it the 32-bit view.
			var view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
			return RegistryKeyWrapper.Wrap(RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, view));
		}

		public IRegistryKey OpenMachineHive(bool writable)
		{
			return RegistryKeyWrapper.Wrap(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default));
		}

		public IRegistryKey OpenMachineHiveNoWow(bool writable)
		{
			var view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
			return RegistryKeyWrapper.Wrap(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view));
		}

		public IRegistryKey OpenClassesRootHiveNoWow(bool writable)
		{
			var view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
			return RegistryKeyWrapper.Wrap(RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, view));
		}

		public IRegistryKey OpenClassesRootHive(bool writable)
		{
			return RegistryKeyWrapper.Wrap(RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Default));
		}
	}
}
