/*
 * Pairs display text with any value for a list control; ToString returns Text so the control shows
 * it.
 */
namespace RemotePayrollEntryComponents.UI
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;

        }

        public ComboboxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }
    }
}
