/*
 * Fetches one pay period's payroll from an HR integration service and reshapes it in place for the
 * receiver. The constructor captures credentials, company, pay frequency and period dates, and
 * marks the request as final only for a SaveFeed request. Execute posts a JSON body and records
 * the HTTP status and reason on Receiver.HRServiceReturnedData. On an OK response it parses the
 * payroll, normalises employee records, attaches the caller's timesheet fields to the first
 * period, and then re-maps each employee's adjustments, sickness, holidays and hours against those
 * fields. The maps read the configuration that AddTimesheetFields has just set, which replaces any
 * configuration parsed from the response.
 */
using Newtonsoft.Json;
using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// Only the first period of the returned payroll is reshaped; any later periods are stored on
    /// the receiver exactly as parsed.
    /// </summary>
    internal class GetPayrollToHRIntegrationCommand : Command
    {
        const string CommandDescription = "Receiving payroll information";
        /// <summary>
        /// Threshold for hidden adjustments in ProccessAdjustements: a Hidden adjustment whose
        /// ProductID is strictly greater than this is moved to hours, so ProductID 100000001 is
        /// moved and 100000000 stays an adjustment.
        /// </summary>
        readonly int _HRHoursOffset = 100000000;

        readonly int _HRSpecialsOffset = 2000000000;

        private HRIntegrationSettings _hrIntegrationSettings;
        private string _hrUsername;
        private string _hrPassword;
        private string _hrCompanyID;
        /// <summary>
        /// Sent as the request's Final flag; derived from the request type in the constructor
        /// rather than passed in.
        /// </summary>
        private bool _isFinal;
        private DateTime _periodStartDate;
        private DateTime _periodEndDate;
        
        private HRRequestType _hrRequestType;
        private string _payFrequency;
        private List<TimesheetField> _timesheetFields;

        public GetPayrollToHRIntegrationCommand(Receiver receiver, HRIntegrationSettings hrIntegrationSettings, string hrUsername, string hrPassword, 
            string hrCompanyID, string payFrequency, DateTime periodStartDate, DateTime periodEndDate, HRRequestType hrRequestType, List<TimesheetField> timesheetFields)
            : base(receiver, CommandDescription)
        {
            _hrIntegrationSettings = hrIntegrationSettings;
            _hrUsername = hrUsername;
            _hrPassword = hrPassword;
            _hrCompanyID = hrCompanyID;
            _periodStartDate = periodStartDate;
            _periodEndDate = periodEndDate;
            // The caller's pay frequency is stored already converted to the HR service's form, so
            // the request body uses the converted value.
            _payFrequency = Utils.ConvertPayFrequencyToHRIntegrationPayFrequency(payFrequency);
            _hrRequestType = hrRequestType;
            // True only for HRRequestType.SaveFeed; every other request type asks for a non-final
            // feed.
            _isFinal = _hrRequestType == HRRequestType.SaveFeed;
            _timesheetFields = timesheetFields;
        }

        public async override Task<bool> Execute(IProgressManager progressManager, Logger logger = null)
        {
            try
            {
                // A fresh result object is set before anything can fail, so every outcome,
                // including an early exception, replaces data from an earlier run.
                Receiver.HRServiceReturnedData = new HRReturned();
                Uri url = new Uri(_hrIntegrationSettings.RequestUri);
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = Utils.CreateAuthHeader(_hrUsername, _hrPassword);
                // Sets the process-wide protocol list before the request, so TLS 1.0, 1.1 and 1.2
                // can be negotiated.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // All values go as strings: dates as yyyy-MM-dd and Final as the bool's ToString,
                // so the service receives "True" or "False".
                var jsonData = JsonConvert.SerializeObject(new Dictionary<string, string>
                {
                    { "CompanyID", _hrCompanyID },
                    { "Frequency", _payFrequency },
                    { "DateFrom",  _periodStartDate.ToString("yyyy-MM-dd") },
                    { "DateTo", _periodEndDate.ToString("yyyy-MM-dd") },
                    { "Final", _isFinal.ToString() }

                });
                var contentData = new StringContent(jsonData, System.Text.Encoding.UTF8, "application/json");
                string message = await contentData.ReadAsStringAsync();
                var response = httpClient.PostAsync(url, contentData).Result;
                var result = await response.Content.ReadAsStringAsync();

                // Convert.ToInt16 on the enum stores the numeric status, for example 404 for
                // NotFound, and the reason phrase is kept alongside it.
                Receiver.HRServiceReturnedData.APIResponseState = Convert.ToInt16(response.StatusCode);
                Receiver.HRServiceReturnedData.APIResponseStateDescription = response.ReasonPhrase;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The message is cleared only on OK; for any other status it is set below from
                    // the parsed error list.
                    Receiver.HRServiceReturnedData.APIResponseErrorMessage = "";
                }
                try
                {
                    // The body is first read as an error list; on a successful response that parse
                    // is only attempted, and a failure here is handled by the inner catch.
                    HRErrorList errorResult = JsonConvert.DeserializeObject<HRErrorList>(result);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        // Only the first error text is kept, and an empty list yields null. If the
                        // body parses to null or has no Error list, the exception is caught below
                        // and the no-connection message is used instead.
                        Receiver.HRServiceReturnedData.APIResponseErrorMessage = errorResult.Error.FirstOrDefault();
                        return false;
                    }
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        // The same body is parsed a second time as the payroll. The object stored
                        // on the receiver is the one the following steps modify, so their changes
                        // are visible through the receiver.
                        HRPayroll payRoll = JsonConvert.DeserializeObject<HRPayroll>(result);
                        Receiver.HRServiceReturnedData.HRPayroll = payRoll;
                        UpdateEmployeeRecords(ref payRoll);
                        // Must come before RePopulateTimesheets, because that method maps only
                        // against the first period's TimesheetConfig, which this call sets.
                        AddTimesheetFields();
                        RePopulateTimesheets(ref payRoll);
                    }
                }
                catch (Exception ex)
                {
                    // A body that cannot be parsed is reported with the default no-connection
                    // message, on an OK response too, and returns false.
                    Receiver.HRServiceReturnedData.APIResponseErrorMessage = Utils.DefaultHRIntegrationNoConnectionMessage;
                    return false;
                }


                return true;
            }
            catch(Exception ex)
            {
                // Failures outside the parse, such as an invalid RequestUri or a failed request,
                // return false. If they occur before the status is recorded, the fresh result
                // keeps its default status and message fields.
                return false;
            }
        }

        /// <summary>
        /// Replaces any configuration on the first period with one built from the constructor's
        /// fields. With null fields, the period still gets an empty list, and RePopulateTimesheets
        /// then skips all mapping.
        /// </summary>
        private void AddTimesheetFields()
        {
            if (Receiver.HRServiceReturnedData != null && Receiver.HRServiceReturnedData.HRPayroll != null && Receiver.HRServiceReturnedData.HRPayroll.Periods != null && Receiver.HRServiceReturnedData.HRPayroll.Periods.Count > 0)
            {
                Receiver.HRServiceReturnedData.HRPayroll.Periods[0].TimesheetConfig = new HRTimesheetConfiguration();
                Receiver.HRServiceReturnedData.HRPayroll.Periods[0].TimesheetConfig.TimesheetFields = new List<HRTimesheetField>();
                if (_timesheetFields != null)
                {
                    foreach (TimesheetField ts in _timesheetFields)
                    {
                        Receiver.HRServiceReturnedData.HRPayroll.Periods[0].TimesheetConfig.TimesheetFields.Add(Utils.ConvertTimesheetFieldToHRTimesheetFieldl(ts));
                    }
                }   
            }
        }

        /// <summary>
        /// Changes only employees of the first period, in place. Each employee gets UpdateEID with
        /// its own EID. A BACS payee with a blank account number or sort code is switched to
        /// Manual; for example, AccountNo "12345678" with SortCode "  " becomes Manual.
        /// </summary>
        public void UpdateEmployeeRecords(ref HRPayroll hrPayroll)
        {
            if( hrPayroll != null && hrPayroll.Periods != null && hrPayroll.Periods.Count > 0)
            {
                HRPayrollPeriod hrPeriod = hrPayroll.Periods.First();
                if(hrPeriod.Employees != null && hrPeriod.Employees.Count > 0)
                {
                    foreach(HREmployee emp in hrPeriod.Employees)
                    {
                        long eid = emp.EID;
                        emp.UpdateEID(eid);

                        if(emp.BankDetails != null)
                        {
                            if(emp.BankDetails.PaymentMethod == PaymentMethod.BACSPayments)
                            {
                                if(string.IsNullOrWhiteSpace(emp.BankDetails.AccountNo) || string.IsNullOrWhiteSpace(emp.BankDetails.SortCode))
                                {
                                    emp.BankDetails.PaymentMethod = PaymentMethod.Manual;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjustments are handled first because they can add salary and hour entries. Hours are
        /// handled last, so hours moved out of adjustments also pick up a display number and factor
        /// from the timesheet fields.
        /// </summary>
        public void RePopulateTimesheets(ref HRPayroll hrPayroll)
        {
            if (hrPayroll != null && hrPayroll.Periods != null && hrPayroll.Periods.Count > 0)
            {
                HRPayrollPeriod hrPeriod = hrPayroll.Periods.First();
                if(hrPeriod.TimesheetConfig != null && hrPeriod.TimesheetConfig.TimesheetFields != null && hrPeriod.TimesheetConfig.TimesheetFields.Count > 0)
                {
                    List<HRTimesheetField> timesheetFields = hrPeriod.TimesheetConfig.TimesheetFields;
                    if (hrPeriod.Employees != null && hrPeriod.Employees.Count > 0)
                    {
                        foreach (HREmployee emp in hrPeriod.Employees)
                        {
                            ProccessAdjustements(timesheetFields, emp);
                            ProccessSicknesses(timesheetFields, emp);
                            ProccessHolidays(timesheetFields, emp);
                            ProccessHours(timesheetFields, emp);

                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Copies DisplayNo from the timesheet field with the same ProductID, then moves Salary
        /// adjustments into Salaries and Hours or qualifying Hidden adjustments into Hours. Removal
        /// waits for the second loop, because removing from a List while a foreach enumerates it
        /// throws.
        /// </summary>
        private void ProccessAdjustements(List<HRTimesheetField> timesheetFields, HREmployee emp)
        {
            if (emp.PeriodData != null && emp.PeriodData.Adjustments != null && emp.PeriodData.Adjustments.Count > 0)
            {
                List<HREmployeeAdjustment> toRemove = new List<HREmployeeAdjustment>();
                foreach (HREmployeeAdjustment adj in emp.PeriodData.Adjustments)
                {
                    HRTimesheetField field = timesheetFields.FirstOrDefault(ts => ts.ProductID == adj.Field.ProductID);
                    if (field != null)
                    {
                        adj.Field.DisplayNo = field.DisplayNo;
                    }

                    // A Salary adjustment can never match the hours condition below, so each
                    // adjustment is added to toRemove at most once.
                    if (adj.Field.Type == ElementType.Salary)
                    {
                        ConvertAndMoveAdustmentToSalary(emp, adj);
                        toRemove.Add(adj);
                    }

                    // For example, a Hidden adjustment with ProductID 100000005 is moved and one
                    // with ProductID 5 stays; any Hours adjustment is moved whatever its
                    // ProductID.
                    if (adj.Field.Type == ElementType.Hours || (adj.Field.Type == ElementType.Hidden && adj.Field.ProductID > _HRHoursOffset))
                    {
                        ConvertAndMoveAdustmentToHour(emp, adj);
                        toRemove.Add(adj);
                    }
                }

                foreach (HREmployeeAdjustment remove in toRemove)
                {
                    emp.PeriodData.Adjustments.Remove(remove);
                }
            }
        }

        private void ProccessSalaries(List<HRTimesheetField> timesheetFields, HREmployee emp)
        {
            if (emp.PeriodData != null && emp.PeriodData.Salaries != null && emp.PeriodData.Salaries.Count > 0)
            {
                HRTimesheetField salary = timesheetFields.FirstOrDefault(ts => ts.Type == ElementType.Salary);
                if (salary != null)
                {
                    foreach (HREmployeeSalary adj in emp.PeriodData.Salaries)
                    {
                        adj.Field.DisplayNo = salary.DisplayNo;
                    }
                }
            }
        }

        /// <summary>
        /// Every sickness entry takes the DisplayNo of the first Sickness timesheet field and a
        /// FactorId of -1. With no such field, the entries keep their parsed values.
        /// </summary>
        private void ProccessSicknesses(List<HRTimesheetField> timesheetFields, HREmployee emp)
        {
            if (emp.PeriodData != null && emp.PeriodData.Sickness != null && emp.PeriodData.Sickness.Count > 0)
            {
                HRTimesheetField sickness = timesheetFields.FirstOrDefault(ts => ts.Type == ElementType.Sickness);
                if (sickness != null)
                {
                    foreach (HREmployeeSickness adj in emp.PeriodData.Sickness)
                    {
                        adj.Field.DisplayNo = sickness.DisplayNo;
                        adj.Field.FactorId = -1;
                    }
                }
            }

            // Runs even when the employee has no sickness, so every Sickness timesheet field ends
            // with FactorId -1; repeating this for each employee gives the same result.
            foreach (HRTimesheetField ts in timesheetFields)
            {
                if(ts.Type == ElementType.Sickness)
                {
                    ts.FactorId = -1;
                }
            }
        }

        /// <summary>
        /// A match needs both the Hours type and the same ProductID. Hidden adjustments moved here
        /// already had their type set to Hours, so they can match.
        /// </summary>
        private void ProccessHours(List<HRTimesheetField> timesheetFields, HREmployee emp)
        {
            if (emp.PeriodData != null && emp.PeriodData.Hours != null && emp.PeriodData.Hours.Count > 0)
            {
                foreach (HREmployeeHour hour in emp.PeriodData.Hours)
                {
                    HRTimesheetField field = timesheetFields.FirstOrDefault(ts => ts.Type == ElementType.Hours && ts.ProductID == hour.Field.ProductID);
                    if(field != null)
                    {
                        hour.Field.DisplayNo = field.DisplayNo;
                        hour.Field.FactorId = field.FactorId;
                    }
                    else{
                        // An hour with no matching timesheet field gets display number 0 and
                        // factor 1.
                        hour.Field.DisplayNo = 0;
                        hour.Field.FactorId = 1;
                    }
                    
                }
               
            }
        }

        /// <summary>
        /// All holiday entries take the DisplayNo of the first Holiday timesheet field. With no
        /// such field, they keep the values from the response.
        /// </summary>
        private void ProccessHolidays(List<HRTimesheetField> timesheetFields, HREmployee emp)
        {
            if (emp.PeriodData != null && emp.PeriodData.Holidays != null && emp.PeriodData.Holidays.Count > 0)
            {
                HRTimesheetField holiday = timesheetFields.FirstOrDefault(ts => ts.Type == ElementType.Holiday);
                if(holiday != null)
                {
                    foreach (HREmployeeHoliday hol in emp.PeriodData.Holidays)
                    {
                        hol.Field.DisplayNo = holiday.DisplayNo;
                    }
                }
            }
        }

        /// <summary>
        /// The salary shares the adjustment's Field object, including the DisplayNo just copied.
        /// The Salaries list is created when the parsed data left it null.
        /// </summary>
        static private void ConvertAndMoveAdustmentToSalary(HREmployee emp, HREmployeeAdjustment adj)
        {
            if (emp.PeriodData.Salaries == null)
            {
                emp.PeriodData.Salaries = new List<HREmployeeSalary>();
            }

            HREmployeeSalary sal = new HREmployeeSalary();
            sal.IsStandard = adj.IsStandard;
            sal.PeriodSalary = adj.Value;
            sal.Field = adj.Field;
            emp.PeriodData.Salaries.Add(sal);
        }

        /// <summary>
        /// The adjustment's Value becomes the pay rate with Hours fixed at 1; for example, a value
        /// of 250 becomes 1 hour at a rate of 250.
        /// </summary>
        static private void ConvertAndMoveAdustmentToHour(HREmployee emp, HREmployeeAdjustment adj)
        {
            decimal hours = 1 ;
            if (emp.PeriodData.Hours == null)
            {
                emp.PeriodData.Hours = new List<HREmployeeHour>();
            }

            HREmployeeHour hour = new HREmployeeHour();
            hour.IsStandard = adj.IsStandard;
            hour.PayRate = adj.Value;
            hour.Hours = hours;
            hour.Field = adj.Field;
            // The Field object is shared with the adjustment, so its type changes to Hours on
            // both, and a formerly Hidden field can then be matched in ProccessHours.
            hour.Field.Type = ElementType.Hours;
            emp.PeriodData.Hours.Add(hour);
        }
    }
}
