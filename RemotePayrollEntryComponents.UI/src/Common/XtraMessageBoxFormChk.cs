using System;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Common
{
    /*
     * Generic OK message used for all status and display messages.
     */
    public partial class XtraMessageBoxFormChk : UserControl
    {
        /// <summary>
        /// Carries the checkbox state when OK is clicked.
        /// </summary>
        public delegate void MessageComplete(bool checkboxValue);

        /*
        * Called with the callback method if one is specivied by the caller
        */
        public event MessageComplete MessageCompleteEvent;

        /*
        * Calling COnstructor
        */

        public XtraMessageBoxFormChk(string messageText, string checkboxText)
        {
            InitializeComponent();
            this.lblMessage.Text = messageText;
            this.chkCheckBox.Text = checkboxText;
        }

        /*
        * Readonly access to the checkbox value
        */
        public bool CheckBoxValue
        {
            get
            {
                return this.chkCheckBox.Checked;
            }
        }

        /*
        * Called when the user selects the OK button. RaiseEvent to caller if a call back method provided.
        */
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no subscriber OK does nothing; the caller must handle closing.
            if (MessageCompleteEvent != null)
                MessageCompleteEvent(this.chkCheckBox.Checked);
        }

        /*
        * Centre this message box within the parent window
        */
        internal void FillParent()
        {
            // Needs a parent; a control larger than its parent gets negative offsets.
            this.Left = (this.Parent.Width - this.Width) / 2;
            this.Top = (this.Parent.Height - this.Height) / 2;
        }
    }
}
