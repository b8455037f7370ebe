/*
 * Opens user, machine or classes-root base keys, in the default view or, for NoWow methods, the
 * OS-native view.
 */
namespace Foundation.OS
{
	public interface IRegistry
	{
		IRegistryKey OpenUserHive(bool writable);

		IRegistryKey OpenUserHiveNoWow(bool writable);

		IRegistryKey OpenMachineHive(bool writable);

		IRegistryKey OpenMachineHiveNoWow(bool writable);

		IRegistryKey OpenClassesRootHiveNoWow(bool writable);

		IRegistryKey OpenClassesRootHive(bool writable);
	}
}
