/*
 * Shows the stored object images of one audit entry in a pop-up grid. InitView loads the
 * AuditInformation by key, keeps it in CompList under m_AuditInformation and opens the viewer
 * window. When the page loads, InitialLoad calls FillGrid, which takes the same component back out
 * of CompList, parses each detail's XML image into a DataSet and adds the rows to the gdData grid.
 * SetDefaultValues clears CompList after the base defaults succeed.
 */
using System;
using System.Data;

using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Core.AuditingTrail
{
  /// <summary>
  /// InfoViewer that lists the recorded business object images of an audit entry.
  /// </summary>
  public class AuditingTrailInfoViewerApplet : Welririx.UI.Web.InfoViewerApplet
  {
    /// <summary>
    /// Key under which InitView stores the audit entry and FillGrid retrieves it.
    /// </summary>
    protected const string m_AuditInformation = "AuditInformation";

    public AuditingTrailInfoViewerApplet() : base()
    {
    }

    protected override string PageUrl
    {
      get
      {
        return PagePath + "/AuditingTrailInfoViewer.aspx";
      }
    }

    #region Events
    public override Result InitView(object objKey)
    {
      Result result = Result.Success;

      //Need to strongly type this key otherwise we get a cast exception
      int nAuditInfoKey = (int)objKey;
      //Load the CompList for inserting data records into pop up window
      IAuditInformation auditInfo = (IAuditInformation)NewComponent("Welririx.Core.AuditingTrail.AuditInformation");
      auditInfo.Audit_InformationKey = nAuditInfoKey;
      result = auditInfo.LoadByKey();
      // The component is stored even if LoadByKey failed, but the window opens only when both the
      // load and InitInfoViewer succeed.
      CompList.Add(auditInfo, m_AuditInformation);
      result += InitInfoViewer(objKey, m_AuditInformation);

      if (result.IsSuccess)
      {
        result += OpenWindow(PageUrl, 800, 636);
      }

      return result;
    }

    public Result InitView(string sAction, object objKey)
    {
      // sAction is ignored, and only the key is passed on.
      return InitView(objKey);
    }
    #endregion

    protected override Result InitialLoad()
    {
      Result res = Result.Success;
      // FillGrid runs before the base load, and its result is kept with the base result added to
      // it.
      res = FillGrid();
      res += base.InitialLoad();
      return res;
    }

    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
    }

    protected override Result SetDefaultValues()
    {
      Result result = Result.Success;
      result += base.SetDefaultValues();
      // Clearing CompList removes the stored audit entry.
      if (result.IsSuccess)
        result = this.CompList.Clear();
      return result;
    }

    private Result FillGrid()
    {
      Result result = Result.Success;
      //Get grid handle
      Grid grd = FindControl(GetDecoratedName("gdData")) as Grid;
      IAuditInformation auditInfo = (IAuditInformation)CompList.GetByID(m_AuditInformation);
      // The entry is loaded again here, so the grid reflects its details as they are now.
      result = auditInfo.LoadByKey();

      // One DataSet is shared by all details, so ReadXml merges each image into it and Tables[0]
      // is always the first table read.
      DataSet ds = new DataSet("Test");

      //for each audit Detail does the xml strings.  
      for (int i = 0; i < auditInfo.AuditInfo.Count; i++)
      {
        IAuditDetail auditDetail = (IAuditDetail)auditInfo.AuditInfo[i];
        string strXML = auditDetail.BusinessObjectImage;
        System.IO.TextReader tr = new System.IO.StringReader(strXML);
        System.Xml.XmlReaderSettings xmlSettings = new System.Xml.XmlReaderSettings();
        // DTDs are rejected and no external resources are resolved while each image is read.
        xmlSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
        xmlSettings.XmlResolver = null;
        try
        {
          ds.ReadXml(System.Xml.XmlReader.Create(tr, xmlSettings), XmlReadMode.Auto);
        }
        catch (Exception ex)
        {
          result = new Result(0, ResultSeverity.error, "Error occurred while attempting to read xml audit.  Check format", ex);
        }

        // result carries across iterations, so once a read fails or no table is found, no later
        // detail adds data.
        if (result.IsSuccess)
        {

          if (ds.Tables.Count == 0)
          {
            result = new Result(0, ResultSeverity.information, "No XML audit information was found in this record");
          }
        }

        //Use first table since there should only be on table with an xml backup
        if (result.IsSuccess)
        {
          DataTable dt = ds.Tables[0];

          grd.Title = "Audit information for " + auditInfo.BusinessObjectName;

          // Columns come only from the first detail's table. With three details, for example,
          // columns are built once at i = 0 and AddData runs for each of the three.
          if (i == 0)
          {
            CreateGridFromData(dt, grd);
          }

          result = grd.AddData(dt);
        }
      }
      return result;
    }

    private void CreateGridFromData(DataTable dtAuditDetail, Grid grdAudit)
    {
      GridColumn newCol;
      foreach (DataColumn col in dtAuditDetail.Columns)
      {
        newCol = new GridColumn();

        newCol.DisplayName = col.ColumnName;
        newCol.ID = col.ColumnName;
        // The display name and ID are both the column name, and the type is mapped from the full
        // .NET type name, such as System.String.
        newCol.DataType = Welririx.UI.Web.Controls.GridTypes.StringToType(col.DataType.ToString());

        grdAudit.Columns.Add(newCol);
      }
    }
  }
}
