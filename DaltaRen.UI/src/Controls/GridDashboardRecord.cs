/*
 * Holds one row of values for a grid: a client's number and name, its assignee, a temporary
 * assignee with that assignee's number, and two flags. Each field is exposed through a plain
 * property with no checks, so callers can read or overwrite it freely.
 */
using DaltaRen.Business;
using DevExpress.XtraGrid.Columns;

namespace DaltaRen.UI.Controls
{
    public class GridDashboardRecord
    {
        int _clientNo;
        string _clientName;
        string _assignedTo;
        string _tempAssignedTo;
        int _tempAssignedToID;
        /// <summary>
        /// Neither flag is set by the constructor, so both start false until a caller assigns them.
        /// </summary>
        bool _error;
        bool _warning;
        #region Public Members
        public int ClientNo
        {
            get { return _clientNo; }
            set { _clientNo = value; }
        }
        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; }
        }
        public string AssignedTo
        {
            get { return _assignedTo; }
            set { _assignedTo = value; }
        }
        public string TempAssignedTo
        {
            get { return _tempAssignedTo; }
            set { _tempAssignedTo = value; }
        }
        public int TempAssignedToID
        {
            get { return _tempAssignedToID; }
            set { _tempAssignedToID = value; }
        }
        public bool Error
        {
            get { return _error; }
            set { _error = value; }
        }
        public bool Warning
        {
            get { return _warning; }
            set { _warning = value; }
        }

        /// <summary>
        /// Stores the five arguments unchanged through the setters. Null strings are kept as null.
        /// </summary>
        public GridDashboardRecord(int clientNo, string clientName, string assignedTo, string tempAssignedTo, int tempAssignedToID)
        {
            this.ClientNo = clientNo;
            this.ClientName = clientName;
            this.AssignedTo = assignedTo;
            this.TempAssignedTo = tempAssignedTo;
            this.TempAssignedToID = tempAssignedToID;
        }
        #endregion
    }    
}
