using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using DaltaRen.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DaltaRen.UI.Controller
{
    /// <summary>
    /// Reads and writes temporary client assignments per tax year, frequency and period. Here -1
    /// means no operator.
    /// </summary>
    internal class TemporarilyReassignClientsController : BaseController
    {
        public User[] UserList()
        {            
            var returnList = new List<User>();
            
            // The first entry is a blank user with ID -1, so a grid can offer "unassigned". That
            // matches the -1 checks below.
            returnList.Add(new User() { ID = -1, FullName = "" });

            returnList.AddRange(GetUsers().Select(u => new User() { ID = u.ID, FullName = u.FullName }));

            return returnList.ToArray();
        }

        public List<Company> CompanyList(object parameterList)
        {
            // The argument must be a List<int> of company IDs; anything else throws
            // InvalidCastException.
            var companyIDs = (List<int>)parameterList;           

            // Contains is linear, so the filter costs companies × IDs.
            return GetCompanies().Where(c => companyIDs.Contains(c.ID)).Select(c => new Company() { ID = c.ID, FullName = c.FullName }).ToList();
        }

        public string AssignedTo(int companyID)
        {
            // An unassigned company gives an empty string, not null.
            var user = GetUser(GetAssignedUser(companyID));
            if (user != null)
                return user.FullName;
            return "";
        }

        public string TempAssignedTo(int companyID, int taxYear, char payFrequency, int payPeriod)
        {
            var user = GetUser(GetTempAssignedUser(companyID, taxYear, payFrequency, payPeriod));
            if (user != null)
                return user.FullName;
            return "";
        }

        /// <summary>
        /// Returns -1 when no temporary user is found, matching the blank entry from UserList.
        /// </summary>
        public int TempAssignedToID(int companyID, int taxYear, char payFrequency, int payPeriod)
        {
            var user = GetUser(GetTempAssignedUser(companyID, taxYear, payFrequency, payPeriod));
            if (user != null)
                return user.ID;
            return -1;
        }

        /// <summary>
        /// Returns false without writing anything if any chosen operator is restricted from their
        /// client. Otherwise it sets each assigned row and then deletes each row set to -1.
        /// </summary>
        public bool UpdateTemporaryAssignments(List<GridDashboardRecord> records, SelectionCriteria criteria)
        {
            try
            {
                if (RestrictionsFound(records, criteria))
                    return false;               

                var updates = records.Where(r => r.TempAssignedToID != -1);
                foreach (var update in updates)
                {
                    SetCompanyTempAssignment(update.ClientNo, update.TempAssignedToID, criteria.Period.TaxYear,criteria.Period.PayFrequencyChar,criteria.Period.PayPeriod);
                }

                //delete updates '-'
                var deleteUpdates = records.Where(r => r.TempAssignedToID == -1);
                foreach (var delete in deleteUpdates)
                {
                    // The ID passed here is always -1 because of the filter above.
                    DeleteCompanyTempAssignment(delete.ClientNo, delete.TempAssignedToID, criteria.Period.TaxYear, criteria.Period.PayFrequencyChar, criteria.Period.PayPeriod);
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true and shows a message box listing every operator/client conflict. This shows
        /// UI from the controller, so it must run on the UI thread.
        /// </summary>
        private bool RestrictionsFound(List<GridDashboardRecord> records, SelectionCriteria criteria)
        {
            try
            {
                //use this list to track the restricted clients of user-selected operators
                //anything assigned to them that is restricted is a user selecting a client they haven't been granted access to
                var restrictions = OperatorRestrictions(records, criteria);
                //we'll mainly be checking our records list against this dictionary
                //if these are empty, we can exit here.
                if (restrictions.Count == 0)
                    return false;

                //we'll use this to provide feedback after
                var restrictionError = new List<string>();
 
                //look for anything in the records list that is assigned to a user who is restricted from that client
                foreach (var record in records)
                {
                    //we've got a list of users and a list of their restricted clients
                    //if the currently selected user has been assigned to a client found in their restrictions, the user needs to be told they aren't alloed to do that.
                    
                    restrictionError.AddRange(restrictions.Where(c => c.Key == record.TempAssignedToID && c.Value.Contains(record.ClientNo)).Select(c => record.TempAssignedTo + " does not have access to " + record.ClientName + "."));                   
                }

                // Operators may have restrictions that no selected row hits; this is not an error.
                if(restrictionError.Count == 0)
                    return false;

                var displayMessage = new StringBuilder();
                foreach (var line in restrictionError) 
                {
                    displayMessage.AppendLine(line);
                }

                // The trailing prompt is appended once, after all conflict lines.
                displayMessage.AppendLine("Please amend your selection.");
                MessageBox.Show(displayMessage.ToString(), "Temporarily Reassign Client", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                
            }
            
            catch (Exception)
            {
                throw;
            }
            return true;
            
        }

        /// <summary>
        /// Builds a map from each distinct selected operator to the IDs of companies they are
        /// restricted from. It reuses the caller's criteria by changing Who for each query.
        /// </summary>
        private Dictionary<int,List<int>> OperatorRestrictions(List<GridDashboardRecord> records,SelectionCriteria criteria)
        {      
            var restrictions = new Dictionary<int, List<int>>();
            
            try
            {
                var tmpUserID = criteria.Who.UserID;
                var tmpIndividual = criteria.Who.Individual;
                var tmpMyUserID = criteria.Who.MyUserID;
                // Distinct is required because Dictionary.Add throws on a repeated operator ID.
                var userList = records.Where(u => u.TempAssignedToID != -1).Select(u => u.TempAssignedToID).Distinct();
                foreach (var user in userList)
                {
                    criteria.Who.UserID = user;
                    criteria.Who.Individual = true;

                    restrictions.Add(user, GetRestrictedCompanies(criteria).Select(c=> c.ID).ToList());                    
                }
                
                // Restores the caller's criteria. This only runs if no query throws; an exception
                // leaves Who pointing at the last operator.
                criteria.Who.UserID = tmpUserID;
                criteria.Who.Individual = tmpIndividual;
                criteria.Who.MyUserID = tmpMyUserID;
            }
            catch (Exception)
            {
                throw;
            }
            return restrictions;
        }
    }   
}
