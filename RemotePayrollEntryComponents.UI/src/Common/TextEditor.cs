/*
 * Shows a rich text box that fills the window. Its title, text and read-only state are exposed as
 * properties, and AddText appends either plain text or a header built by RichTextHelper.
 */
using RemoteEntryPayrollModule.Helpers;
using System.ComponentModel;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Common
{
    public partial class TextEditor : Form
    {
        public TextEditor()
        {
            InitializeComponent();
        }

        public string TextEditor_Title
        {
            get
            {
                return this.Text;
            }

            set
            {
                this.Text = value;
            }
        }

        public string TextEditor_Text
        {
            get
            {
                return this.textBox1.Text;
            }

            set
            {
                this.textBox1.Text = value;
            }
        }

        public bool TextEditor_ReadOnly
        {
            get
            {
                return this.textBox1.ReadOnly;
            }

            set
            {
                this.textBox1.ReadOnly = value;
            }
        }



        private RichTextBox GetTextBoxControl()
        {
            return this.textBox1;
        }
        /// <summary>
        /// Plain text goes through AppendText. A header is RTF from RichTextHelper, so it is joined
        /// onto the box's current Rtf and the whole document is reassigned, which keeps earlier
        /// formatting.
        /// </summary>
        public void AddText(string text, bool IsHeader = false)
        {
            string outtext = text;

            if (IsHeader)
            {
                outtext = RichTextHelper.CreateHeader(text);
            }
            else
            {
                this.GetTextBoxControl().AppendText(text);
                return;
            }

            this.GetTextBoxControl().Rtf = this.GetTextBoxControl().Rtf + outtext;
        }
    
    }
}
