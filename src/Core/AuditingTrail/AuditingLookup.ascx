<%@ Control Language="C#" %>
<p>
  Event type <w:EditBox ID="ebAuditEventType" Field="AuditEventType" runat="server" />
  Business object <w:EditBox ID="ebBusinessObjectName" Field="BusinessObjectName" runat="server" />
  Added by <w:EditBox ID="ebAddedBy" Field="AddedBy" runat="server" />
  Added <w:EditBox ID="ebAddedDateTime" Field="AddedDateTime" runat="server" />
  Image text <w:EditBox ID="ebBusinessObjectImage" Field="BusinessObjectImage" runat="server" />
</p>
<w:NavigationBar ID="navBar" runat="server">
  <w:Button ID="btnSearch" Text="Search" CommandName="PerformSearch" runat="server" />
  <w:Button ID="btnClear" Text="Clear" CommandName="ClearForm" runat="server" />
  <w:Button ID="btnDeleteSelected" Text="Delete selected" CommandName="OnDeleteSelectedAuditLogs" runat="server" />
</w:NavigationBar>
<w:Grid ID="GDAudtingTrail_AuditInformation" Table="AuditingLookup" AllowDelete="true"
  InfoViewer="Welririx.Core.AuditingTrail.AuditingTrailInfoViewerApplet" runat="server">
  <Columns>
    <w:GridColumn ID="Audit_InformationKey" DisplayName="Key" DataType="Int64" />
    <w:GridColumn ID="AuditEventType" DisplayName="Event type" />
    <w:GridColumn ID="BusinessObjectName" DisplayName="Business object" />
    <w:GridColumn ID="AddedBy" DisplayName="Added by" />
    <w:GridColumn ID="AddedDateTime" DisplayName="Added" />
  </Columns>
</w:Grid>
