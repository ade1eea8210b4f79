/*
 * Carries a call's severity and message; the numeric code given to the constructors is not kept.
 * Adding results picks by severity, so a chain such as a + b + c reports its worst outcome.
 */
using System;

namespace Welririx.Core
{
  public enum ResultSeverity { success, information, warning, error }

  /// <summary>
  /// Outcome of a call; adding two keeps the more severe one.
  /// </summary>
  public class Result
  {
    public readonly ResultSeverity Severity;
    public readonly string Message;

    public Result(int code, ResultSeverity severity, string message) : this(code, severity, message, null)
    {
    }

    public Result(int code, ResultSeverity severity, Exception e) : this(code, severity, "", e)
    {
    }

    public Result(int code, ResultSeverity severity, string message, Exception e)
    {
      Severity = severity;
      // With an empty message, Trim leaves just the exception's message.
      Message = e == null ? message : (message + " " + e.Message).Trim();
    }

    public static Result Success
    {
      get { return new Result(0, ResultSeverity.success, ""); }
    }

    public bool IsSuccess
    {
      get { return Severity == ResultSeverity.success; }
    }

    public static Result operator +(Result a, Result b)
    {
      // Equal severities keep the left operand, so two errors report the first one's message.
      return b.Severity > a.Severity ? b : a;
    }
  }
}
