/*
 * Fills the report pack editor from a report and from a pack, saves the template, and checks every
 * pack before a save. The two Populate methods copy model values into the controls. The enable
 * helpers and the checkbox handlers keep dependent controls in step. Edits mark the report, then
 * its pack, then the template as dirty, and SetDirtyState turns that into the Save and Cancel
 * button states. SaveChanges runs ValidateReportPackTemplate first, which checks the four pack
 * types in a fixed order and stops at the first failure. For a report that fails, it selects that
 * report in its pack's list and shows it again through PopulatePackReportSettings.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Models;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controller;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;

#endregion

namespace DaltaRen.UI.Controls
{
	public partial class ConfigureReportingPackControl : BureauUserControl
	{
		#region Private methods

		/// <summary>
		/// Copies one report's values into the report editor. A null report is replaced by a new
		/// ReportPackReport, so the controls show that object's values. Most output options are
		/// written only when the option is in the combo's item list, because some lists do not
		/// contain every option.
		/// </summary>
		private void PopulatePackReportSettings(ReportPackReport report)
		{
			if (report == null)
				report = new ReportPackReport();

			txtReportName.Text = report.Name;
			// RTI reports show the fixed text "RTI Report" instead of their ReportType.
			txtReportType.Text = report.IsRTIReport ? "RTI Report" : report.ReportType;
			cboSortBy.Text = report.SortBy.GetDescription();
			cboDetailLevel.Text = report.DetailLevel.GetDescription();
			if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.Printer.GetDescription()))
				cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.Printer.GetDescription()).
					CheckState = report.OutputToPrinter ? CheckState.Checked : CheckState.Unchecked;

			cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.AdobePDF.GetDescription()).
				CheckState = report.OutputToPDF ? CheckState.Checked : CheckState.Unchecked;

			if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.MSExcel.GetDescription()))
				cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.MSExcel.GetDescription()).
						CheckState = report.OutputToExcel ? CheckState.Checked : CheckState.Unchecked;

			if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.ExcelDataOnly.GetDescription()))
				cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.ExcelDataOnly.GetDescription()).
						CheckState = report.OutputToExcelDataOnly ? CheckState.Checked : CheckState.Unchecked;

			//remove the Word option for payslips as they are output to PDF.
			if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.MSWord.GetDescription()))
			{
				// For a payslip the Word item is removed from the combo. Nothing in this method
				// adds it back, so later calls skip the Word block until the item list is rebuilt.
				if (report.ReportType == "Payslip")
				{ 
					if (!report.OutputToPDF && report.OutputToWord)
					{
						// If Word output was the only item selected then tick PDF output instead
						cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.AdobePDF.GetDescription()).
						CheckState = CheckState.Checked;
						// The report object itself is changed here, not just the display, so the
						// model keeps matching the ticked items. For example, Word only becomes
						// PDF only.
						report.OutputToWord = false;
						report.OutputToPDF = true;					
					}
					// The item is found by its description text and removed by position.
					cboOutputFormat.Properties.Items.RemoveAt(cboOutputFormat.Properties.Items.IndexOf(ReportOutputOption.MSWord.GetDescription()));
				}
				else
					cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.MSWord.GetDescription()).
						CheckState = report.OutputToWord ? CheckState.Checked : CheckState.Unchecked;
			}
				
			if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseOpenSpace.GetDescription()))
				cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseOpenSpace.GetDescription()).
						CheckState = report.UseOpenSpace ? CheckState.Checked : CheckState.Unchecked;

			if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseOpenPayslips.GetDescription()))
			{
				cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseOpenPayslips.GetDescription()).
					CheckState = report.UseOpenPayslips ? CheckState.Checked : CheckState.Unchecked;

				// Open Payslips and MEPW are shown as exclusive. A report using Open Payslips
				// greys out the MEPW item. The MEPW block below then sets that item's check state
				// again from the report, so only the disabling is kept from here. This method
				// never sets Enabled back to true on either item.
				if (report.UseOpenPayslips)
				{
					cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseMEPW.GetDescription()).Enabled = false;
					cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseMEPW.GetDescription()).CheckState = CheckState.Unchecked;
				}

			}

			if (cboOutputFormat.Properties.Items.Contains(ReportOutputOption.UseMEPW.GetDescription()))
			{
				cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseMEPW.GetDescription()).
						CheckState = report.UseMyePayWindow ? CheckState.Checked : CheckState.Unchecked;

				// Same rule in the other direction. For example, UseMyePayWindow true and
				// UseOpenPayslips false leaves MEPW ticked and Open Payslips greyed out and
				// unticked.
				if (report.UseMyePayWindow)
				{
					cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseOpenPayslips.GetDescription()).Enabled = false;
					cboOutputFormat.Properties.Items.FirstOrDefault(x => x.Value.ToString() == ReportOutputOption.UseOpenPayslips.GetDescription()).CheckState = CheckState.Unchecked;
				}

			}

			cboPrinter.Text = report.PrinterName;
			spnCopies.Value = report.NumberOfCopies;
			txtBACSOutput.Text = report.BACSOutputFolder;
			txtReportPassword.Text = report.ReportPassword;
			// Masking follows the show-password checkbox as it is now, not a stored value.
			txtReportPassword.Properties.PasswordChar = GetPasswordChar(chkShowReportPassword.CheckState);
		}

		/// <summary>
		/// Copies pack-level distribution, zip, folder and email values into the pack editor.
		/// </summary>
		private void PopulatePackSettings(ReportPackExtended reportPackExtended)
		{
			// This flag is true only while the three distribution items are written below.
			m_blnPopulatingDistributionControl = true;

			#region Distribution settings
			cboMultiDistribType.Properties.Items[1].CheckState = reportPackExtended.DistributionEmail ? CheckState.Checked : CheckState.Unchecked; //Item 1 is Email
			cboMultiDistribType.Properties.Items[0].CheckState = reportPackExtended.DistributionPrint ? CheckState.Checked : CheckState.Unchecked; //Item 0 is Print
			cboMultiDistribType.Properties.Items[2].CheckState = reportPackExtended.DistributionSave ? CheckState.Checked : CheckState.Unchecked;  //Item 2 is Save
			
			m_blnPopulatingDistributionControl = false;

			chkZipPack.CheckState = reportPackExtended.Zipped ? CheckState.Checked : CheckState.Unchecked;
			txtOutputFolder.Text = reportPackExtended.OutputFolder;
			chkDefaultSubfolders.CheckState = reportPackExtended.DefaultSubFolders ? CheckState.Checked : CheckState.Unchecked;
			// Runs after the output folder text is set, because the default-subfolders rule reads
			// txtOutputFolder.Text.
			EnableDisableReportPackSettingsDependingOnDistribType(reportPackExtended);


			// These overwrite the zip-password states just set by the enable helper. Here they
			// follow Zipped alone, even when neither Save nor Email distribution is on.
			txtZipPassword.Enabled = reportPackExtended.Zipped;
			chkShowZipPassword.Enabled = reportPackExtended.Zipped;
			txtZipPassword.Text = reportPackExtended.ZipPassword;
			txtZipPassword.Properties.PasswordChar = GetPasswordChar(chkShowZipPassword.CheckState);
			// In template mode the address box is always blank, matching validation, which skips
			// address checks in template mode.
			txtEmailAddress.Text = (_controller.TemplateMode ? "" : reportPackExtended.EmailAddress);
			txtEmailSubject.Text = reportPackExtended.EmailSubject;
			txtEmailReplyTo.Text = reportPackExtended.EmailReplyToAddress;
			memEmailBody.Text = reportPackExtended.EmailBody;
			memSignature.Text = reportPackExtended.EmailSignature;
			// The handler is detached while Checked is set in code, so loading a pack does not run
			// chkUseClientEmailAddress_CheckedChanged.
			chkUseClientEmailAddress.CheckedChanged -= chkUseClientEmailAddress_CheckedChanged;
			chkUseClientEmailAddress.Checked = reportPackExtended.UseClientEmailAddress;
			chkUseClientEmailAddress.CheckedChanged += chkUseClientEmailAddress_CheckedChanged;

			// The box is only disabled here, never re-enabled.
			if (reportPackExtended.UseClientEmailAddress)
				txtEmailAddress.Enabled = false;
			#endregion
		}

		/// <summary>
		/// Enable Disable collection of pack settings depending on whether the save or email
		/// distribution option has been ticked
		/// </summary>
		/// <param name="reportPackExtended"></param>
		private void EnableDisableReportPackSettingsDependingOnDistribType(ReportPackExtended reportPackExtended)
		{
			// Folder and zip controls apply only to Save or Email distribution. For example, Save
			// off, Email on and Zipped on enables the folder, browse, zip and zip password
			// controls, while default subfolders stays off because it needs Save.
			bool blnEnabled = reportPackExtended.DistributionSave || reportPackExtended.DistributionEmail;
			txtOutputFolder.Enabled = blnEnabled;
			cmdOutputFolderBrowse.Enabled = blnEnabled;
			txtZipPassword.Enabled = blnEnabled && reportPackExtended.Zipped;
			chkShowZipPassword.Enabled = blnEnabled && reportPackExtended.Zipped;
			chkZipPack.Enabled = blnEnabled;
			chkDefaultSubfolders.Enabled = EnableDefaultSubfoldersOption(reportPackExtended);
		}

		/// <summary>
		/// Can use default subfolders checkbox
		/// </summary>
		/// <param name="reportPackExtended"></param>
		/// <returns></returns>
		private bool EnableDefaultSubfoldersOption(ReportPackExtended reportPackExtended)
		{
			// True only for Save distribution with a folder that is neither empty nor the default
			// export path. For example, Save on with the default path gives false.
			return reportPackExtended.DistributionSave && txtOutputFolder.Text != ConfigureReportingPackController.DefaultPackExportPath &&
				!string.IsNullOrEmpty(txtOutputFolder.Text);
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Validation runs unless _skipValidation is set. The wait cursor is restored on both the
		/// success and the failure return. After a successful save, SetDirtyState reads the
		/// template's dirty flag again so the buttons reflect the state after saving.
		/// </summary>
		public override bool SaveChanges()
		{
			if (_skipValidation || ValidateReportPackTemplate())
			{ 
				var cursor = Cursor;
				Cursor = Cursors.WaitCursor;
				if (_controller.SaveReportPackTemplate())
				{
					SetDirtyState();
					Cursor = cursor;
					return true;
				}

				Cursor = cursor;
				return false;
			}

			return false;
		}


		#endregion Public Methods


		#region Private Methods
		/// <summary>
		/// Set the dirty state for the current report, the report pack (if the report's dirty
		/// flag has not been set) and the report pack template (if the report's dirty
		/// flag has not been set)
		/// </summary>
		/// <param name="state"></param>
		private void SetReportDirtyState(bool state)
		{
			// The flag is only written while it is still false, so a dirty report stays dirty and
			// the pack and template are only updated the first time. For example, starting with
			// all three clean, a call with true sets report, pack and template dirty and runs
			// SetDirtyState three times, once per level. Calling with false changes no flag.
			if (!_controller.ViewOnly)
			{
				if (!_controller.CurrentReport.IsDirty)
				{
					_controller.CurrentReport.IsDirty = state;
					SetReportPackDirtyState(state);
				}

				SetDirtyState();
			}
		}

		/// <summary>
		/// Set the dirty state for the current report pack (if the pack's dirty
		/// flag has not been set) and the report pack template (if the pack's dirty
		/// flag has not been set)
		/// </summary>
		/// <param name="state"></param>
		private void SetReportPackDirtyState(bool state)
		{
			// Same first-time-only rule one level up. It marks the template through
			// SetReportPackTemplateDirtyState.
			if (!_controller.ViewOnly)
			{
				if (!_controller.CurrentReportPack.IsDirty)
				{
					_controller.CurrentReportPack.IsDirty = state;
					SetReportPackTemplateDirtyState(state);
				}

				SetDirtyState();
			}
		}

		/// <summary>
		/// Set the dirty state for the current report pack template
		/// </summary>
		/// <param name="state"></param>
		private void SetReportPackTemplateDirtyState(bool state)
		{
			// The top of the chain. A dirty template is left dirty, and the buttons are refreshed
			// in any case.
			if (!_controller.ViewOnly)
			{
				if (!_controller.ReportPackTemplate.IsDirty)
				{
					_controller.ReportPackTemplate.IsDirty = state;
				}

				SetDirtyState();
			}
		}

		/// <summary>
		/// Hands deletion straight to the controller. The control does no checks of its own.
		/// </summary>
		private void DeleteReportPackTemplate(ReportPackTemplateExtended item)
		{
			_controller.DeleteReportPackTemplateExtended(item);
		}
		#endregion

		private void accReportPackSettings_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Asks the list box's view info whether its items need a vertical scroll bar.
		/// </summary>
		private bool IsListBoxScrollBarVisible(ListBoxControl listBox)
		{
			var viewInfo = listBox.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo;
			return viewInfo.IsNeededVScroll;
		}
		private char GetPasswordChar(CheckState chkState)
		{
			// A PasswordChar of '\0' shows the text unmasked, and '*' hides it.
			return chkState == CheckState.Checked ? '\0' : '*';
		}
		private void chkShowZipPassword_CheckedChanged(object sender, EventArgs e)
		{
			txtZipPassword.Properties.PasswordChar = GetPasswordChar(chkShowZipPassword.CheckState);
		}

		/// <summary>
		/// Any change to zip packing clears the zip password and resets show-password to unticked,
		/// so a password is never kept across the change.
		/// </summary>
		private void chkZipPack_CheckedChanged(object sender, EventArgs e)
		{
			txtZipPassword.Enabled = chkZipPack.CheckState == CheckState.Checked;
			txtZipPassword.Text = "";
			chkShowZipPassword.Enabled = chkZipPack.CheckState == CheckState.Checked;
			chkShowZipPassword.CheckState = CheckState.Unchecked;
		}

		private void chkShowReportPassword_CheckedChanged(object sender, EventArgs e)
		{
			txtReportPassword.Properties.PasswordChar = GetPasswordChar(chkShowReportPassword.CheckState);
		}

		private void txtReportPassword_EditValueChanged(object sender, EventArgs e)
		{
			// Edits are ignored while the control or template is loading, and when the text equals
			// the stored password. This stops repopulating from marking the report dirty.
			if (!_controller.UserControlLoading && 
				!_controller.ReportPackTemplateLoading && 
				_controller.CurrentReport != null && 
				_controller.CurrentReport.ReportPassword != txtReportPassword.Text)
			{
				_controller.CurrentReport.ReportPassword = txtReportPassword.Text;
				SetReportDirtyState(true);
			}
		}

		/// <summary>
		/// Set the save buttons state based on whether there are un-saved changes
		/// </summary>
		private void SetDirtyState()
		{
			// Runs only when the view is editable, not loading and at least one template exists.
			// Save follows the template's dirty flag, and Cancel is always off in template mode.
			if (!_controller.ViewOnly && !_controller.UserControlLoading && !_controller.ReportPackTemplateLoading)
			{
				if (_controller.ReportPackTemplates.Count > 0)
				{
					_isDirty = _controller.ReportPackTemplate.IsDirty;

					cmdSave.Enabled = _isDirty;
					cmdCancel.Enabled = !_controller.TemplateMode;
				}
			}
		}


		/// <returns>True if all the report pack templates are valid. False if one isn't ( and
		/// calling code should then stop)</returns>
		public bool ValidateReportPackTemplate()
		{
			// Packs are checked in the order Standard, RTI, Statutory Payments, View Only, each
			// with its reports. The first pack that fails returns false at once, so only one error
			// is shown.
			try
			{
				bool blnValidated = ValidateReportPack(ReportPackType.StandardReport, true);

				if (blnValidated)
				{
					blnValidated = ValidateReportPack(ReportPackType.RTIReport, true);
				}
				else
					return blnValidated;

				if (blnValidated)
				{
					blnValidated = ValidateReportPack(ReportPackType.StatutoryPaymentsPack, true);
				}
				else
					return blnValidated;

				if (blnValidated)
				{
					blnValidated = ValidateReportPack(ReportPackType.ViewOnlyPack, true);
				}
				else
					return blnValidated;

				return blnValidated;
			}
			catch (Exception)
			{
				throw;
			}
		}


		/// <returns>True if the report pack and mandatory reports pass validation. False if they fail (and
		/// calling code should then stop)</returns>
		public bool ValidateReportPack(ReportPackType pack, bool validateReports = false)
		{
			try
			{
				// Stays true when the template has no group of this pack type or the group is not
				// dirty, so such packs pass without checks.
				var blnValidated = true;

				// The pack being validated is chosen by the pack argument, and its own dirty flag
				// decides whether it is checked. If the template has no group of this pack type
				// this gives null, and the pack is skipped.
				var reportPackExtended = _controller.ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == pack);

				if (reportPackExtended != null && reportPackExtended.IsDirty)
				{

					if (validateReports)
					{
						// i is the 1-based position of the report in Reports, so i - 1 is used as
						// the list index. This relies on the list showing reports in the same
						// order. For example, a failure in the third report selects index 2.
						var i = 0;
						foreach (ReportPackReport report in reportPackExtended.Reports)
						{
							i++;
							blnValidated = ValidateReport(report);

							if (!blnValidated)
							{
								// Raised only while the failing report is selected in code, and
								// cleared before returning.
								_skipIndexChangeCheck = true;
								switch (pack)
								{
									case ReportPackType.StandardReport:

										// The pack's accordion element is expanded, and
										// ActiveReportPack switched, only when another pack is
										// active.
										if (pack != _controller.ActiveReportPack)
										{
											aceReportPack1.Expanded = true;
											_controller.ActiveReportPack = ReportPackType.StandardReport;
										}
										lstReportPack1SelectedReports.SelectedIndex = i - 1;
										break;

									case ReportPackType.RTIReport:

										if (pack != _controller.ActiveReportPack)
										{
											aceReportPack2.Expanded = true;
											_controller.ActiveReportPack = ReportPackType.RTIReport;
										}
										lstReportPack2SelectedReports.SelectedIndex = i - 1;
										break;

									case ReportPackType.StatutoryPaymentsPack:

										if (pack != _controller.ActiveReportPack)
										{
											aceReportPack3.Expanded = true;
											_controller.ActiveReportPack = ReportPackType.StatutoryPaymentsPack;
										}
										lstReportPack3SelectedReports.SelectedIndex = i - 1;
										break;

									case ReportPackType.ViewOnlyPack:

										if (pack != _controller.ActiveReportPack)
										{
											aceReportPack4.Expanded = true;
											_controller.ActiveReportPack = ReportPackType.ViewOnlyPack;
										}
										lstReportPack4SelectedReports.SelectedIndex = i - 1;
										break;
								}

								// The failing report becomes current and is shown again. For a
								// payslip this repopulation can change its output flags, as
								// PopulatePackReportSettings does.
								_controller.CurrentReport = report;
								PopulatePackReportSettings(report);
								_skipIndexChangeCheck = false;
								return blnValidated;
							}
						}
					}

					// The reply-to address is checked when it is filled in, or when it is blank
					// and email distribution is on. Spaces and semicolons are rejected, so only a
					// single address passes.
					if (!string.IsNullOrWhiteSpace(reportPackExtended.EmailReplyToAddress) || (string.IsNullOrWhiteSpace(reportPackExtended.EmailReplyToAddress) && reportPackExtended.DistributionEmail))
					{
						if (reportPackExtended.IsDirty)
						{
							if (!Utils.IsValidEmail(reportPackExtended.EmailReplyToAddress) || reportPackExtended.EmailReplyToAddress.IndexOf(" ") > -1 || reportPackExtended.EmailReplyToAddress.IndexOf(";") > -1)
							{
								MessageBox.Show("Email address is in the wrong format. Should be in the format text@text.text", "Incorrect format email address", MessageBoxButtons.OK, MessageBoxIcon.Error);
								blnValidated = false;
								aceEmailSettings.Expanded = true;
								txtEmailReplyTo.Focus();
								return blnValidated;
							}
						}
					}


					// Same trigger for the main address. In template mode no check is made.
					if (!string.IsNullOrWhiteSpace(reportPackExtended.EmailAddress) || (string.IsNullOrWhiteSpace(reportPackExtended.EmailAddress) && reportPackExtended.DistributionEmail))
					{
						if (reportPackExtended.IsDirty)
						{
							if (_controller.TemplateMode)
							{
								// all ok
							}
							else
							{ 
								// Outside template mode a blank address gets its own message
								// before the format check. Unlike reply-to, spaces and semicolons
								// are not rejected here.
								if (string.IsNullOrWhiteSpace(reportPackExtended.EmailAddress))
								{
									MessageBox.Show("No Email address entered", "No Email address entered", MessageBoxButtons.OK, MessageBoxIcon.Error);
									blnValidated = false;
									aceEmailSettings.Expanded = true;
									txtEmailAddress.Focus();
									return blnValidated;
								}
								if (!Utils.IsValidEmail(reportPackExtended.EmailAddress))
								{
									MessageBox.Show("Email address is in the wrong format. Should be in the format text@text.text", "Incorrect format email address", MessageBoxButtons.OK, MessageBoxIcon.Error);
									blnValidated = false;
									aceEmailSettings.Expanded = true;
									txtEmailAddress.Focus();
									return blnValidated;
								}
							}
						}
					}

				}

				return blnValidated;
			}
			catch (Exception)
			{
				throw;
			}
		}


	}
}
