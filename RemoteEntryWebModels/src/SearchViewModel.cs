/*
 * Form models for two search boxes. `SearchViewModel` carries a search term plus the placeholder,
 * controller, PID, page and filter needed to draw the box and page through results.
 * `LogSearchViewModel` carries a date and time range, a page, an optional request id and username,
 * and an errors-only flag for searching logs.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace RemoteEntryWebModels
{
    public class SearchViewModel
    {
        [Required(ErrorMessage = "Email is required")]
        [Display(Name = "Email Address")]
        public virtual String SearchTerm { get; set; }

        public string Placeholder { get; set; }

        public string Controller { get; set; }

        public string PID { get; set; }

        public int? Page { get; set; }

        public string CurrentFilter { get; set; }
        
        public SearchViewModel()
        {
        }

        /// <summary>
        /// `pid` defaults to "" rather than null. `Page` and `CurrentFilter` stay null unless the
        /// five-argument overload is used.
        /// </summary>
        public SearchViewModel(string placeholder, string controller, String pid = "")
        {
            this.Placeholder = placeholder;
            this.Controller = controller;
            this.PID = pid;
        }

        /// <summary>
        /// Runs the three-argument constructor first, then adds the paging state.
        /// </summary>
        public SearchViewModel(string placeholder, string controller, String pid, int? page, string currentFilter) : this(placeholder,controller,pid)
        {
            this.Page = page;
            this.CurrentFilter = currentFilter;
        }
        
    }

    public class LogSearchViewModel
    {
        /// <summary>
        /// The `DisplayFormat` with `ApplyFormatInEditMode` renders the date as, for example,
        /// 2020-01-31 in edit fields too, the form an HTML date input reads.
        /// </summary>
        [Required(ErrorMessage = "Date To is required")]
        [Display(Name = "Date To")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime DateTo { get; set; }

        [Required(ErrorMessage = "Date From is required")]
        [Display(Name = "Date From")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// Holds only a time of day in practice. Its date part is whatever the model binder or
        /// caller supplies.
        /// </summary>
        [Required(ErrorMessage = "Time is required")]
        [Display(Name = "Time To")]
        [DataType(DataType.Time)]
        public DateTime TimeTo { get; set; }

        [Required(ErrorMessage = "Time From is required")]
        [Display(Name = "Time From")]
        [DataType(DataType.Time)]
        public DateTime TimeFrom { get; set; }

        public int? Page { get; set; }

        [Display(Name = "Request ID")]
        public long? RequestID { get; set; }

        [Display(Name = "Username")]
        public string Username { get; set; }

        [Display(Name = "Errors Only")]
        public bool OnlyShowErrors { get; set; }

        /// <summary>
        /// The date and time properties stay at `DateTime.MinValue` until bound or assigned.
        /// </summary>
        public LogSearchViewModel()
        {
        }

    }
}
