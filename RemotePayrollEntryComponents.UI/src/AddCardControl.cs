namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// The first card of the new employees view: selecting it starts a new employee.
    /// </summary>
    public class AddCardControl : CardControl
    {
        public AddCardControl()
        {
            lblTitle.Text = "Add New Employee";
            lblClose.Visible = false;
            Name = "AddCardControl";
        }
    }
}
