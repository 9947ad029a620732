/*
 * Event data asking for a control to become active, optionally with the calling control, a company
 * ID and parameters. Each larger constructor chains to the smaller one before it and adds its own
 * fields, so fields left unset keep their defaults.
 */
using System;
using DaltaRen.Business.Utility;

namespace DaltaRen.UI.Controls.EventArguments
{
    public class SetActiveControlArgs : EventArgs
    {
        public BureauControlId ControlId { get; set; }
        public BureauControlId CallingControlId { get; set; }
        public int CompanyId { get; set; }
        public ControlParameters Parameters { get; set; }

        /// <summary>
        /// Only ControlId is set here, so CompanyId stays 0 and Parameters stays null.
        /// </summary>
        public SetActiveControlArgs(BureauControlId id)
        { 
            ControlId = id;
        }

        public SetActiveControlArgs(BureauControlId id, BureauControlId callingControlId, int companyId) : this (id)
        {
            CallingControlId = callingControlId;
            CompanyId = companyId;
        }

        public SetActiveControlArgs(BureauControlId id, BureauControlId callingControlId, int companyId, ControlParameters parameters) : this (id, callingControlId, companyId)
        {
            Parameters = parameters;
        }
    }
}
