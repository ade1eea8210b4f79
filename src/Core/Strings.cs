/*
 * Text constants shown to the user, grouped by area.
 */
namespace Welririx.Core
{
  public static class Strings
  {
    public static class AuditingTrail
    {
      public const string DeleteSelectedAuditLog = "Delete the selected audit entries with their details?";
    }
  }
}
