/*
 * Holds a directory's children as a list with a forward cursor. GetNextFile walks the list one
 * entry per call, and AddFile and Remove change the list and move the cursor back to the start.
 * GetFile looks up an entry by name or by position without touching the cursor.
 */
using System;
using System.Collections.Generic;

namespace Common
{
  [Serializable]
  public class DirectoryEnumerationContext
  {
    public List<VirtualFile> mFileList;
    [NonSerialized]
    private int mIndex;

    public DirectoryEnumerationContext()
    {
      mFileList = new List<VirtualFile>();
    }

    public bool GetNextFile(ref VirtualFile vfile)
    {
      bool success = false;
      if (mIndex < mFileList.Count)
      {
        vfile = mFileList[mIndex];
        mIndex++;
        success = true;
      }
      else
      {
        vfile = null;
      }
      return success;
    }
    public bool GetFile(string FileName, ref VirtualFile vfile)
    {
       int cntr = 0;
       while (true)
       {
        try
        {
          // The foreach throws if the list changes during the loop; the catch retries and gives up
          // with false after 51 failed passes. Names match ignoring case.
          foreach (VirtualFile file in mFileList)
          {
            if (file.PublicName.ToLower().Equals(FileName.ToLower()))
            {
              vfile = file;
              return true;
            }
          }
          return false;
        }
        catch (Exception)
        {
          cntr++;
          if (cntr > 50)
              return false;
        }
       }
     }
    public bool GetFile(int Index, ref VirtualFile vfile)
    {
      bool success = false;
      if (Index < mFileList.Count)
      {
        vfile = mFileList[Index];
        success = true;
      }
      return success;
    }

    public void AddFile(VirtualFile vfile)
    {
      // Contains uses reference equality, since VirtualFile does not override Equals, so the same
      // object is never listed twice.
      if (!mFileList.Contains(vfile))
      {
        mFileList.Add(vfile);
        ResetEnumeration();
      }
    }

    public void Remove(VirtualFile vfile)
    {
      if (mFileList.Contains(vfile))
      {
        mFileList.Remove(vfile);
        ResetEnumeration();
      }
    }

    public void ResetEnumeration()
    {
      mIndex = 0;
    }

    public bool IsEmpty()
    {
      return mFileList.Count == 0;
    }
  }
}
