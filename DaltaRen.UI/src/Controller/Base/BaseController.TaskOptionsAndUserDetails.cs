/*
 * Defines two plain data holders: TaskOptions describes a task-list choice for one user, and
 * UserOrganisationDetails carries a user's name, job title and reporting line.
 */
using System;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Forms;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DaltaRen.UI.Controller.Base {
    public class TaskOptions {
        public int UserID { get; set; }
        public enum TaskSelectionTypes {
            None,
            IndivdualsTasks,
            TeamsTasks,
            AllTasks,
            /// <summary>
            /// Heading is an alias of None with the value 0, so an option built with either one
            /// compares equal in Equals.
            /// </summary>
            Heading = None
        }
        public TaskSelectionTypes TaskType { get; set; }
        public string Caption { get; set; }

        public override string ToString() {
            return Caption;
        }

        /// <summary>
        /// Two options match when UserID and TaskType agree; Caption is not compared, so entries
        /// with different captions for the same user and type count as equal.
        /// </summary>
        public bool Equals(TaskOptions value) {
            bool isEqual = true;
            isEqual = isEqual && this.UserID.Equals(value.UserID);
            isEqual = isEqual && this.TaskType.Equals(value.TaskType);
            return isEqual;
        }
    }
}

namespace DaltaRen.UI.Controller.Base {
    public class UserOrganisationDetails {
        public int userID { get; set; }
        public string FullName { get; set; }
        public string JobTitle { get; set; }
        public int? ReportsToID { get; set; }
        public string ReportsTo { get; set; }
        public bool AllowedToReAssign { get; set; }
    } 
}
