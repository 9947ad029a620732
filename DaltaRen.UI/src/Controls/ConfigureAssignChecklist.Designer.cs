namespace DaltaRen.UI.Controls
{
    partial class ConfigureAssignChecklist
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
            // ConfigureAssignChecklist
            // 
            this.Name = "ConfigureAssignChecklist";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
