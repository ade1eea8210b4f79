/*
 * Reads one audit entry and its detail rows from the audit database, and deletes them.
 * Audit_InformationKey must be set first. LoadByKey then fills BusinessObjectName and builds
 * AuditInfo with one AuditDetail per Audit_Detail row. Each detail is built on the entry's
 * connection, so deletes made through the entry and through its details share the savepoint opened
 * by the entry's inherited BeginTransaction.
 */
using System.Collections;
using System.Data;

using Welririx.Core.Worker;

namespace Welririx.Core.AuditingTrail
{
  public interface IAuditInformation
  {
    int Audit_InformationKey { get; set; }
    string BusinessObjectName { get; }
    /// <summary>
    /// The entry's IAuditDetails, as of the last LoadByKey.
    /// </summary>
    IList AuditInfo { get; }
    Result LoadByKey();
    Result Delete();
    Result BeginTransaction(string name);
    Result CommitTransaction(string name);
    Result RollBackTransaction(string name);
  }

  public interface IAuditDetail
  {
    string BusinessObjectImage { get; }
    Result Delete();
  }

  public class AuditInformation : Component, IAuditInformation
  {
    public int Audit_InformationKey { get; set; }
    public string BusinessObjectName { get; private set; }
    public IList AuditInfo { get; private set; }

    public Result LoadByKey()
    {
      DataTable info = Fill(new DataTable(), "SELECT BusinessObjectName FROM Audit_Information WHERE Audit_InformationKey = @p0", Audit_InformationKey);
      // An unknown key gives an error with code 1 and leaves the properties as an earlier load set
      // them.
      if (info.Rows.Count == 0)
        return new Result(1, ResultSeverity.error, "Audit entry " + Audit_InformationKey + " was not found");

      BusinessObjectName = info.Rows[0][0] as string;
      // A new list is made on each load, so loading twice does not duplicate the details.
      AuditInfo = new ArrayList();
      DataTable details = Fill(new DataTable(), "SELECT Audit_DetailKey, BusinessObjectImage FROM Audit_Detail WHERE Audit_InformationKey = @p0", Audit_InformationKey);
      foreach (DataRow row in details.Rows)
        AuditInfo.Add(new AuditDetail(this, (long)row[0], row[1] as string));
      return Result.Success;
    }

    public Result Delete()
    {
      return Execute("DELETE FROM Audit_Information WHERE Audit_InformationKey = @p0", Audit_InformationKey);
    }
  }

  public class AuditDetail : Component, IAuditDetail
  {
    private readonly long m_Key;
    public string BusinessObjectImage { get; private set; }

    public AuditDetail(AuditInformation owner, long key, string image) : base(owner)
    {
      m_Key = key;
      BusinessObjectImage = image;
    }

    public Result Delete()
    {
      return Execute("DELETE FROM Audit_Detail WHERE Audit_DetailKey = @p0", m_Key);
    }
  }
}
