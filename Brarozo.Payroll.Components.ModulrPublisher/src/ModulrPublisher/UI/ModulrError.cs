/*
 * Holds one Modulr error as a COM-visible record that is exposed through IModulrError. Its
 * properties store the error's id, source, text, week, month, display flag and reference code. A
 * private helper reduces a raw validation message to a shorter phrase.
 */
using Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces;
using System;
using System.Runtime.InteropServices;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// ClassInterfaceType.None gives COM clients only the members declared on IModulrError.
    /// </summary>
    [ComVisible(true)]
    [Guid("954C81C3-A7AD-4105-8C51-2FE6EE4C8283")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModulrError : IModulrError
    {
        public ModulrError()
        {

        }

        public string Provider => "Modulr";

        public int Id
        {
            get;set;
        }

        public string SourceType
        {
            get;
            set;
        }

        public int SourceId
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public int Week
        {
            get;
            set;
        }

        public int Month
        {
            get;
            set;
        }

        public bool Displayed
        {
            get;
            set;
        }

        public string ReferenceCode
        {
            get;
            set;
        }

        private string FormattedMessage(string message)
        {
            // Keeps only the text between the first and second colon, strips "field " and "The ",
            // then turns "required" into "missing". For example, "Error: The Name field is
            // required" becomes "Name is missing".
            return (message.Contains(":") ? message.Split(':')[1] : message).Replace("field ", string.Empty).Replace("The ", string.Empty).Replace("required", "missing").Trim();
        }
    }
}
