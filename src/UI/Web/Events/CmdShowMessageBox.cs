using Welririx.Core;

namespace Welririx.UI.Web.Events
{
  /// <summary>
  /// Gets the answer to a message box: "YES", "NO" or "OK".
  /// </summary>
  public delegate Result EventDelegate(params object[] args);

  public class CmdShowMessageBox
  {
    public enum MessageBoxType { OK, YesNo }
    public enum MessageBoxButton { OK, Yes, No }

    public string Text;
    public MessageBoxType Type;
    public EventDelegate Callback;
    public MessageBoxButton DefaultButton;
  }
}
