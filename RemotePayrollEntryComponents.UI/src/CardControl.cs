/*
 * Gives every card a header and a content panel. Clicks on the card, header, content or title
 * become UCControlSelected; double-clicks on the card, content or title become
 * UCControlDoubleClicked; a click on the X label goes through CloseClick to UCControlDeleted. Each
 * event is raised with the card itself as sender. Subclasses add their controls to pnlContent and
 * route their edits through DataChanged, which stays silent while _isLoading is set.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Base of the cards shown in the card views: a header with title and close label over a
    /// content panel. Clicks anywhere select the card; the UC events carry the card as sender.
    /// </summary>
    public class CardControl : UserControl
    {
        protected bool _isLoading;

        public event EventHandler UCControlSelected;
        public event EventHandler UCControlDoubleClicked;
        public event EventHandler UCControlDeleted;
        public event EventHandler UCDataChanged;

        protected PanelControl pnlHeader;
        protected PanelControl pnlContent;
        protected LabelControl lblTitle;
        protected LabelControl lblClose;

        public CardControl()
        {
            InitializeComponent();
        }

        public bool IsSelected { get; set; }

        /// <summary>
        /// The view model the card shows.
        /// </summary>
        public object Data { get; set; }

        public virtual void RefreshCard()
        {
        }

        public virtual void SetFocus()
        {
            Focus();
        }

        /// <summary>
        /// The default forwards straight to UCControlDeleted; subclasses can override it to change
        /// what closing does.
        /// </summary>
        protected virtual void CloseClick(object sender, EventArgs e)
        {
            ControlDeleted(sender, e);
        }

        protected void ControlSelected(object sender, EventArgs e)
        {
            // The sender passed on is this card, not the inner control that was clicked, so
            // listeners always receive the card.
            UCControlSelected?.Invoke(this, e);
        }

        protected void ControlDoubleClicked(object sender, EventArgs e)
        {
            UCControlDoubleClicked?.Invoke(this, e);
        }

        protected void ControlDeleted(object sender, EventArgs e)
        {
            UCControlDeleted?.Invoke(this, e);
        }

        /// <summary>
        /// Edits made while the card is loading its values are not reported.
        /// </summary>
        protected void DataChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                UCDataChanged?.Invoke(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new PanelControl();
            this.pnlContent = new PanelControl();
            this.lblTitle = new LabelControl();
            this.lblClose = new LabelControl();
            this.pnlHeader.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(17, 5);
            this.lblTitle.Size = new System.Drawing.Size(214, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblClose.Location = new System.Drawing.Point(235, 5);
            this.lblClose.Size = new System.Drawing.Size(20, 20);
            this.lblClose.Name = "lblClose";
            this.lblClose.Text = "X";
            this.lblClose.Cursor = Cursors.Hand;
            this.pnlHeader.Controls.Add(this.lblClose);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Location = new System.Drawing.Point(1, 1);
            this.pnlHeader.Size = new System.Drawing.Size(258, 31);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlContent.Location = new System.Drawing.Point(1, 33);
            this.pnlContent.Size = new System.Drawing.Size(258, 131);
            this.pnlContent.Name = "pnlContent";
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlHeader);
            this.Size = new System.Drawing.Size(260, 165);
            this.Name = "CardControl";
            this.Click += new EventHandler(this.ControlSelected);
            this.pnlHeader.Click += new EventHandler(this.ControlSelected);
            this.pnlContent.Click += new EventHandler(this.ControlSelected);
            this.lblTitle.Click += new EventHandler(this.ControlSelected);
            this.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.pnlContent.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblTitle.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblClose.Click += new EventHandler(this.CloseClick);
            this.pnlHeader.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
