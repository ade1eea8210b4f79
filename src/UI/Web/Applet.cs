using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web.UI;

using Welririx.Core;
using Welririx.Core.Worker;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
  /// <summary>
  /// The state and logic behind a page; kept in the Session under its full type name between requests.
  /// </summary>
  public class Applet
  {
    public class ViewContext
    {
      /// <summary>
      /// This request's control values by UniqueID: an EditBox's text, a Grid's GridState.
      /// </summary>
      public Hashtable ControlValues = new Hashtable();
    }

    public class ComponentList : Dictionary<string, object>
    {
      public void Add(object comp, string id)
      {
        this[id] = comp;
      }

      public object GetByID(string id)
      {
        return this[id];
      }

      public new Result Clear()
      {
        base.Clear();
        return Result.Success;
      }
    }

    public System.Web.UI.Page Page;
    /// <summary>
    /// The user control loaded from ViewPath, or null when the page itself holds the controls.
    /// </summary>
    public Control View;
    public string ViewPath;
    public bool Modal;
    public ViewContext VContext = new ViewContext();
    public ComponentList CompList = new ComponentList();
    /// <summary>
    /// Shown with this response; answered with the next request.
    /// </summary>
    public CmdShowMessageBox MessageBox;

    protected string PagePath
    {
      get { return "~/" + GetType().Namespace.Substring("Welririx.".Length).Replace('.', '/'); }
    }

    protected string CurrentUser
    {
      get { return Page.User.Identity.Name; }
    }

    protected Component NewComponent(string typeName)
    {
      return ServerApplication.NewComponent(typeName, CurrentUser);
    }

    public virtual Result InitView()
    {
      return Result.Success;
    }

    protected virtual Result InitialLoad()
    {
      return Result.Success;
    }

    protected virtual Result SetDefaultValues()
    {
      return Result.Success;
    }

    protected virtual void CleanUpStateSettings()
    {
      Page = null;
      View = null;
      VContext = new ViewContext();
    }

    /// <summary>
    /// Runs the parameterless method of that name, protected ones included, for the page and its controls.
    /// </summary>
    public Result Call(string method)
    {
      BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
      return GetType().GetMethod(method, flags, null, Type.EmptyTypes, null).Invoke(this, null) as Result;
    }

    protected Control FindControl(string id)
    {
      return Page.FindControl(id) ?? (View == null ? null : View.FindControl(id));
    }

    protected string GetDecoratedName(string id)
    {
      return View == null ? id : View.ID + "$" + id;
    }

    protected object GetControlValueContaining(string name)
    {
      foreach (DictionaryEntry entry in VContext.ControlValues)
        if (entry.Key.ToString().Contains(name))
          return entry.Value;
      return null;
    }

    protected T GetControlValContaining<T>(string name)
    {
      return (T)GetControlValueContaining(name);
    }

    protected void OpenMessageBox(string text, CmdShowMessageBox.MessageBoxType type, EventDelegate callback, CmdShowMessageBox.MessageBoxButton defaultButton)
    {
      MessageBox = new CmdShowMessageBox { Text = text, Type = type, Callback = callback, DefaultButton = defaultButton };
    }

    protected void OpenErrorBox(Exception e)
    {
      OpenMessageBox(e.Message, CmdShowMessageBox.MessageBoxType.OK, null, CmdShowMessageBox.MessageBoxButton.OK);
    }

    protected Result OpenWindow(string url, int width, int height)
    {
      string script = string.Format("window.open('{0}', '_blank', 'width={1},height={2}');", Page.ResolveUrl(url), width, height);
      Page.ClientScript.RegisterStartupScript(GetType(), "OpenWindow", script, true);
      return Result.Success;
    }
  }
}
