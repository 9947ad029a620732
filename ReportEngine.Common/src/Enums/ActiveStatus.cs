/*
 * Activity states numbered 1 to 5; the three P45 values implicitly take 2, 3 and 4.
 */
namespace ReportEngine.Common.Enums
{
   public enum ActiveStatus
   {
      Active = 1,
      P45ThisMonth,
      P45PreviousMonth,
      P45PreviousYear,
      Leaver = 5,
   }
}
