/*
 * Builds and runs a query from the view's controls. The first Grid gives the columns and the
 * source table, and each EditBox with a Field and some text adds a substring filter. InitView must
 * run first to set the result table. InitialLoad searches at once only when asked, and results
 * reach the grid through AddData.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;

using Welririx.Core;
using Welririx.Core.Worker;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public class SearchApplet : Applet
  {
    public bool UseDistinctSelect;
    public bool ApplyDistinctIfNeeded;
    private bool m_InitialSearch;
    private DataTable m_Table;

    public Result InitView(bool modal, string viewPath)
    {
      return InitView(modal, true, viewPath, null);
    }

    /// <summary>
    /// With initialSearch, InitialLoad searches at once; searches fill dataTable, or a new table.
    /// </summary>
    public Result InitView(bool modal, bool initialSearch, string viewPath, DataTable dataTable)
    {
      Modal = modal;
      m_InitialSearch = initialSearch;
      ViewPath = viewPath;
      m_Table = dataTable ?? new DataTable("SearchResult");
      return Result.Success;
    }

    protected override Result InitialLoad()
    {
      return m_InitialSearch ? PerformSearch() : Result.Success;
    }

    protected override Result SetDefaultValues()
    {
      // Both flags are true, so a default search selects DISTINCT.
      UseDistinctSelect = ApplyDistinctIfNeeded = true;
      return Result.Success;
    }

    public virtual Result PerformSearch()
    {
      Grid grid = ViewControls<Grid>().First();
      // Either flag adds DISTINCT; "WHERE 1 = 1" lets every filter begin with AND.
      string sql = "SELECT " + (UseDistinctSelect || ApplyDistinctIfNeeded ? "DISTINCT " : "")
        + string.Join(", ", grid.Columns.Select(c => c.ID)) + " FROM " + grid.Table + " WHERE 1 = 1";
      List<object> args = new List<object>();
      foreach (EditBox eb in ViewControls<EditBox>().Where(eb => !string.IsNullOrEmpty(eb.Field) && eb.Text != ""))
      {
        // The index is taken before Add, so two boxes give @p0 and @p1, in the order that
        // Component binds the args.
        sql += " AND " + eb.Field + " LIKE @p" + args.Count;
        args.Add("%" + eb.Text + "%");
      }
      // Clear drops the old rows but keeps the columns, so the same table serves each search.
      m_Table.Clear();
      new Component().Fill(m_Table, sql, args.ToArray());
      return grid.AddData(m_Table);
    }

    public virtual Result ClearForm()
    {
      foreach (EditBox eb in ViewControls<EditBox>())
        eb.Text = "";
      return SetDefaultValues();
    }

    private IEnumerable<T> ViewControls<T>()
    {
      // Walks only View, so a ViewPath must have been loaded.
      return Descendants(View).OfType<T>();
    }

    private static IEnumerable<Control> Descendants(Control parent)
    {
      return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
  }
}
