/*
 * Builds lists for the operator-to-company assignment screen by reading companies and users
 * through BaseController and reshaping them into the small companyDetails and operatorAssignments
 * row types defined below. OperatorAssignList fans each user's assigned company IDs out into one
 * row per user and company pair. The two update methods pass a row's company and operator IDs back
 * to the base class. No state is kept between calls, so each method queries the base class afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using DaltaRen.UI.Forms;


namespace DaltaRen.UI.Controller
{
    public class AssignClients : BaseController 
    {
        /// <summary>
        /// Copies only ID and FullName from each company into a new companyDetails, in the order
        /// GetCompanies returns them; an empty company list gives an empty result.
        /// </summary>
        public List<DaltaRen.UI.Controller.companyDetails> CompanyList() {
            List<Data.Models.Company> companies = GetCompanies();
            List<DaltaRen.UI.Controller.companyDetails> companyDetails = new List<DaltaRen.UI.Controller.companyDetails>();

            DaltaRen.UI.Controller.companyDetails cd;
            foreach (var item in companies)
            {
                cd = new DaltaRen.UI.Controller.companyDetails();
                cd.ID = item.ID;
                cd.FullName = item.FullName;
                companyDetails.Add(cd);
            }

            return companyDetails;
        }

        /// <summary>
        /// Builds the same ID and FullName list as the parameterless overload.
        /// </summary>
        public List<DaltaRen.UI.Controller.companyDetails> CompanyList(String payFequency)
        {
            List<Data.Models.Company> companies = GetCompanies();
            List<DaltaRen.UI.Controller.companyDetails> companyDetails = new List<DaltaRen.UI.Controller.companyDetails>();

            DaltaRen.UI.Controller.companyDetails cd;
            foreach (var item in companies)
            {
                cd = new DaltaRen.UI.Controller.companyDetails();
                cd.ID = item.ID;
                cd.FullName = item.FullName;
                companyDetails.Add(cd);
            }

            return companyDetails;
        }

        public List<DaltaRen.UI.Controller.operatorAssignments> OperatorAssignList()
        {
            List<DaltaRen.Data.Models.User> users = GetUsers();
            List<DaltaRen.UI.Controller.operatorAssignments> assignments = new List<DaltaRen.UI.Controller.operatorAssignments>();

            foreach (var item in users)
            {
                // Each user adds one row per assigned company ID, so a user assigned to companies
                // 2 and 4 yields two rows and a user with none yields no rows.
                List<int> companyList = GetAssignedCompanies(item.ID);
                foreach (var comp in companyList)
                {
                    DaltaRen.UI.Controller.operatorAssignments assign = new operatorAssignments();
                    assign.operatorID = item.ID;
                    assign.operatorName = item.FullName;
                    assign.companyID = comp;
                    // Every row comes from an existing assignment, so assigned is set to
                    // true.
                    assign.assigned = true;
                    assignments.Add(assign);
                }
            }

            return assignments;
        }

        public void UpdateAssignment(DaltaRen.UI.Controller.operatorAssignments assignment)
        {
            // Passes the company ID first and the operator ID second, the order
            // SetCompanyAssignment takes.
            SetCompanyAssignment(assignment.companyID, assignment.operatorID);
        }

        public string GetOperatorName(int operatorId)
        {
            var user = GetUser(operatorId);
            return user.FullName;
        }

        public void UpdateCompanyAssignment(DaltaRen.UI.Controller.operatorAssignments assignment)
        {
            // Uses the same argument order as UpdateAssignment but calls UpdateAssignCompany
            // instead.
            UpdateAssignCompany(assignment.companyID, assignment.operatorID);
        }

        public DaltaRen.Data.Models.User[] UserList()
        {
            List<DaltaRen.Data.Models.User> users = new List<DaltaRen.Data.Models.User>();
            // Projects each user into a fresh User holding only ID and FullName, so every other
            // field in the returned array is left at its default.
            users.AddRange(GetUsers().Select(u => new Data.Models.User() { ID = u.ID, FullName = u.FullName }));
            return users.ToArray<DaltaRen.Data.Models.User>();
        }
    }
    public class companyDetails
    {
        public Int32 ID { get; set; }
        public String FullName { get; set; }
    }

    /// <summary>
    /// One row per operator and company pair, with assigned saying whether that pair is linked.
    /// </summary>
    public class operatorAssignments
    {
        public int operatorID { get; set; }
        public string operatorName { get; set; }
        public int companyID { get; set; }
        public bool assigned { get; set; }
    }
}
