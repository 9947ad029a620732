using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
	public class UserSettingsRepository : BaseRepository<UserSettings>, IUserSettingsRepository
	{
		#region Constructor

		/// <summary>
		/// Hierarchy strings are colon-separated ancestor IDs, each followed by the separator, e.g.
		/// "1:5:" for a user under 5 who is under 1; a root has "".
		/// </summary>
		private const char hierarchay_separator = ':';

		public UserSettingsRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
		{
			var provider = dataProvider;
		}

		#endregion

		#region IUserSettingsRepository members

		public int CreateItem(UserSettings item)
		{
			return Create(item);
		}

		public bool DeleteItem(int id)
		{
			return Delete(id);
		}

		public UserSettings GetItem(int id)
		{
			return Get(id);
		}

		public IEnumerable<UserSettings> GetItems()
		{
			return Get();
		}

		public IEnumerable<UserSettings> GetItems(Dictionary<string, object> parameters)
		{
			return Get(parameters);
		}

		public void UpdateItem(UserSettings item)
		{
			Update(item);
		}

		/// <summary>
		/// Returns the first settings row for the user, or null when none exists.
		/// </summary>
		public UserSettings GetUsersSettings(int UserID)
		{
			UserSettings userSettings = null;

			// Iterate through each item to pick the settings for the UserID passed in
			foreach (UserSettings item in GetItems())
			{
				if (item.UserID == UserID)
				{
					userSettings = item;
					break;
				}
			}
			return userSettings;
		}

		/// <summary>
		/// Returns the immediate manager, or null when there is no provider, no matching row, or
		/// the path is unparsable.
		/// </summary>
		public int? GetReportsTo(int UserID)
		{
			int? reportsToUserID = null;

			if (dataProvider != null)
			{
				// Get query											
				var query = queryBuilder.BuildReadQuery<UserSettingsRepository>(this);

				// Get the table containing the data rows
				DataTable results = dataProvider.Read(query);

				// Convert data row to Model format
				var itemUserSettings = (UserSettings)null;

				// Iterate through each item to pick the Reports To for the UserID passed in
				if (results != null)
					foreach (System.Data.DataRow row in results.Rows)
					{
						itemUserSettings = MakeFromDataRow(row);

						if (itemUserSettings.UserID == UserID)
						{
							// "1:5:" splits to ["1","5",""], so the manager is the second-last
							// element, 5; a root's "" gives one element and no manager.
							String[] hierarchy = itemUserSettings.OrganisationalHierarchy.Split(hierarchay_separator);
							int result;
							if (hierarchy.Length < 2 || !int.TryParse(hierarchy[hierarchy.Length - 2], out result))
								break; // ### RETURN ###
							reportsToUserID = result;
							break; // ### RETURN ###
						}
					}
			}
			return reportsToUserID;
		}

		/// <summary>
		/// Direct reports are rows whose whole path equals the manager's path plus the manager's
		/// ID, e.g. "1:" becomes "1:5:".
		/// </summary>
		public IEnumerable<int> GetDirectReports(int UserID)
		{
			var suborditates = new List<int>();

			if (dataProvider != null)
			{
				// Get query											
				var query = queryBuilder.BuildReadQuery<UserSettingsRepository>(this);

				// Get the table containing the data rows
				DataTable results = dataProvider.Read(query);

				// Convert data row to Model format
				UserSettings itemUserSettings = null;

				// Iterate through each item and locate the one matching the parameter term
				String hierarchy = "";
				// If the user is not found, hierarchy stays "" and the second loop returns every
				// root user instead of an empty list.
				if (results != null && results.Rows.Count > 0)
					foreach (System.Data.DataRow row in results.Rows)
					{
						itemUserSettings = MakeFromDataRow(row);

						if (itemUserSettings.UserID == UserID)
						{
							hierarchy = itemUserSettings.OrganisationalHierarchy + UserID.ToString() + hierarchay_separator.ToString();
							break; // ### RETURN ###
						}
					}

				// Iterate through each item and locate the ones matching the term
				if (results != null)
					foreach (System.Data.DataRow row in results.Rows)
					{
						itemUserSettings = MakeFromDataRow(row);

						if (itemUserSettings.OrganisationalHierarchy == hierarchy)
							suborditates.Add(itemUserSettings.UserID);
					}
			}
			return suborditates;
		}

		/// <summary>
		/// All reports at any depth are rows whose path starts with the user's own path plus ID.
		/// </summary>
		public IEnumerable<int> GetAllReports(int UserID)
		{
			var reportUsers = new List<int>();

			if (dataProvider != null)
			{
				// Get query											
				var query = queryBuilder.BuildReadQuery<UserSettingsRepository>(this);

				// Get the table containing the data rows
				DataTable results = dataProvider.Read(query);

				// Convert data row to Model format
				UserSettings itemUserSettings = null;

				// Iterate through each item and locate the one matching the parameter term
				String hierarchy = "";
				if (results != null)
					foreach (System.Data.DataRow row in results.Rows)
					{
						itemUserSettings = MakeFromDataRow(row);

						if (itemUserSettings.UserID == UserID)
						{
							// A root's "" is replaced by ":" so its prefix becomes ":5:"; this
							// only matches descendants if their paths also begin with the
							// separator.
							hierarchy = itemUserSettings.OrganisationalHierarchy == "" ? hierarchay_separator.ToString() : itemUserSettings.OrganisationalHierarchy;
							hierarchy = hierarchy + UserID.ToString() + hierarchay_separator.ToString();
							break; // ### RETURN ###
						}
					}

				// Iterate through each item and locate the ones matching the term
				if (results != null && hierarchy != "")
					foreach (System.Data.DataRow row in results.Rows)
					{
						itemUserSettings = MakeFromDataRow(row);

						if (itemUserSettings.OrganisationalHierarchy.StartsWith(hierarchy))
							reportUsers.Add(itemUserSettings.UserID);
					}
			}
			return reportUsers;
		}

		/// <summary>
		/// Roots are users with an empty hierarchy string.
		/// </summary>
		public IEnumerable<int> GetHierarchyRoots()
		{
			var reportUsers = new List<int>();

			if (dataProvider != null)
			{
				// Get query											
				var query = queryBuilder.BuildReadQuery<UserSettingsRepository>(this);

				// Get the table containing the data rows
				DataTable results = dataProvider.Read(query);

				// Convert data row to Model format
				UserSettings itemUserSettings = null;

				// Iterate through each item and locate the ones at the roots of their hierarchies
				if (results != null)
					foreach (System.Data.DataRow row in results.Rows)
					{
						itemUserSettings = MakeFromDataRow(row);

						if (itemUserSettings.OrganisationalHierarchy == "")
							reportUsers.Add(itemUserSettings.UserID);
					}
			}
			return reportUsers;
		}

		/// <summary>
		/// Collects each distinct immediate manager by taking the second-last path element of every
		/// non-root row.
		/// </summary>
		public IEnumerable<int> GetAllHasReports()
		{
			var reportUsers = new List<int>();

			if (dataProvider != null)
			{
				// Get query											
				var query = queryBuilder.BuildReadQuery<UserSettingsRepository>(this);

				// Get the table containing the data rows
				DataTable results = dataProvider.Read(query);

				// Convert data row to Model format
				UserSettings itemUserSettings = null;

				// Iterate through each entry to locate all the entries that have reports
				if (results != null)
					foreach (System.Data.DataRow row in results.Rows)
					{
						itemUserSettings = MakeFromDataRow(row);

						if (itemUserSettings.OrganisationalHierarchy != "")
						{
							String[] hierarchy = itemUserSettings.OrganisationalHierarchy.Split(hierarchay_separator);
							if (hierarchy.Length > 1)
							{
								// Uses int.Parse, unlike GetReportsTo, so a malformed path throws
								// here instead of being skipped.
								int userID = int.Parse(hierarchy[hierarchy.Length - 2]);
								if (!reportUsers.Contains(userID))
									reportUsers.Add(userID);
							}
						}
					}
			}
			return reportUsers;
		}

		#endregion

		/// <summary>
		/// Columns are read by position and cast directly, so the query's column order and types
		/// must match these eleven fields; nulls are only tolerated in the string columns.
		/// </summary>
		protected override UserSettings MakeFromDataRow(DataRow row)
		{
			UserSettings newItem = new UserSettings();
			int i = 0;
			newItem.ID = (int)row[i++];
			newItem.UserID = (int)row[i++];
			newItem.JobTitle = row.GetValue<String>(i++);
			newItem.PayFrequency = row.GetValue<String>(i++);
			newItem.PayPeriod = (int)row[i++];
			newItem.TaxYear = (int)row[i++];
			newItem.AllowReAssignment = (Boolean)row[i++];
			newItem.OrganisationalHierarchy = row.GetValue<String>(i++);
			newItem.LandingPageIndex = (int)row[i++];
			newItem.LandingTaskType = (int)row[i++];
			newItem.LandingTaskUserID = (int)row[i++];

			return newItem;
		}
	}
}
