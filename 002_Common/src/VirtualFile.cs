/*
 * Represents a node in a file tree. Each VirtualFile keeps its children in a
 * DirectoryEnumerationContext, and AddFile links each child back to its parent both by reference
 * and by id. The Parent and ManagedShare references are excluded from serialization. A
 * deserialized tree therefore keeps ParrentId but loses Parent, and GetFullPath then returns just
 * the node's own name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Common
{
#pragma warning disable CA1051 // Do not declare visible instance fields
    [Serializable]
    [DebuggerDisplay("{PublicName} [{InternalName}]")]
    public class VirtualFile
    {
        public string InternalName;

        public string DiskName;
        public string LocalTemporaryID;
        public RfVirtualFile LockFile;
        public string Mime;
        public long EndOfFile;
        public long AllocationSize;
        public long LocalPos;        
        public string PublicName;
        public DateTime CreationTime;
        public DateTime LastAccessTime;
        public DateTime LastWriteTime;
        public FileAttributes Attributes;
        public DirectoryEnumerationContext Context;

        /// <summary>
        /// Excluded from both binary and JSON serialization, which keeps the child-to-parent link
        /// from forming a cycle in the output.
        /// </summary>
        [NonSerialized]
        [Newtonsoft.Json.JsonIgnore]
        public VirtualFile Parent;

        public string ParrentId;
        public string ShareId;
        public string UploadUrl;

        public string UploadName;
        public string ArchivedFullName;
        public int Tick;
        public int NoOfChildren;
        public bool Local;
        public DateTime LocalDate;

        public string User;

        [NonSerialized]
        [Newtonsoft.Json.JsonIgnore]
        public ManagedShare ManagedShare;

        public string OfficeFix;
        public bool Deleted;
        public bool ItMine;
        public SyncType Sync;
        public bool ChangeTrigger = false;
        public string hash;
        public bool CancelDownload;
        public DateTime CancelDownloadTime;
        public bool Logged = false;

        /// <summary>
        /// Skipped by XmlSerializer but kept by binary serialization.
        /// </summary>
        [XmlIgnore]
        public List<string> TransmitIdList;

        public long LastUploadPosition;

        /// <summary>
        /// OptionalField lets binary data saved without these members still deserialize, leaving
        /// them at their defaults.
        /// </summary>
        [OptionalField]
        public FileLock FileLock;

        [OptionalField]
        public bool IsFileLocked;
        [OptionalField]
        public bool FileLockedMessShowed;

        [OptionalField]
        public DateTime LockedMessShowedTime;

        public bool IsEditing;

        /// <summary>
        /// Only TransmitIdList is set; Context stays null.
        /// </summary>
        public VirtualFile()
        {
            TransmitIdList = new List<string>();
        }

        /// <summary>
        /// This constructor creates Context. A file built with the parameterless constructor
        /// gets its Context on its first AddFile.
        /// </summary>
        public VirtualFile(string name)
            : this()
        {
            PublicName = name;
            try
            {
                Context = new DirectoryEnumerationContext();
                InternalName = "None";
            }
            catch (Exception)
            {
            };
        }

        public string FolderPath {
            get;
            set;
        }

        public bool Uploading
        {
            get;
            set;
        }

        /// <summary>
        /// The child is added to Context and linked to this node. It takes this
        /// node's id, and its share when one is set.
        /// </summary>
        public void AddFile(VirtualFile vfile)
        {
            try
            {
                (Context ?? (Context = new DirectoryEnumerationContext())).AddFile(vfile);
            }
            catch (Exception)
            {
            }
            // These links are set even when Context already held the child and skipped the add.
            vfile.Parent = this;
            // The child's ParrentId is this node's InternalName, which the name constructor sets
            // to None.
            vfile.ParrentId = InternalName;
            // A null ShareId here leaves the child's own ShareId in place.
            if (ShareId != null)
            {
                vfile.ShareId = ShareId;
            }

            if (ManagedShare != null)
                vfile.ManagedShare = ManagedShare;
        }

        private void Initializer(string name)
        {
            PublicName = name;
        }

        public string GetFullPath()
        {
            // Recurses up through Parent: a root A with a child B gives Path.Combine("A", "B"),
            // which is A\B on Windows.
            return Parent != null ? Path.Combine(Parent.GetFullPath(), PublicName) : PublicName;
        }
    }
#pragma warning restore CA1051 // Do not declare visible instance fields

    /// <summary>
    /// The managed share a node belongs to; AddFile hands it on to each child.
    /// </summary>
    public class ManagedShare
    {
    }

    public enum SyncType
    {
    }
}
