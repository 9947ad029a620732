/*
 * Plain data holder for a company's name, numeric ID and database path, with counts of email
 * successes and failures.
 */
namespace ReportEngine.Common.ConvertedItems
{
    public class Company
    {
        public string Name { get; set; }
        public int ID { get; set; }
        public string DatabasePath { get; set; }

        public int EmailSuccessCount { get; set; }
        public int EmailFailCount { get; set; }
    }
}
