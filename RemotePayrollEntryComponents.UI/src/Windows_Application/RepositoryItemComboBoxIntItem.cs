/*
 * Pairs an integer value with display text for a combo box. ToString returns the text, so lists
 * that render items by ToString show the label.
 */
namespace RemotePayrollEntryComponents.UI.Windows_Application {
    public class RepositoryItemComboBoxIntItem {
        public int Value { get; set; }
        public string Display { get; set; }

        public RepositoryItemComboBoxIntItem(int value, string display) {
            Value = value;
            Display = display;
        }

        public override string ToString() {
            return Display;
        }
    }
}
