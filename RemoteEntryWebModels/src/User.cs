namespace RemoteEntryWebModels
{
    using System.Collections.Generic;

    using System.ComponentModel.DataAnnotations; //used for validation
    using System.Runtime.InteropServices;
    using System.Web.Mvc;
    /// <summary>
    /// User object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [GuidAttribute("9D8190EC-FEE6-4CBF-B8C1-37B6A89926B1")]
    public class User
    {
        /// <summary>
        /// Gets or sets the sid.
        /// </summary>
        /// <value>The sid.</value>
        [HiddenInput(DisplayValue = false)]
        public string SID { get; set; }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        [Required(ErrorMessage = "Email is required")]
        [Display(Name = "Email Address")]
        [EmailAddress]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the BRAROZO reference no.
        /// </summary>
        /// <value>The BRAROZO reference no.</value>
        [Required(ErrorMessage = "Reference number is required")]
        [Display(Name = "Reference Number")]
        public string BRAROZOReferenceNo { get; set; }

        /// <summary>
        /// Neither Payroll nor PayrollAccess carries a validation attribute, so model validation
        /// does not require them.
        /// </summary>
        public Payroll Payroll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [account enabled].
        /// </summary>
        /// <value><c>true</c> if [account enabled]; otherwise, <c>false</c>.</value>
        [Display(Name = "Account Enabled")]
        public bool AccountEnabled { get; set; }

        /// <summary>
        /// Gets or sets the selected roles.
        /// </summary>
        /// <value>The selected roles.</value>
        [Required(ErrorMessage = "At least 1 role is required.")]
        [Display(Name = "Role(s)")]
        public List<string> SelectedRoles { get; set; }

        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        /// <value>The roles.</value>
        public virtual List<string> Roles { get; set; }

        /// <summary>
        /// Holds the user's access to a payroll and is not checked by model validation.
        /// </summary>
        public PayrollAccess PayrollAccess { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }
    }
}
