/*
 * Singleton implementation of IFileSystemHelper that forwards to System.IO and FileVersionInfo;
 * the only added logic is a retrying delete.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Foundation.OS.Implementation
{
	internal class FileSystemHelper : IFileSystemHelper
	{
		private static readonly FileSystemHelper instance = new FileSystemHelper();
		public static IFileSystemHelper Instance
		{
			get
			{
				return instance;
			}
		}

		private FileSystemHelper()
		{
			
		}

		public bool FileExists(string path)
		{
			return File.Exists(path);
		}

		public bool DirectoryExists(string path)
		{
			return Directory.Exists(path);
		}

		/// <summary>
		/// Tries up to six times, half a second apart. Attempts 0 through 4 sleep 500 ms after an
		/// access or IO failure, and the sixth failure (i = 5) is rethrown, so a persistent lock
		/// costs about 2.5 s before the caller sees the exception.
		/// </summary>
		public void DeleteFile(string path)
		{
			// Deal with antivirus software keeping files open
			for (int i = 0; ; i++)
			{
				try
				{
					File.Delete(path);

					break;
				}
				catch (UnauthorizedAccessException)
				{
					if (i >= 5)
					{
						throw;
					}

					Thread.Sleep(500);
				}
				catch (IOException)
				{
					if (i >= 5)
					{
						throw;
					}

					Thread.Sleep(500);
				}
			}
		}

		public void CopyFile(string source, string destination)
		{
			// Overwrites an existing destination file.
			File.Copy(source, destination, true);
		}

		public Version GetFileVersion(string path)
		{
			var file = FileVersionInfo.GetVersionInfo(path);
			return new Version(file.FileMajorPart, file.FileMinorPart, file.FileBuildPart, file.FilePrivatePart);
		}

		public IEnumerable<string> ReadLines(string filePath)
		{
			return File.ReadLines(filePath);
		}
	}
}
