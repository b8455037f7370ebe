/*
 * Abstraction over file existence checks, deletion, copying, file version lookup and line-by-line
 * reading, implemented by FileSystemHelper.
 */
using System;
using System.Collections.Generic;

namespace Foundation.OS
{
	public interface IFileSystemHelper
	{
		bool FileExists(string path);

		bool DirectoryExists(string path);

		void DeleteFile(string path);

		void CopyFile(string source, string destination);

		Version GetFileVersion(string path);

		IEnumerable<string> ReadLines(string filePath);
	}
}
