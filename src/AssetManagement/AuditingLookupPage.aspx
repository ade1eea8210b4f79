<%@ Page Language="C#" Inherits="Welririx.AssetManagement.AuditingLookupPage" Applet="Welririx.Core.AuditingTrail.AuditingLookupApplet" %>
<!DOCTYPE html>
<html>
<head><title>Auditing trail</title></head>
<body><form runat="server"></form></body>
</html>
