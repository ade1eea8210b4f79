/*
 * Runs a search over audit log entries and deletes the ones the user picks. InitialLoad turns on
 * multi-select for the result grid. The delete handlers read that grid's state, remove each chosen
 * entry through DeleteAuditInfo, and then rerun the base search so the grid shows what is left.
 * Bulk deletion first shows a Yes/No message box, and its confirmation callback does the deleting.
 */
using System;
using System.Web.UI;

using Welririx.Core;
using Welririx.Core.Worker;
using Welririx.UI.Web.Events;
using System.Data;

using Welririx.UI.Web.Controls;
using Welririx.Search;

namespace Welririx.Core.AuditingTrail
{
  public class AuditingLookupApplet : SearchApplet
  {

    public AuditingLookupApplet()
    {
    }
    // the initial search
    public override Result InitView()
    {
      // The parameterless form opens the lookup control non-modally.
      return base.InitView(false, PagePath + "/AuditingLookup.ascx");
    }
    public Result InitView(int nAssValKey, bool modal, bool initialSearch, DataTable dataTable)
    {
      return base.InitView(modal, initialSearch, PagePath + "/AuditingLookup.ascx", dataTable);
    }
    protected override Result SetDefaultValues()
    {
      Result res = base.SetDefaultValues();

      return res;
    }

    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
    }

    protected override Result InitialLoad()
    {
      Result res = Result.Success;
      try
      {
        res = base.InitialLoad();
        if (res.IsSuccess)
        {
          // The grid is looked up by its ID and set to multi-select only when the base load
          // succeeded.
          Grid gdAuditLog = FindControl("GDAudtingTrail_AuditInformation") as Grid;
          gdAuditLog.MultiSelect = true;
        }
      }
      catch (Exception e)
      {
        OpenErrorBox(e);
      }

      return res;
    }

    override public Result PerformSearch()
    {
      // A non-blank value in the control whose name contains ebBusinessObjectImage turns off both
      // distinct-select options for this search.
      if (!string.IsNullOrWhiteSpace(GetControlValContaining<string>("ebBusinessObjectImage")))
      {
        UseDistinctSelect = false;
        ApplyDistinctIfNeeded = false;
      }
      return base.PerformSearch();
    }

    override public Result ClearForm()
    {
      return base.ClearForm();
    }

    public Result OnDelete()
    {
      Result res = Result.Success;
      // Only the first deleted key is used. A key that does not parse as an integer deletes
      // nothing, but the search still reruns.
      GridState gState = GetControlValueContaining("GDAudtingTrail_AuditInformation") as GridState;
      if (gState.DeletedKeys.Count > 0)
      {
        int nKey = 0;
        if (int.TryParse(gState.DeletedKeys[0].ToString(), out nKey))
        {
          res = DeleteAuditInfo(nKey);
        }
      }
      res += base.PerformSearch();
      return res;
    }


    public Result OnDeleteSelectedAuditLogs()
    {
      string strMessage = Strings.AuditingTrail.DeleteSelectedAuditLog;
      // No is the default button, and the answer goes to OnDeleteSelectedAuditLogs_Confirmed.
      OpenMessageBox(strMessage, CmdShowMessageBox.MessageBoxType.YesNo, new EventDelegate(OnDeleteSelectedAuditLogs_Confirmed), CmdShowMessageBox.MessageBoxButton.No);

      return Result.Success;
    }

    public Result OnDeleteSelectedAuditLogs_Confirmed(params object[] args)
    {
      Result res = Result.Success;
      // Any answer other than yes, compared case-insensitively, returns without deleting.
      if (args[0].ToString().ToUpper() != "YES")
        return res;

      GridState gState = GetControlValueContaining("GDAudtingTrail_AuditInformation") as GridState;

      if (gState.SelectedRows.Count > 0)
      {
        for (int i = 0; i < gState.SelectedRows.Count; i++)
        {
          int nKey = 0;
          // The first cell of each selected row holds the entry key. Rows whose cell does not
          // parse are skipped, and the results are accumulated, so one failed delete does not stop
          // the rest.
          if (int.TryParse(gState.SelectedRows[i].Cells[0].Value.ToString(), out nKey))
          {
            res += DeleteAuditInfo(nKey);
          }
        }
      }
      res += base.PerformSearch();
      return res;
    }

    private string GetControlName(string sName)
    {
      string sRes = "";
      // Returns the first control-values key that ends with sName, or an empty string when none
      // matches.
      System.Collections.IDictionaryEnumerator tEnumerator = VContext.ControlValues.GetEnumerator();
      if (tEnumerator != null)
      {
        while (tEnumerator.MoveNext())
        {
          if (tEnumerator.Key.ToString().EndsWith(sName))
          {
            sRes = tEnumerator.Key.ToString();
            break;
          }
        }
      }

      return sRes;
    }

    private Result DeleteAuditInfo(int auditInfoKey)
    {
      Result res = Result.Success;
      // Details are deleted before their parent inside one "DeleteAudit" transaction, which
      // commits only if every delete succeeded and otherwise rolls back. An exception also rolls
      // back and adds an error result. If LoadByKey fails, no transaction starts and the load
      // result is returned.
      IAuditInformation auditInfo = (IAuditInformation)ServerApplication.NewComponent("Welririx.Core.AuditingTrail.AuditInformation", CurrentUser);
      auditInfo.Audit_InformationKey = auditInfoKey;
      res += auditInfo.LoadByKey();

      if (res.IsSuccess)
      {
        res = auditInfo.BeginTransaction("DeleteAudit");
        try
        {
          foreach (IAuditDetail auditDetail in auditInfo.AuditInfo)
          {
            res += auditDetail.Delete();
          }

          res += auditInfo.Delete();

          if (res.IsSuccess)
            auditInfo.CommitTransaction("DeleteAudit");
          else
            res += auditInfo.RollBackTransaction("DeleteAudit");
        }
        catch (System.Exception e_)
        {
          res += auditInfo.RollBackTransaction("DeleteAudit");
          res += new Result(-1, ResultSeverity.error, e_);
        }
      }

      return res;
    }
  }
}
