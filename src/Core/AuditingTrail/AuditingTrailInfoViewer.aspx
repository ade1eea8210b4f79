<%@ Page Language="C#" Inherits="Welririx.Core.AuditingTrail.AuditingTrailInfoViewer" %>
<!DOCTYPE html>
<html>
<head runat="server"></head>
<body><form runat="server"><w:Grid ID="gdData" runat="server" /></form></body>
</html>
