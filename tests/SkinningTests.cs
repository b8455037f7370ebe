/*
 * Checks the skinning round trip: SkinningGenerator writes installer data into program-name.ini
 * under the shared skinning folder, and SkinningManager loads it as SkinningLabels, falling back
 * to defaults and logging when the file or a value is missing or bad. xUnit makes a new instance
 * for every test, so the constructor and Dispose delete the ini before and after each test, and
 * every test starts without one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Common;
using Common.Skinning;
using Foundation.Logging;
using Xunit;

public class SkinningTests : IDisposable
{
    /// <summary>
    /// This is the real shared path the program reads, not a temp copy.
    /// </summary>
    private readonly string _iniPath = Path.Combine(Paths.SkinningPath, "program-name.ini");
    /// <summary>
    /// A fresh recording log per test lets each test inspect only its own log calls.
    /// </summary>
    private readonly RecordingLog _log = new RecordingLog();

    public SkinningTests()
    {
        Directory.CreateDirectory(Paths.SkinningPath);
        // File.Delete does not throw when the file is absent, so a clean start needs no check.
        File.Delete(_iniPath);
    }

    public void Dispose()
    {
        File.Delete(_iniPath);
    }

    [Fact]
    public void InstallerInfoIsWrittenToIniAndLoadedAsLabels()
    {
        var json = Path.GetTempFileName();
        File.WriteAllText(json, "{\"CompanyName\":\"Acme\",\"ProductName\":\"Drive\",\"Color\":\"#123456\",\"OutFile\":\"setup.exe\","
            + "\"PoweredByIsVisible\":false,\"OAuthIsEnabled\":false,\"OidcAuthority\":\"https://auth=x\"}");

        SkinningGenerator.GenerateOemIni(new InstallerInfo(json), _iniPath);
        // The assertions below still see the JSON's values, so generating from an empty
        // InstallerInfo leaves the existing file's values in place.
        SkinningGenerator.GenerateOemIni(new InstallerInfo(), _iniPath);
        var labels = new SkinningManager(_log).LoadSkinningLabels();

        Assert.False(labels.IsDefault);
        Assert.Equal("Acme", labels.CompanyName);
        Assert.Equal("Drive", labels.ProductName);
        Assert.Equal("#123456", labels.Color);
        // OutFile is loaded as WebInstallerName.
        Assert.Equal("setup.exe", labels.WebInstallerName);
        Assert.False(labels.PoweredByIsVisible);
        Assert.False(labels.OAuthIsEnabled);
        // The value contains '=', yet it loads intact, so each line is split only at its first
        // '='.
        Assert.Equal("https://auth=x", labels.OidcAuthority);
        Assert.Equal("IxreVex", labels.UpdateName);
        Assert.True(labels.SupportLinkIsVisible);
        // A key missing from the ini takes its default and logs this info message instead of
        // failing.
        Assert.Contains("UpdateName not found in ini. Falling back to default", _log.Infos);
        File.Delete(json);
    }

    [Fact]
    public void BadValueFallsBackToDefaultsAndIsReported()
    {
        // DenyCopy=maybe is not a valid boolean and causes a FormatException.
        File.WriteAllText(_iniPath, "CompanyName=Acme\nDenyCopy=maybe\n");

        var labels = new SkinningManager(_log).LoadSkinningLabels();

        // One bad value discards the whole file: even the valid CompanyName is replaced by the
        // default.
        Assert.True(labels.IsDefault);
        Assert.Equal("IxreVex A/S", labels.CompanyName);
        Assert.IsType<FormatException>(_log.Exception);
        // The version passed with the exception is the library's assembly version.
        Assert.Equal("2.5.132.0", _log.Version);
    }

    [Fact]
    public void MissingIniGivesDefaults()
    {
        var labels = new SkinningManager(_log).LoadSkinningLabels();

        Assert.True(labels.IsDefault);
        Assert.StartsWith("Could not find skinning file", _log.Infos[0]);
    }

    /// <summary>
    /// Keeps only the raw message templates of info calls and the last exception with its version;
    /// error calls are ignored.
    /// </summary>
    private class RecordingLog : ILog
    {
        public readonly List<string> Infos = new List<string>();
        public Exception Exception;
        public string Version;

        public void LogException(string version, Exception ex, string message = "", [CallerMemberName] string memberName = "unknown", [CallerFilePath] string filePath = "unknown", [CallerLineNumber] int lineNumber = -1)
        {
            Version = version;
            Exception = ex;
        }

        public void LogError(string version, string message, params object[] formatArguments)
        {
        }

        public void LogInfo(string message, params object[] formatArguments)
        {
            Infos.Add(message);
        }
    }
}
