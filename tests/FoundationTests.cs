/*
 * Checks Foundation with xUnit: the CBFS loader resolves the two driver assemblies from the cbfs
 * folder only for the exact requested version and lets unknown names fail, the file system helper
 * copies, reads, reports versions and deletes, a failed delete is retried for a measurable time
 * before the exception surfaces, and the registry wrapper creates, reads and deletes keys in the
 * user hive.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Foundation;
using Foundation.OS;
using Xunit;

public class FoundationTests
{
    /// <summary>
    /// The cbfs folder sits beside the test binaries, the same place the example uses.
    /// </summary>
    private static readonly string CbfsFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cbfs");

    [Fact]
    public void CbfsLoaderResolvesBothDriverAssembliesFromTheFolder()
    {
        CbfsLoaderHelper.Instance.InitializeCbfsLoader(CbfsFolder);

        var net = Assembly.Load("CBFSConnect2017Net, Version=2017.0.16.0, Culture=neutral, PublicKeyToken=0f194b348c109bec");
        var callback = Assembly.Load("callback.CBFSConnect, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");

        Assert.Equal(Path.Combine(CbfsFolder, "CBFSConnect2017Net.dll"), net.Location);
        Assert.Equal(Path.Combine(CbfsFolder, "callback.CBFSConnect.dll"), callback.Location);
        // Names the loader does not know still fail, so it does not answer every load request.
        Assert.Throws<FileNotFoundException>(() => Assembly.Load("NoSuchAssembly"));
    }

    [Fact]
    public void CbfsLoaderTakesOnlyTheExactDriverVersion()
    {
        CbfsLoaderHelper.Instance.InitializeCbfsLoader(CbfsFolder);

        // Version 2017.0.17.0 is refused, so resolution demands the exact version and does not
        // accept a newer one.
        Assert.Throws<FileNotFoundException>(() => Assembly.Load("CBFSConnect2017Net, Version=2017.0.17.0, Culture=neutral, PublicKeyToken=0f194b348c109bec"));
    }

    [Fact]
    public void FileSystemHelperCopiesReadsAndDeletes()
    {
        var fs = Factory.Instance.FileSystemHelper;
        // GetTempFileName creates the file, so destination already exists and CopyFile must
        // overwrite it; the content check below proves it did.
        var source = Path.GetTempFileName();
        var destination = Path.GetTempFileName();
        File.WriteAllLines(source, new[] { "first", "second" });

        fs.CopyFile(source, destination);
        fs.DeleteFile(source);

        Assert.False(fs.FileExists(source));
        Assert.True(fs.FileExists(destination));
        Assert.Equal(new[] { "first", "second" }, fs.ReadLines(destination));
        Assert.Equal(new Version(2, 5, 132, 0), fs.GetFileVersion(typeof(Factory).Assembly.Location));
        fs.DeleteFile(destination);
    }

    [Fact]
    public void FileSystemHelperGivesUpDeletingAfterSixAttempts()
    {
        // A folder cannot be deleted as a file, so DeleteFile fails with
        // UnauthorizedAccessException.
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        var watch = Stopwatch.StartNew();

        Assert.Throws<UnauthorizedAccessException>(() => Factory.Instance.FileSystemHelper.DeleteFile(folder));
        // At least 2400 ms must pass before the exception arrives, which shows the helper waits
        // between retries before giving up.
        Assert.InRange(watch.ElapsedMilliseconds, 2400, 10000);
        // The failed delete leaves the folder in place, so the test removes it here.
        Directory.Delete(folder);
    }

    [Fact]
    public void RegistryKeysAreCreatedReadAndDeleted()
    {
        // A GUID in the path keeps test runs from clashing with each other or with real keys.
        var path = @"Software\FoundationTests\" + Guid.NewGuid();
        using (var hive = Factory.Instance.GetRegistry().OpenUserHive(true))
        {
            using (var key = hive.CreateSubKey(path))
            {
                key.SetValue("Name", "value");
                Assert.Equal("value", key.GetValue("Name"));
            }
            using (var key = hive.OpenSubKey(path, false))
            {
                Assert.Equal("value", key.GetValue("Name"));
            }

            hive.DeleteSubKeyTree(path, true);

            Assert.Null(hive.OpenSubKey(path, false));
            // With false, deleting a missing key is silently ignored.
            hive.DeleteSubKeyTree(path, false);
            Assert.Throws<ArgumentException>(() => hive.DeleteSubKeyTree(path, true));
        }
    }
}
