using System;
using System.Data;
using System.Web.Configuration;
using Mono.Data.Sqlite;

namespace Welririx.Core.Worker
{
  /// <summary>
  /// Base of the business objects: owns one connection to the audit database, opened on first use.
  /// </summary>
  public class Component
  {
    private SqliteConnection m_Connection;
    public string User;

    public Component()
    {
    }

    /// <summary>
    /// Works on the owner's connection, and so in the owner's transaction.
    /// </summary>
    protected Component(Component owner)
    {
      m_Connection = owner.Connection;
    }

    private SqliteConnection Connection
    {
      get
      {
        if (m_Connection == null)
        {
          string cs = WebConfigurationManager.AppSettings["AuditConnectionString"];
          m_Connection = new SqliteConnection(Environment.ExpandEnvironmentVariables(cs));
          m_Connection.Open();
        }
        return m_Connection;
      }
    }

    /// <summary>
    /// The parameters @p0, @p1, ... take args in order.
    /// </summary>
    private SqliteCommand NewCommand(string sql, object[] args)
    {
      SqliteCommand cmd = new SqliteCommand(sql, Connection);
      for (int i = 0; i < args.Length; i++)
        cmd.Parameters.AddWithValue("@p" + i, args[i]);
      return cmd;
    }

    public DataTable Fill(DataTable table, string sql, params object[] args)
    {
      new SqliteDataAdapter(NewCommand(sql, args)).Fill(table);
      return table;
    }

    public Result Execute(string sql, params object[] args)
    {
      NewCommand(sql, args).ExecuteNonQuery();
      return Result.Success;
    }

    public Result BeginTransaction(string name)
    {
      return Execute("SAVEPOINT " + name);
    }

    public Result CommitTransaction(string name)
    {
      return Execute("RELEASE " + name);
    }

    public Result RollBackTransaction(string name)
    {
      return Execute("ROLLBACK TO " + name) + Execute("RELEASE " + name);
    }
  }
}
