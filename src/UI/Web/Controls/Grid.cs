/*
 * Renders the DataTable handed to AddData as an HTML table, with optional row checkboxes, an info
 * button in the first listed column and a delete button per row. Each row's key is its first data
 * column, not the first listed column. On a postback, OnLoad turns the posted select, delete and
 * info values into a GridState stored in the applet's ControlValues under UniqueID. It also sets
 * the page's Command to the applet's OnDelete or to opening the InfoViewer applet for the key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;

using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  public class GridColumn
  {
    public string ID { get; set; }
    public string DisplayName { get; set; }
    public TypeCode DataType { get; set; }
  }

  public static class GridTypes
  {
    /// <summary>
    /// An unresolved name makes Type.GetType return null, which GetTypeCode maps to TypeCode.Empty.
    /// </summary>
    public static TypeCode StringToType(string clrTypeName)
    {
      return Type.GetTypeCode(Type.GetType(clrTypeName));
    }
  }

  public class GridCell
  {
    public object Value;
  }

  public class GridRow
  {
    public List<GridCell> Cells = new List<GridCell>();
  }

  /// <summary>
  /// What the user did to a grid on a postback; a row's first cell is its key.
  /// </summary>
  public class GridState
  {
    public IList DeletedKeys = new ArrayList();
    public List<GridRow> SelectedRows = new List<GridRow>();
  }

  [ParseChildren(true)]
  public class Grid : Control
  {
    public List<GridColumn> Columns { get; } = new List<GridColumn>();
    /// <summary>
    /// The table or view that a search selects from.
    /// </summary>
    public string Table { get; set; }
    /// <summary>
    /// Full type name of the InfoViewerApplet opened from a row's key.
    /// </summary>
    public string InfoViewer { get; set; }
    public bool AllowDelete { get; set; }

    public string Title { get; set; }

    public bool MultiSelect
    {
      get { return (bool?)ViewState["MultiSelect"] == true; }
      set { ViewState["MultiSelect"] = value; }
    }

    private DataRow[] Rows
    {
      // Rows come from the table last handed to AddData, which is kept in ViewState across
      // postbacks.
      get { return ViewState["Data"] == null ? new DataRow[0] : ((DataTable)ViewState["Data"]).Select(); }
    }

    public Result AddData(DataTable table)
    {
      ViewState["Data"] = table;
      return Result.Success;
    }

    private string[] Posted(string name)
    {
      // Form fields are named UniqueID$name; a missing field gives an empty array.
      return Page.Request.Form.GetValues(UniqueID + "$" + name) ?? new string[0];
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (!Page.IsPostBack)
        return;
      Page page = (Page)Page;
      GridState state = new GridState();
      string[] selected = Posted("select");
      // Posted values are strings, so rows are matched by the string form of their first column.
      foreach (DataRow row in Rows.Where(r => selected.Contains(Convert.ToString(r[0]))))
        state.SelectedRows.Add(new GridRow { Cells = row.ItemArray.Select(v => new GridCell { Value = v }).ToList() });
      // Every deleted key is recorded, while Command ends up as a single call to the applet's
      // OnDelete.
      foreach (string key in Posted("delete"))
      {
        state.DeletedKeys.Add(key);
        page.Command = () => page.CurrentApplet.Call("OnDelete");
      }
      // This runs after the delete loop, so an info key replaces a delete command. With several
      // info keys the last one wins, and a key that is not an integer makes int.Parse throw.
      foreach (string key in Posted("info"))
        page.Command = () => OpenInfoViewer(int.Parse(key));
      // A GridState is stored on every postback, empty when nothing was posted.
      page.CurrentApplet.VContext.ControlValues[UniqueID] = state;
    }

    private Result OpenInfoViewer(int key)
    {
      InfoViewerApplet viewer = (InfoViewerApplet)Activator.CreateInstance(Type.GetType(InfoViewer));
      viewer.Page = Page;
      return viewer.InitView(key);
    }

    private string Button(string name, string key, string text)
    {
      return "<button name=\"" + UniqueID + "$" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(key) + "\">" + text + "</button>";
    }

    protected override void Render(HtmlTextWriter writer)
    {
      writer.Write("<table id=\"" + ClientID + "\"><caption>" + HttpUtility.HtmlEncode(Title) + "</caption><tr>");
      if (MultiSelect)
        writer.Write("<th></th>");
      foreach (GridColumn col in Columns)
        writer.Write("<th>" + HttpUtility.HtmlEncode(col.DisplayName) + "</th>");
      writer.Write("</tr>");
      // Checkboxes ticked in this postback stay ticked in the new rendering.
      string[] selected = Posted("select");
      foreach (DataRow row in Rows)
      {
        string key = Convert.ToString(row[0]);
        writer.Write("<tr>");
        if (MultiSelect)
          writer.Write("<td><input type=\"checkbox\" name=\"" + UniqueID + "$select\" value=\"" + HttpUtility.HtmlAttributeEncode(key) + "\""
            + (selected.Contains(key) ? " checked" : "") + "></td>");
        foreach (GridColumn col in Columns)
        {
          string text = HttpUtility.HtmlEncode(Convert.ToString(row[col.ID]));
          // Only the first listed column gets the info button, and only when InfoViewer is set.
          // Its text is already encoded, so Button does not encode it again.
          if (col == Columns[0] && InfoViewer != null)
            text = Button("info", key, text);
          // TypeCode SByte through Decimal covers the integer and floating types, so numbers align
          // right; Char and Boolean do not.
          bool number = col.DataType >= TypeCode.SByte && col.DataType <= TypeCode.Decimal;
          writer.Write((number ? "<td align=\"right\">" : "<td>") + text + "</td>");
        }
        if (AllowDelete)
          writer.Write("<td>" + Button("delete", key, "Delete") + "</td>");
        writer.Write("</tr>");
      }
      writer.Write("</table>");
    }
  }
}
