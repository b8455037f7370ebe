/*
 * Models a remote file or folder. RfVirtualFileJsonData carries the fields as received, and the
 * RfVirtualFile constructor maps them onto its own names. Clone copies a file together with its
 * FileLock, so the copy's lock can be changed apart from the original's.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Common
{

  public class RfVirtualFileJsonData
  {
    public string Id;
    public string Name;
    public bool IsDirectory;
    public long FileSize;
    public int ShareTick;
    public int UpdateShareTick;
    public int CreateShareTick;
    public int FileTick;

    public long CreationTimeUtc;
    public long LastAccessTimeUtc;
    public long LastWriteTimeUtc;
    public long DeleteTimeUtc;

    public string ParentId;
    public string ShareId;
    public bool Deleted;
    public List<string> SubShareIds;
    public string VersionId;
    public string EditedByUserId;

    /// <summary>
    /// The constructor hands this object over by reference, not as a copy; only Clone makes a
    /// separate FileLock.
    /// </summary>
    public  FileLock FileLock { get; set; } = null;
  }

  [Serializable]
  [DebuggerDisplay("{PublicName} [{InternalName}]")]
  public class RfVirtualFile : ICloneable
  {
    public RfVirtualFile()
    {
    }

    /// <summary>
    /// DeleteTimeUtc and SubShareIds are not carried over, and AllocationSize stays 0.
    /// </summary>
    public RfVirtualFile(RfVirtualFileJsonData data)
    {
      InternalName = data.Id;
      UpdateTick = data.UpdateShareTick;
      CreateTick = data.CreateShareTick;
      Deleted = data.Deleted;
      FileLock = data.FileLock;
      UploadName = data.VersionId;

      PublicName = data.Name;
      if (data.IsDirectory)
      {
        IsFile = false;
        // Files keep the default attribute value of 0; only folders get Directory.
        Attributes = FileAttributes.Directory;
      }
      else
      {
        IsFile = true;
      }
      EndOfFile = data.FileSize;
      ParrentId = data.ParentId;
      User = data.EditedByUserId;

      // The long values are read as DateTime ticks of 100 nanoseconds each, so 600000000 is one
      // minute past the DateTime minimum.
      CreationTime = new DateTime(data.CreationTimeUtc, DateTimeKind.Utc);
      ShareTick = data.ShareTick;
      Tick = data.FileTick;
      LastAccessTime = new DateTime(data.LastAccessTimeUtc, DateTimeKind.Utc);
      LastWriteTime = new DateTime(data.LastWriteTimeUtc, DateTimeKind.Utc);
      ShareId = data.ShareId;
    }

    public string ShareId;
    public string UploadUrl;
    /// <summary>
    /// Filled from the JSON VersionId.
    /// </summary>
    public string UploadName;
    public string InternalName;
    public string ArchivedFullName;
    public int Tick;
    public int ShareTick;
    public int UpdateTick;
    public int CreateTick;

    public string ParrentId;
    public long EndOfFile;
    public long AllocationSize;
    public string PublicName;
    public DateTime CreationTime;
    public DateTime LastAccessTime;
    public DateTime LastWriteTime;
    public FileAttributes Attributes;
    public bool Local;
    /// <summary>
    /// Filled from the JSON EditedByUserId.
    /// </summary>
    public string User;
    public bool Deleted;
    public bool IsFile;
    public bool HasHistory;
    public string FilehHash;
    public long RetensionTimestamp { get; set; } = 0;
    public bool InRetension { get; set; } = false;

    public FileLock FileLock { get; set; } = null;

    public string FolderPath { get; set; }

    public object Clone()
    {
      // Every field and property is copied. Strings and value types are taken as they are, while
      // FileLock gets its own instance through FileLock.Clone, and a null lock stays null.
      return new RfVirtualFile {
       ShareId = ShareId,
       UploadUrl = UploadUrl,
       UploadName = UploadName,
       InternalName = InternalName,
       ArchivedFullName = ArchivedFullName,
       Tick = Tick,
       ShareTick = ShareTick,
       UpdateTick = UpdateTick,
       CreateTick = CreateTick,
       ParrentId = ParrentId,
       EndOfFile = EndOfFile,
       AllocationSize = AllocationSize,
       PublicName = PublicName,
       CreationTime = CreationTime,
       LastAccessTime = LastAccessTime,
       LastWriteTime = LastWriteTime,
       Attributes = Attributes,
       Local = Local,
       User = User,
       Deleted = Deleted,
       IsFile = IsFile,
       HasHistory = HasHistory,
       FilehHash = FilehHash,
       RetensionTimestamp = RetensionTimestamp,
       InRetension = InRetension,
       FileLock = (FileLock)FileLock?.Clone(),
       FolderPath = FolderPath
      };
    }
  }

  /// <summary>
  /// Lock state of a file; Clone returns a member-by-member copy.
  /// </summary>
  public class FileLock : ICloneable
  {
    public bool IsLocked;
    public string LockTime;
    public string LockedBy;
    public string DeviceId;

    public object Clone()
    {
      return new FileLock()
      {
        IsLocked = IsLocked,
        LockTime = LockTime,
        LockedBy = LockedBy,
        DeviceId = DeviceId
      };
    }
  }

}
