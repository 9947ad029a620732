/*
 * Holds the filter passed to company and error-warning queries. It has a Period part with the tax
 * year, pay period and two forms of pay frequency, and a Who part naming users. Period.Format
 * fills placeholder tokens in a template string from those values.
 */
using System;
using System.Text;

namespace DaltaRen.Business.Utility
{
	public class SelectionCriteria
	{
		private SelectionCriteriaPeriod _period;
		private SelectionCriteriaWho _who;

		public SelectionCriteria()
		{
			_period = new SelectionCriteriaPeriod();
			_who = new SelectionCriteriaWho();
		}

		/// <summary>
		/// Only a getter is exposed, so callers change the period in place rather than replacing
		/// it, and it is never null after construction.
		/// </summary>
		public SelectionCriteriaPeriod Period
		{
			get
			{
				return _period;
			}
		}

		public SelectionCriteriaWho Who
		{
			get
			{
				return _who;
			}
		}
	}

	public class SelectionCriteriaPeriod
	{
		public SelectionCriteriaPeriod()
		{
			TaxYear = 0;
			PayFrequencyChar = 'M';
			PayPeriod = 0;
		}

		public int PayPeriod { get; set; }
		public char PayFrequencyChar { get; set; }
		/// <summary>
		/// Nothing here keeps this int in step with PayFrequencyChar. {F} reads the char and the
		/// {ff} family reads this int, so by default they give M and week.
		/// </summary>
		public int PayFrequency { get; set; }
		public int TaxYear { get; set; }

		public string Format(string format)
		{
			var sb = new StringBuilder(format);
			sb.Replace("{YYYY+1}", (TaxYear + 1).ToString());
			sb.Replace("{YYYY}", TaxYear.ToString());
			sb.Replace("{P}", PayPeriod.ToString());
			// With PayPeriod 7, {P} gives 7 and {PP} gives 07. With 123, both give 123, since the
			// format only pads to two digits.
			sb.Replace("{PP}", string.Format("{0:00}", PayPeriod));
			sb.Replace("{F}", PayFrequencyChar.ToString());
			sb.Replace("{ff}", PayFrequencyDesc(false, false));
			sb.Replace("{FF}", PayFrequencyDesc(false, true));
			sb.Replace("{fff}", PayFrequencyDesc(true, false));
			sb.Replace("{FFF}", PayFrequencyDesc(true, true));
			return sb.ToString();
		}

		/// <summary>
		/// Maps PayFrequency 0 to 5 onto a word, for example 3 with both flags gives Monthly. Any
		/// other value gives an empty string.
		/// </summary>
		private string PayFrequencyDesc(bool longDesc, bool camelCase)
		{
			switch (PayFrequency)
			{
				case 0:
					return longDesc ? (camelCase ? "Weekly" : "weekly") : (camelCase ? "Week" : "week");
				case 1:
					return longDesc ? (camelCase ? "Two Weekly" : "two weekly") : (camelCase ? "Two Week" : "two week");
				case 2:
					return longDesc ? (camelCase ? "Four Weekly" : "four weekly") : (camelCase ? "Four Week" : "four week");
				case 3:
					return longDesc ? (camelCase ? "Monthly" : "monthly") : (camelCase ? "Month" : "month");
				case 4:
					return longDesc ? (camelCase ? "Quarterly" : "quarterly") : (camelCase ? "Quarter" : "quarter");
				case 5:
					return longDesc ? (camelCase ? "Annually" : "annually") : (camelCase ? "Annual" : "annual");
			}
			return "";
		}
	}

	public class SelectionCriteriaWho
	{
		public SelectionCriteriaWho()
		{
			Individual = false;
			UserID = null;
		}
		public int MyUserID { get; set; }
		public bool Individual { get; set; }
		public int? UserID { get; set; }
	}
}
