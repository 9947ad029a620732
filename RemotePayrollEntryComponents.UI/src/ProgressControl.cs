using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Overlay shown over a view while it loads or saves: a message above a running bar. Caller
    /// records who showed it, so only that caller hides it.
    /// </summary>
    public class ProgressControl : UserControl
    {
        private Label lblMessage;
        private ProgressBar prgBar;

        public ProgressControl() : this("Loading...")
        {
        }

        public ProgressControl(string message)
        {
            this.lblMessage = new Label();
            this.prgBar = new ProgressBar();
            this.lblMessage.Text = message;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Height = 60;
            this.prgBar.Style = ProgressBarStyle.Marquee;
            this.prgBar.Dock = DockStyle.Top;
            this.prgBar.Height = 16;
            this.Controls.Add(this.prgBar);
            this.Controls.Add(this.lblMessage);
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ProgressControl";
            // Hidden until shown (the views set Visible = true when they show it).
            this.Visible = false;
        }

        public string Caller { get; set; }
    }
}
