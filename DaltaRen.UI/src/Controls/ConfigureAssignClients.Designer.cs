namespace DaltaRen.UI.Controls
{
    partial class ConfigureAssignClients
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            // 
            // ConfigureAssignClients
            // 
            this.Name = "ConfigureAssignClients";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
