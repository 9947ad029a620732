namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Small card naming one timesheet template: a click loads it, the close label deletes it.
    /// </summary>
    public class TemplateCardControl : CardControl
    {
        public TemplateCardControl()
        {
            pnlContent.Visible = false;
            lblTitle.Width = 120;
            lblClose.Left = 140;
            pnlHeader.Width = 160;
            Size = new System.Drawing.Size(162, 33);
        }

        public string TemplateName
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public bool AllowClose
        {
            get { return lblClose.Visible; }
            set { lblClose.Visible = value; }
        }
    }
}
