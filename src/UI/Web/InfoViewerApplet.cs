using Welririx.Core;

namespace Welririx.UI.Web
{
  public abstract class InfoViewerApplet : Applet
  {
    protected abstract string PageUrl { get; }

    public virtual Result InitView(object key)
    {
      return Result.Success;
    }

    /// <summary>
    /// Hands this applet, with its CompList, on to the page at PageUrl, which finds it in the Session.
    /// </summary>
    protected Result InitInfoViewer(object key, string compId)
    {
      Page.Session[GetType().FullName] = this;
      return Result.Success;
    }
  }
}
