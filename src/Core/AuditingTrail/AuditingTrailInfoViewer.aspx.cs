/*
 * Hosts the audit trail info viewer page: it sets the header title on load, and its designer setup
 * names the applet type that drives the page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Welririx.Core;
using Welririx.Core.Worker;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Core.AuditingTrail
{
  /// <summary>
  /// Summary description for AuditingTrailInfoViewer.
  /// </summary>
  public partial class AuditingTrailInfoViewer : Welririx.UI.Web.Controls.InfoViewerPage
  {
    #region Web Controls
    /// <summary>
    /// The grid the applet fills with columns and rows built from the stored XML images.
    /// </summary>
    protected Welririx.UI.Web.Controls.Grid gdData;
    protected Welririx.UI.Web.Controls.Button btnRefresh;
    protected Welririx.UI.Web.Controls.EditBox Editbox3;

    protected Welririx.UI.Web.Controls.EditBox ebAddedDateTime;
    protected Welririx.UI.Web.Controls.EditBox ebAddedBy;
    protected Welririx.UI.Web.Controls.EditBox ebAuditEventType;
    protected Welririx.UI.Web.Controls.EditBox ebBusinessObjectName;
    protected Welririx.UI.Web.Controls.NavigationBar NBAssetValuationGroupViewer;

    #endregion

    private void Page_Load(object sender, System.EventArgs e)
    {
      this.HeaderTitle = "Auditing Trail InfoViewer";
    }

    #region Web Form Designer generated code
    protected override void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // InitializeComponent runs first, so the Applet name and Load handler are in place before
      // the base page initializes.
      base.OnInit(e);
    }

    private void InitializeComponent()
    {
      this.Applet = "Welririx.Core.AuditingTrail.AuditingTrailInfoViewerApplet";
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion
  }
}
