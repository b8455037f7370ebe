/*
 * Carries one notification: its kind, the file it concerns, an id, three free-form data strings, a
 * timer and whether it came over the network.
 */
namespace Common
{
  public class ToastEvent
  {
    public ToastEventType ToastEventType { get; set; }
    public VirtualFile VirtualFile;           //file who has event
    public string MessageId;                  //event id
    public string Data1;
    public string Data2;
    public string Data3;

    public int Timer;
    public bool IsFromNetwork { get; set; }
    public ToastHandleType HandleType { get; set; }
  }

  public enum ToastEventType
  {
  }

  public enum ToastHandleType
  {
  }
}
