CREATE TABLE Audit_Information (Audit_InformationKey INTEGER PRIMARY KEY, AuditEventType TEXT, BusinessObjectName TEXT, AddedBy TEXT, AddedDateTime TEXT);
CREATE TABLE Audit_Detail (Audit_DetailKey INTEGER PRIMARY KEY, Audit_InformationKey INTEGER, BusinessObjectImage TEXT);
-- One row for each detail of an entry, and one for an entry with none.
CREATE VIEW AuditingLookup AS
  SELECT i.Audit_InformationKey, AuditEventType, BusinessObjectName, AddedBy, AddedDateTime, BusinessObjectImage
  FROM Audit_Information i LEFT JOIN Audit_Detail d ON d.Audit_InformationKey = i.Audit_InformationKey;
