/*
 * Runs a console demo that calls the Foundation and Common libraries in a fixed sequence and
 * prints each result: CBFS assembly loading, the file helper, the registry, a virtual file tree, a
 * server file record, share ACLs and a share DTO, then skinning generation and loading. The file
 * and registry steps work in throwaway places, a fresh temp folder and a registry key named by a
 * new GUID, and remove them afterwards. The skinning step writes program-name.ini into the shared
 * skinning folder and leaves it there for SkinningManager to read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common;
using Common.ShareDtos;
using Common.Skinning;
using Foundation;
using Foundation.OS;
using Newtonsoft.Json;

/// <summary>
/// Calls each job of Foundation and Common once and prints what came back.
/// Usage: Example.exe [installer.json]
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        var baseDir = AppDomain.CurrentDomain.BaseDirectory;
        var temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "example-" + Guid.NewGuid())).FullName;

        // The loader must be initialized before the Assembly.Load below; the tests expect the
        // driver to be resolved from this cbfs folder beside the executable.
        CbfsLoaderHelper.Instance.InitializeCbfsLoader(Path.Combine(baseDir, "cbfs"));
        var driver = Assembly.Load("CBFSConnect2017Net, Version=2017.0.16.0, Culture=neutral, PublicKeyToken=0f194b348c109bec");
        Console.WriteLine($"CBFS driver loaded from {driver.Location}");
        Console.WriteLine($"Default driver path: {CbfsLoaderHelper.Instance.GetDefaultDllPath()}");

        var fs = Factory.Instance.FileSystemHelper;
        var source = Path.Combine(temp, "source.txt");
        var copy = Path.Combine(temp, "copy.txt");
        File.WriteAllLines(source, new[] { "line one", "line two" });
        fs.CopyFile(source, copy);
        Console.WriteLine($"Copy exists: {fs.FileExists(copy)}; lines: {string.Join(" | ", fs.ReadLines(copy))}");
        Console.WriteLine($"Foundation.dll file version: {fs.GetFileVersion(typeof(Factory).Assembly.Location)}");
        fs.DeleteFile(copy);
        Console.WriteLine($"Copy exists after delete: {fs.FileExists(copy)}");

        // A new GUID in the path keeps each run from touching an existing key.
        var keyPath = @"Software\Example\" + Guid.NewGuid();
        // The hive is opened with true, and the keys below are created and deleted through it.
        using (var hive = Factory.Instance.GetRegistry().OpenUserHive(true))
        {
            using (var key = hive.CreateSubKey(keyPath))
            {
                key.SetValue("Greeting", "hello");
                Console.WriteLine($"Registry value set and read: {key.GetValue("Greeting")}");
            }
            // Reopening after the first handle is disposed shows the value was stored in the
            // registry, not only held by that handle.
            using (var key = hive.OpenSubKey(keyPath, false))
            {
                Console.WriteLine($"Registry value after reopening: {key.GetValue("Greeting")}");
            }
            // With true, the tests expect ArgumentException if the key is already missing; false
            // ignores a missing key.
            hive.DeleteSubKeyTree(keyPath, true);
            // OpenSubKey returns null for a deleted key, so "gone" is printed.
            Console.WriteLine($"Registry key after delete: {hive.OpenSubKey(keyPath, false)?.ToString() ?? "gone"}");
        }

        var root = new VirtualFile("root");
        var docs = new VirtualFile("docs");
        root.AddFile(docs);
        docs.AddFile(new VirtualFile("a.txt"));
        docs.AddFile(new VirtualFile("b.txt"));
        // file starts as null; GetNextFile fills it with the next child and returns true, and at
        // the end returns false and sets it to null, which ends the loop.
        VirtualFile file = null;
        while (docs.Context.GetNextFile(ref file))
        {
            // The path joins the names from the root down, e.g. root, docs, a.txt.
            Console.WriteLine($"Tree file: {file.GetFullPath()}");
        }

        // Id becomes InternalName, Name becomes PublicName and FileSize becomes EndOfFile in the
        // RfVirtualFile built from this record.
        var record = JsonConvert.DeserializeObject<RfVirtualFileJsonData>(
            "{\"Id\":\"f1\",\"Name\":\"report.pdf\",\"FileSize\":1024,\"VersionId\":\"v3\",\"FileLock\":{\"IsLocked\":true,\"LockedBy\":\"anna\"}}");
        // Clone returns object, so the cast is needed; the clone gets its own FileLock object.
        var clone = (RfVirtualFile)new RfVirtualFile(record).Clone();
        // Prints report.pdf (f1, 1024 bytes, ...) with the lock holder taken from the JSON.
        Console.WriteLine($"Server file clone: {clone.PublicName} ({clone.InternalName}, {clone.EndOfFile} bytes, locked by {clone.FileLock.LockedBy})");

        var userAcl = ShareACL.ToShareAcl(new UserAcl { ShareId = "share1", UserId = "anna", ByUserId = "bob" });
        var groupAcl = ShareACL.ToShareAcl(new GroupAcl { ShareId = "share1", GroupId = "staff" });
        // Equals prints True here although the tokens differ, because the tests show that ACLs
        // with the same ShareId compare equal.
        Console.WriteLine($"User ACL token {userAcl.AclToken} by {userAcl.ByUserId}; group ACL token {groupAcl.AclToken} by {groupAcl.ByUserId}; same share: {userAcl.Equals(groupAcl)}");

        var share = JsonConvert.DeserializeObject<ShareDto>("{\"Id\":\"share1\",\"Name\":\"Team\",\"ShareIds\":[\"sub1\"],\"SpaceUsage\":{\"DiskUsage\":2048}}");
        Console.WriteLine($"Share DTO: {share.Name} ({share.Id}), {share.SpaceUsage.DiskUsage} bytes, sub-shares: {string.Join(",", share.ShareIds)}");

        // The optional first argument names the installer JSON; otherwise installer.json beside
        // the executable is used.
        var installerJson = args.Length > 0 ? args[0] : Path.Combine(baseDir, "installer.json");
        // The folder is created first so the generator can write the ini into it.
        Directory.CreateDirectory(Paths.SkinningPath);
        // The ini is written to the same path SkinningManager reads, so the labels loaded next
        // come from this installer file.
        SkinningGenerator.GenerateOemIni(new InstallerInfo(installerJson), Path.Combine(Paths.SkinningPath, "program-name.ini"), true);
        var labels = new SkinningManager(new ConsoleLog()).LoadSkinningLabels();
        // Reflection does not promise a property order, so sorting by name keeps the output stable
        // between runs.
        foreach (var property in typeof(SkinningLabels).GetProperties().OrderBy(p => p.Name))
        {
            Console.WriteLine($"Skinning {property.Name} = {property.GetValue(labels)}");
        }

        // Removes the temp folder together with source.txt.
        Directory.Delete(temp, true);
    }
}
