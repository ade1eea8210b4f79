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

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Summary description for AuditingLookupPage.
  /// </summary>
  public partial class AuditingLookupPage : Welririx.UI.Web.Controls.Page
  {
    #region Web Controls
    /// <summary>
    /// Field names must match the control IDs in the markup; the applet finds the audit grid by the
    /// ID GDAudtingTrail_AuditInformation, spelling included.
    /// </summary>
    protected Welririx.UI.Web.Controls.NavigationBar navBar;
    protected Welririx.UI.Web.Controls.GridColumn gcAssetValuationGroupKey;
    protected Welririx.UI.Web.Controls.SearchRange SearchRangeAcqDates;
    protected Welririx.UI.Web.Controls.EditBox ebAuditEventType;
    protected Welririx.UI.Web.Controls.EditBox ebBusinessObjectName;
    protected Welririx.UI.Web.Controls.EditBox ebAddedBy;
    protected Welririx.UI.Web.Controls.EditBox ebAddedDateTime;
    protected Welririx.UI.Web.Controls.EditBox Editbox3;
    protected Welririx.UI.Web.Controls.Grid GDAudtingTrail_AuditInformation;
    protected Welririx.UI.Web.Controls.SearchRange Searchrange6;

    #endregion

    /// <summary>
    /// Nothing is done on load; searching and deleting are handled by AuditingLookupApplet.
    /// </summary>
    private void Page_Load(object sender, System.EventArgs e)
    {
    }

    #region Web Form Designer generated code
    /// <summary>
    /// InitializeComponent runs before base.OnInit so the Load handler is attached before the base
    /// page initialises.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      base.OnInit(e);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion
  }
}
