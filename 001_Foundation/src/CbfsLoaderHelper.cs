using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Foundation
{
	/// <summary>
	/// Process-wide singleton that hooks assembly resolution so the driver library loads from a
	/// folder chosen at runtime.
	/// </summary>
	public class CbfsLoaderHelper : ICbfsLoaderHelper
	{
		/// <summary>
		/// Counts calls to InitializeCbfsLoader; only the first call registers the resolver.
		/// </summary>
		private long _initCount;

		private CbfsLoaderHelper() { }

		public static ICbfsLoaderHelper Instance { get; } = new CbfsLoaderHelper();

		/// <summary>
		/// Only the path from the first call is used; later calls with another path change nothing.
		/// </summary>
		public void InitializeCbfsLoader(string cbfsDllPath)
		{
			// Ensure that this delegate is only registered once in this appdomain
			if (Interlocked.Increment(ref _initCount) == 1)
			{
				AppDomain.CurrentDomain.AssemblyResolve += (_, args) => CbfsLoader(cbfsDllPath, args);
			}
		}

		public string GetDefaultDllPath()
		{
			// IntPtr.Size reflects the process width, not the OS: a 32-bit process on 64-bit
			// Windows gets bin\32bit\.
			var archSpecificPath = IntPtr.Size == 8 ? @"bin\64bit\" : @"bin\32bit\";
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, archSpecificPath);
		}

		/// <summary>
		/// Returning null lets other resolvers or the default probing handle every other assembly.
		/// </summary>
		private static Assembly CbfsLoader(string cbfsPath, ResolveEventArgs args)
		{
			// Substring match, so any requested name containing this assembly's name resolves here,
			// whatever its version.
			if (args.Name.Contains("callback.CBFSConnect"))
			{
				return Assembly.LoadFile(Path.Combine(cbfsPath, "callback.CBFSConnect.dll"));
			}
			// Exact full-name match: a request for any other version, culture or token falls
			// through to null.
			if (args.Name.Equals("CBFSConnect2017Net, Version=2017.0.16.0, Culture=neutral, PublicKeyToken=0f194b348c109bec"))
			{
				return Assembly.LoadFile(Path.Combine(cbfsPath, "CBFSConnect2017Net.dll"));
			}

			return null;
		}
	}
}
