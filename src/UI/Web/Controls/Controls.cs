using System;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
  /// <summary>
  /// A text field of a view; Field names the column that it filters.
  /// </summary>
  public class EditBox : TextBox
  {
    public string Field { get; set; }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      ((Page)Page).CurrentApplet.VContext.ControlValues[UniqueID] = Text;
    }
  }

  /// <summary>
  /// Runs the applet method that its CommandName names.
  /// </summary>
  public class Button : System.Web.UI.WebControls.Button
  {
    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      Page page = (Page)Page;
      page.Command = () => page.CurrentApplet.Call(CommandName);
    }
  }

  public class NavigationBar : Panel
  {
  }

  public class SearchRange : Panel
  {
  }
}
