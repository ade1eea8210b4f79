using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web.Controls
{
  /// <summary>
  /// A page run by an applet: loads the applet's view, hands it the user's actions and shows its results.
  /// </summary>
  public class Page : System.Web.UI.Page
  {
    /// <summary>
    /// Full type name of the applet behind this page.
    /// </summary>
    public string Applet { get; set; }
    internal Welririx.UI.Web.Applet CurrentApplet;
    /// <summary>
    /// The action that a Button or a Grid asks for on this postback.
    /// </summary>
    internal Func<Result> Command;
    private Result m_Result = Result.Success;

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      CurrentApplet = (Welririx.UI.Web.Applet)Session[Applet];
      if (CurrentApplet == null)
      {
        Session[Applet] = CurrentApplet = (Welririx.UI.Web.Applet)Activator.CreateInstance(Type.GetType(Applet));
        m_Result = CurrentApplet.Call("SetDefaultValues") + CurrentApplet.Call("InitView");
      }
      CurrentApplet.Page = this;
      if (CurrentApplet.ViewPath != null)
      {
        Control view = CurrentApplet.View = LoadControl(CurrentApplet.ViewPath);
        view.ID = Path.GetFileNameWithoutExtension(CurrentApplet.ViewPath);
        Control holder = Form;
        if (CurrentApplet.Modal)
        {
          HtmlGenericControl dialog = new HtmlGenericControl("dialog");
          dialog.Attributes["open"] = "open";
          Form.Controls.Add(holder = dialog);
        }
        holder.Controls.Add(view);
      }
    }

    protected override void OnLoadComplete(EventArgs e)
    {
      base.OnLoadComplete(e);
      CmdShowMessageBox box = CurrentApplet.MessageBox;
      CurrentApplet.MessageBox = null;
      string answer = Request.Form["MessageBoxAnswer"];
      if (!IsPostBack)
        m_Result += CurrentApplet.Call("InitialLoad");
      else if (box != null && box.Callback != null && answer != null)
        m_Result += box.Callback(answer.ToUpper());
      else if (Command != null)
        m_Result += Command();
    }

    /// <summary>
    /// Shows a result that is not a success, and the message box that the applet opened.
    /// </summary>
    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender(e);
      string html = m_Result.IsSuccess ? "" : "<p class=\"result\">" + HttpUtility.HtmlEncode(m_Result.Message) + "</p>";
      CmdShowMessageBox box = CurrentApplet.MessageBox;
      if (box != null)
      {
        string[] buttons = box.Type == CmdShowMessageBox.MessageBoxType.YesNo ? new[] { "Yes", "No" } : new[] { "OK" };
        html += "<dialog open><p>" + HttpUtility.HtmlEncode(box.Text) + "</p>";
        foreach (string b in buttons.OrderBy(b => b != box.DefaultButton.ToString()))
          html += "<button name=\"MessageBoxAnswer\" value=\"" + b + "\">" + b + "</button>";
        html += "</dialog>";
      }
      Form.Controls.Add(new LiteralControl(html));
    }

    protected override void OnUnload(EventArgs e)
    {
      CurrentApplet.Call("CleanUpStateSettings");
      base.OnUnload(e);
    }
  }

  public class InfoViewerPage : Page
  {
    public string HeaderTitle
    {
      get { return Title; }
      set { Title = value; }
    }
  }
}
