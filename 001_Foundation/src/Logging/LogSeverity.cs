/*
 * Severity levels whose numeric values run from 5 up to 99.
 */
namespace Foundation.Logging
{
	public enum LogSeverity
	{
		Sev99 = 99,
		Sev90 = 90,
		Sev80 = 80,
		Sev50 = 50,
		Sev30 = 30,
		Sev20 = 20,
		Sev15 = 15,
		Sev10 = 10,
		Sev5 = 5
	}
}
