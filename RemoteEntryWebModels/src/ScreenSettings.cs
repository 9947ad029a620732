/*
 * Saved view state for one screen: grid or not, sort column and direction, and the current search
 * type and text. Both constructors set the same defaults, so only `ScreenID` differs when the
 * optional arguments are left out.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;


namespace RemoteEntryWebModels
{
    public class ScreenSettings
    {

        [Display(Name = "Screen Id")]
        public string ScreenID { get; set; }

        [Required(ErrorMessage = "Is Grid")]
        public bool IsGrid { get; set; }

        [Display(Name = "Sort Columnn")]
        public string SortColumn { get; set; }

        [Display(Name = "Sort Ascending")]
        public bool SortAscending { get; set; }


        [Display(Name = "Search Type")]
        public int SearchType { get; set; }


        [Display(Name = "Search Text")]
        public string SearchText { get; set; }

        /// <summary>
        /// Starts as a grid sorted ascending, with no sort column, empty search text and
        /// `SearchType` -1. Empty strings rather than null keep string use on these fields free of
        /// null checks.
        /// </summary>
        public ScreenSettings()
        {
            this.ScreenID = "";
            this.IsGrid = true;
            this.SortColumn = "";
            this.SortAscending = true;
            this.SearchType = -1;
            this.SearchText = "";

        }

        /// <summary>
        /// Every argument except `screenID` has the same default the parameterless constructor
        /// sets.
        /// </summary>
        public ScreenSettings(string screenID, bool isGrid = true, string sortColumn = "", bool sortAscending = true, int searchType = -1, string searchText = "")
        {

            this.ScreenID = screenID;
            this.IsGrid = isGrid;
            this.SortColumn = sortColumn;
            this.SortAscending = sortAscending;
            this.SearchType = searchType;
            this.SearchText = searchText;
        }
    }
}
