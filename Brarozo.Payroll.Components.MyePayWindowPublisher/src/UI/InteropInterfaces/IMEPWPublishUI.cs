/*
 * COM contract for a host that queues employer data and reports and then shows the publish dialog.
 * The Add methods, LoadAlternateConfiguration and the configuration properties share their
 * signatures with the MEPWPublisher members of the same names.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces
{
	/// <summary>
	/// COM contract of MEPWPublishUI.
	/// </summary>
	[ComVisible(true)]
	[Guid("770394C4-CF34-40B9-93F5-EA1ED8672FC6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMEPWPublishUI
	{
		string Username { get; set; }
		string Password { get; set; }
		string[] Errors { get; }
		bool HasError { get; }
		bool NonInteractive { get; set; }
		string LoadedConfigFile { get; }
		string DefaultConfigFilename { get; }
		Employer Employer { get; }

		DialogResult ShowPublishDialog(object vb6Caller = null, bool nonModal = false);

		/// <summary>
		/// In MEPWPublisher, id "test" on "X.dll" looks for "X.dll.test.config" and returns false
		/// when it is absent.
		/// </summary>
		bool LoadAlternateConfiguration(string alternateConfigurationId);

		Employee AddEmployee(int employeeNo, string employeeCode, string userUID);
		AnalysisGroup AddDepartment(int departmentId, string departmentName);
		P45 AddP45(int employeeNo, string employeeCode, string userUID);
		P60 AddP60(int employeeNo, string employeeCode, string userUID);
		Payslip AddPayslip(int employeeNo, string employeeCode, string userUID);
		PensionLetter AddPensionLetter(int employeeNo, string employeeCode, string userUID);
		Document AddDocument(string filePath, string docNotes, string docType, string docSubmittedBy, string userUID);
		/// <summary>
		/// MEPWPublisher's method of this signature returns an error text when the folder is
		/// missing and an empty string otherwise.
		/// </summary>
		string AddDocumentsFolder(string folderPath);
	}
}
