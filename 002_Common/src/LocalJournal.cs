/*
 * A serializable record of one local change to a file: its event type, time, previous name, upload
 * target and the file itself.
 */
using System;

namespace Common
{
  [Serializable]
  public class LocalJournal
  {
    public ClientJournalEventType LocalJournalType;
    public DateTime JournalCreate;
    public string OldName;
    public bool Transmitting = false;
    public string UploadUrl;

    public VirtualFile vFile;
  }

  public enum ClientJournalEventType
  {
  }
}
