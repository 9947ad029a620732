/*
 * Wraps text in a minimal RTF document followed by fixed bold sample words.
 */
namespace RemoteEntryPayrollModule.Helpers
{
    public static class RichTextHelper
    {
        public static string CreateHeader(string text)
        {
            return @"{\rtf1\ansi " + text + @" \b bold\b0 text.}";
        }
    }
}
