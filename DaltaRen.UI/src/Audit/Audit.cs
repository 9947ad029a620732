/*
 * Reads and writes audit entries, their per-field changes, the action lookup and the message
 * templates through OleDb, and builds a readable message for an entry. The parameterless overloads
 * send entries and field changes to the DashboardLog connection, and actions and templates to a
 * different provider category. Audit.Get first loads every action and type row to resolve names
 * and build a type filter. It then queries the matching entries, fetches all their AuditData rows
 * in one query and splits them by AuditID. Audit.Save writes the entry, reads it back by GUID to
 * learn its ID, and then inserts each unsaved field change under that ID.
 */
using DaltaRen.UI.Global;
using DaltaRen.UI.Invocation;
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;


namespace DaltaRen.UI.Audit
{

    /// <summary>
    /// One audit entry plus its field changes; the type and action names are resolved only when the
    /// entry is loaded through Get.
    /// </summary>
    public sealed class Audit
    {
        /// <summary>
        /// Matches a "$" followed by a word command, optionally followed by "(field)" or "(field,
        /// from|to)". For example, "$auditfield(Status, to)" gives command "auditfield", field
        /// "Status" and fromorto "to", while "$user" gives only the command.
        /// </summary>
        private static Regex _templateExpr = new Regex(@"\$(?<command>\w+)\b?(\((?<field>\w+)(\,\s?(?<fromorto>\w+))?\))?",
            RegexOptions.CultureInvariant | RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Null until the entry has been stored; Save issues an UPDATE when it has a value and an
        /// INSERT otherwise.
        /// </summary>
        public int? ID { get; set; }
        public int AuditTypeID { get; set; }
        /// <summary>
        /// Filled only by Get from the AuditType lookup; the constructors leave it null, so a new
        /// entry's "$audittype" placeholder becomes null text.
        /// </summary>
        public string AuditTypeName { get; set; }
        public int AuditActionID { get; set; }
        /// <summary>
        /// Filled only by Get from the AuditAction lookup, in the same way as AuditTypeName.
        /// </summary>
        public string AuditActionName { get; set; }
        public DateTime Datestamp { get; set; }
        public string Username { get; set; }
        public string Metadata { get; set; }
        /// <summary>
        /// Assigned a fresh value by Save on insert; Save then uses it to read the row back and
        /// learn the ID that the database gave it.
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// Field-level changes that belong to this entry; Get replaces the list with the rows whose
        /// AuditID matches this entry's ID.
        /// </summary>
        public List<AuditData> Data { get; set; }
        /// <summary>
        /// Rebuilt from the template on every read, so it always reflects the current property
        /// values.
        /// </summary>
        public string Message
        {
            get
            {
                return (CreateMessageFromData());
            }
        }
        /// <summary>
        /// Returns the type name only when the entry has at least one field change; otherwise it
        /// returns "N/A".
        /// </summary>
        public string Section
        {
            get
            {
                return (Data != null && Data.Count > 0 ? AuditTypeName : "N/A");
            }
        }


        /// <summary>
        /// Stamps the current local time and the operator from the global settings, so every
        /// constructor overload starts with these defaults.
        /// </summary>
        public Audit()
        {
            this.Datestamp = DateTime.Now;
            // Read once at construction; Get later overwrites it with the stored username.
            this.Username = GlobalSettings.getInstance().OperatorName;
            this.Metadata = "";
            this.Data = new List<AuditData>();
        }


        /// <summary>
        /// Chains to the parameterless constructor, so the timestamp, user and empty Data list are
        /// set before the IDs and metadata.
        /// </summary>
        public Audit(int AuditTypeID, int AuditActionID, string Metadata)
            : this()
        {
            this.AuditTypeID = AuditTypeID;
            this.AuditActionID = AuditActionID;
            this.Metadata = Metadata;
        }


        /// <summary>
        /// The passed list becomes Data itself, so later changes to that list are seen by Save and
        /// Message.
        /// </summary>
        public Audit(int AuditTypeID, int AuditActionID, string Metadata, List<AuditData> FieldChanges)
            : this(AuditTypeID, AuditActionID, Metadata)
        {
            this.Data = FieldChanges;
        }


        /// <summary>
        /// Fills the template for this entry's type and action pair by replacing each recognised
        /// placeholder in turn. Placeholders with commands it does not recognise are left in the
        /// text unchanged.
        /// </summary>
        private string CreateMessageFromData()
        {
            // Takes the first cached template whose type and action IDs both match this entry;
            // Find returns null when no template matches.
            AuditActionTemplate _template = GlobalSettings.getInstance().AuditActionTemplates.Find(
                                    t => t.AuditActionID == this.AuditActionID &&
                                      t.AuditTypeID == this.AuditTypeID); ;
            string message;
            if (_template != null)
            {
                message = _template.Template;

                // When the template has no placeholders it is returned unchanged.
                if (_templateExpr.IsMatch(message))
                {
                    MatchCollection matches = _templateExpr.Matches(message);

                    if (matches != null && matches.Count > 0)
                    {
                        foreach (Match match in matches)
                        {
                            if (match.Groups["command"].Success)
                            {
                                // String.Replace swaps every occurrence of this exact placeholder
                                // text. A placeholder repeated in the template is therefore filled
                                // at its first match, and later matches of the same text find
                                // nothing left to replace.
                                string placeholder = match.Value;
                                string placeholderCommand = match.Groups["command"].Value;
                                // Lowercased before the switch, so "$User" and "$user" both select
                                // the same case.
                                placeholderCommand = placeholderCommand.Trim().ToLower();

                                switch(placeholderCommand)
                                {
                                    case "fieldname":
                                            // Uses the name of the first field change; First
                                            // throws when Data is empty.
                                            message = message.Replace(placeholder, Data.First().AuditField);
                                            break;
                                    case "audittype":
                                            message = message.Replace(placeholder, AuditTypeName);
                                            break;
                                    case "auditaction":
                                            message = message.Replace(placeholder, AuditActionName);
                                            break;
                                    case "auditfield":
                                            if (match.Groups["field"].Success)
                                            {
                                                string fieldname = match.Groups["field"].Value;
                                                AuditData fieldData;
                                                                                                // The field name is compared case-insensitively, and
                                                                                                // the first change with that name is used.
                                                                                                fieldData = this.Data.Find(
                                                                                                    d => d.AuditField.ToLower() == fieldname.ToLower()
                                                                                                );
                                                                                                if (fieldData != null)
                                                {
                                                    // The optional second argument chooses the old or
                                                    // new value; any word other than "from" or "to"
                                                    // becomes an inline error text.
                                                    if (match.Groups["fromorto"].Success)
                                                    {
                                                        string OrToOrFrom = match.Groups["fromorto"].Value;
                                                        OrToOrFrom = OrToOrFrom.ToLower().Trim();
                                                        switch (OrToOrFrom)
                                                        {
                                                            case "from":
                                                                message = message.Replace(placeholder, fieldData.AuditFrom);
                                                                break;
                                                            case "to":
                                                                message = message.Replace(placeholder, fieldData.AuditTo);
                                                                break;
                                                            default:
                                                                message = message.Replace(placeholder, "{ Unknown value command for \"" + placeholder + "\" }");
                                                                break;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // Without a second argument the old value is used,
                                                        // so "$auditfield(Status)" gives the same result as
                                                        // "$auditfield(Status, from)".
                                                        message = message.Replace(placeholder, fieldData.AuditFrom);
                                                    }
                                                }
                                                else
                                                {
                                                    // Names a field that has no change on this entry.
                                                    message = message.Replace(placeholder, "{ No field data for \"" + placeholder + "\" }");
                                                }
                                            }
                                            else
                                            {
                                                // Reached for "$auditfield" with no bracketed field
                                                // name.
                                                message = message.Replace(placeholder, "{ Invalid template placeholder for \"" + placeholder + "\" }");
                                            }
                                            break;
                                    case "datestamp":
                                            // Formatted with the application-wide date format from
                                            // the global settings.
                                            message = message.Replace(placeholder, Datestamp.ToString(GlobalSettings.DefaultDateFormat));
                                            break;
                                    case "user":
                                            message = message.Replace(placeholder, Username);
                                            break;
                                    case "meta":
                                            message = message.Replace(placeholder, Metadata);
                                            break;
                                }
                            }
                            
                        }
                    }
                }
            }
            else
            {
                // Returned when no template exists for this type and action pair.
                message = "{No Message Template Found}";
            }


            return (message);
        }


        /// <summary>
        /// Opens a DashboardLog connection for the duration of the query. Here IncludeConfig and
        /// IncludeClient default to false, while the connection overload defaults them to true.
        /// </summary>
        public static List<Audit> Get(int ID = -1, DateTime? FromDate = null, DateTime? ToDate = null, int AuditTypeID = -1, int AuditActionID = -1, DateTime? Datestamp = null, bool IncludeData = true, string Username = "", string Metadata = "", bool IncludeConfig = false, string GUID = "", bool IncludeClient = false)
        {

            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                // Passes Username, GUID and Metadata in the positional order of the connection
                // overload, which differs from the order of this method's own parameters.
                return(Get(Connection, ID, FromDate, ToDate, AuditTypeID, AuditActionID, Datestamp, IncludeData, Username, GUID, Metadata, IncludeConfig, IncludeClient));
            }
        }


        /// <summary>
        /// Every filter has a neutral default (-1, empty string or null) that disables that
        /// condition. For example, Get(AuditTypeID: 4) returns only entries of type 4, newest
        /// first.
        /// </summary>
        public static List<Audit> Get(OleDbConnection Connection, int ID = -1, DateTime? FromDate = null, DateTime? ToDate = null, int AuditTypeID = -1, int AuditActionID = -1, DateTime? Datestamp = null, bool IncludeData = true, string Username = "", string GUID = "", string Metadata = "", bool IncludeConfig = true, bool IncludeClient = true)
        {
            List<Audit> list = new List<Audit>();
            List<AuditData> datalist;
            List<int> auditIDS;
            List<AuditAction> actionlist;
            List<AuditType> typelist;
            actionlist = new List<AuditAction>();
            // Actions and types are loaded in full up front; each returned row's IDs are then
            // resolved to names from these lists.
            actionlist = AuditAction.Get();

            typelist = new List<AuditType>();
            typelist = AuditType.Get();
            
            Audit item;
            List<OleDbParameter> paras = new List<OleDbParameter>();

            string atTypes = "";

            // Collects the IDs of config types when IncludeConfig is set and of client types when
            // IncludeClient is set. A type flagged as both is listed twice, which does not change
            // an IN test.
            foreach (AuditType type in typelist)
            {
                if (type.ConfigType == true)
                {
                    if (IncludeConfig == true)
                    {
                        atTypes = atTypes + type.ID.ToString() + ",";
                    }
                }
                if (type.ClientType == true)
                {
                    if (IncludeClient == true)
                    {
                        atTypes = atTypes + type.ID.ToString() + ",";
                    }
                }
            }

            // Drops the trailing comma, so "3,5," becomes "3,5".
            if (atTypes != "")
            {
                atTypes = atTypes.Substring(0, atTypes.Length - 1);
            }

            using (OleDbCommand Command = Connection.CreateCommand())
            {
                string command;
                // Each condition has the form "(@x = neutral OR column = @x)", so a filter left at
                // its neutral value makes its condition always true and leaves the rows
                // unfiltered.
                command = "SELECT ID, AuditTypeID, AuditActionID, Datestamp, Username, Metadata, [GUID] FROM Audit WHERE (@ID = -1 OR ID = @ID) " +
                    "AND (@GUID = '' OR GUID = @GUID) AND (@AuditTypeID = -1 OR AuditTypeID = @AuditTypeID) AND " +
                    "(@AuditActionID = -1 OR AuditActionID = @AuditActionID) AND " +
                    "(@FromDate = @defaultDate OR @ToDate = @defaultDate OR DateStamp BETWEEN @FromDate AND @ToDate) " +
                    "AND (@Datestamp = @defaultDate OR DateStamp = @Datestamp) " +
                    "AND (@Username = '' OR Username = @Username) AND (@Metadata = '' OR Metadata = @Metadata) ";
                    // The type filter is added only when at least one type was collected. With
                    // both Include flags false, or no flagged types, entries of every type are
                    // returned; otherwise only the listed types are returned.
                    if (!string.IsNullOrEmpty(atTypes))
                    {
                        command += "AND (AuditTypeID IN (" + atTypes + ")) ";
                    }
                    command += "ORDER BY DateStamp DESC ";

                // One date literal serves both as the value of unset dates and as the comparison
                // value, so an unset date makes its condition compare the literal with itself and
                // hold.
                string dt = "#1899/12/31#";
                string date = Datestamp != null ? Datestamp.Value.ToString("#yyyy/MM/dd HH:mm:ss#", CultureInfo.InvariantCulture) : dt;
                // FromDate keeps only the day, ToDate keeps hours and minutes and Datestamp keeps
                // seconds, all formatted with the invariant culture as "#"-delimited date
                // literals. The range test is skipped when either end is unset.
                string fromDate = FromDate != null ? FromDate.Value.ToString("#yyyy/MM/dd#", CultureInfo.InvariantCulture) : dt;
                string toDate = ToDate != null ? ToDate.Value.ToString("#yyyy/MM/dd HH:mm#", CultureInfo.InvariantCulture) : dt;
                    // The numeric and date values are written straight into the SQL text; the
                    // string filters go through parameters instead.
                    command = command.Replace("@ID", ID.ToString());
                    command = command.Replace("@AuditTypeID", AuditTypeID.ToString());
                    command = command.Replace("@AuditActionID", AuditActionID.ToString());
                    command = command.Replace("@FromDate", fromDate);
                    command = command.Replace("@ToDate", toDate);
                    command = command.Replace("@defaultDate", dt);
                    command = command.Replace("@Datestamp", date);
                    // Each string filter appears twice in the query, so it becomes two "?"
                    // markers.
                    command = command.Replace("@Username", "?");
                    command = command.Replace("@Metadata", "?");
                    command = command.Replace("@GUID", "?");
                    Command.CommandText = command;
                    Command.CommandType = CommandType.Text;
                    // OleDb binds "?" markers by position and ignores the parameter names. The
                    // values must therefore be added in the order the markers appear in the query:
                    // GUID twice, then Username twice, then Metadata twice.
                    Command.Parameters.AddWithValue("@GUID1", GUID ?? "");
                    Command.Parameters.AddWithValue("@GUID2", GUID ?? "");
                    Command.Parameters.AddWithValue("@Username1", Username ?? "");
                    Command.Parameters.AddWithValue("@Username2", Username ?? "");
                    Command.Parameters.AddWithValue("@Metadata1", Metadata ?? "");
                    Command.Parameters.AddWithValue("@Metadata2", Metadata ?? "");

                using (OleDbDataAdapter Adapter = new OleDbDataAdapter(Command))
                using (DataTable Table = new DataTable())
                {
                    Adapter.Fill(Table);

                    if (Table != null & Table.Rows.Count > 0)
                    {
                        foreach (DataRow row in Table.Rows)
                        {
                            item = new Audit();
                            item.ID = (int)row["ID"];
                            item.AuditTypeID = (int)row["AuditTypeID"];
                            // Assumes every stored type ID exists in the loaded type list; if one
                            // is missing, FirstOrDefault returns null and reading Name throws.
                            AuditType at = typelist.Where(a => a.ID == item.AuditTypeID).FirstOrDefault();
                            string atname = at.Name;
                            item.AuditTypeName = atname;
                            item.AuditActionID = (int)row["AuditActionID"];
                            // Assumes every stored action ID exists in the loaded action list, in
                            // the same way as the type lookup.
                            AuditAction aa = actionlist.Where(a => a.ID == item.AuditActionID).FirstOrDefault();
                            string aaname = aa.Name;
                            item.AuditActionName = aaname;
                            item.Datestamp = (DateTime)row["DateStamp"];
                            item.Username = row["Username"].ToString();
                            item.Metadata = row["Metadata"].ToString();
                            item.GUID = row["GUID"].ToString();

                            list.Add(item);
                        }

                        if (list != null && list.Count > 0)
                        {
                        // The IDs were all read from rows, so casting the nullable ID cannot fail
                        // here.
                        auditIDS = list.ConvertAll<int>(new Converter<Audit, int>(a => (int)a.ID));

                        if (IncludeData == true)
                        {
                        // One query fetches the changes for all returned entries, instead of one
                        // query per entry.
                        datalist = AuditData.Get(auditIDS);
                        }
                        else
                        {
                            datalist = new List<AuditData>();
                        }

                        // When no changes are found, each entry keeps the empty Data list created
                        // by its constructor.
                        if (datalist != null && datalist.Count > 0)
                        {
                            foreach (Audit a in list)
                            {
                                // Gives each entry its own sublist of the changes whose AuditID
                                // equals its ID.
                                a.Data = datalist.FindAll(dp => dp.AuditID == (int)a.ID);
                            }
                        }
                        }
                    }
                }
            }
            return (list);
        }


        /// <summary>
        /// Opens a DashboardLog connection for the duration of the save.
        /// </summary>
        public void Save()
        {
            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                Save(Connection);
            }
        }


        /// <summary>
        /// Writes the entry inside a transaction and commits it, then reads it back by GUID to
        /// learn its ID, and only then inserts the unsaved field changes that need that ID.
        /// </summary>
        public void Save(OleDbConnection Connection)
        {
            // A new GUID is generated on every call but is used only when inserting; an update
            // keeps the entry's existing GUID.
            Guid _newGUID = Guid.NewGuid();
            Audit newaudit;
            OleDbTransaction tran;
            using (OleDbCommand Command = Connection.CreateCommand())
            {
                if (this.ID != null)
                {
                    Command.CommandText = "UPDATE Audit SET AuditTypeID = @AuditTypeID, AuditActionID = @AuditActionID, [Datestamp] = @Datestamp, Username = @Username, Metadata = @Metadata, [GUID] = @GUID WHERE (ID = @ID)";
                }
                else
                {
                    // The GUID is assigned before the query text is built, so the INSERT stores
                    // the same value that the read-back searches for.
                    GUID = _newGUID.ToString();
                    Command.CommandText = "INSERT INTO Audit (AuditTypeID, AuditActionID, [Datestamp], Username, Metadata, [GUID]) " +
                        "VALUES(@AuditTypeID, @AuditActionID, @Datestamp, @Username, @Metadata, @GUID)";
                }

                // Null username and metadata are stored as empty strings, matching the "'' means
                // no filter" convention that Get uses.
                if (Metadata == null)
                {
                    Metadata = "";
                }

                if (Username == null)
                {
                    Username = "";
                }

                Command.CommandType = CommandType.Text;
                // Only the UPDATE text contains "@ID"; for an insert this replacement changes
                // nothing.
                Command.CommandText = Command.CommandText.Replace("@ID", ID.ToString());
                Command.CommandText = Command.CommandText.Replace("@AuditTypeID", AuditTypeID.ToString());
                Command.CommandText = Command.CommandText.Replace("@AuditActionID", AuditActionID.ToString());
                // The timestamp is written into the text as a quoted "yyyy-MM-dd HH:mm:ss" literal
                // instead of being bound as a parameter.
                Command.CommandText = Command.CommandText.Replace("@Datestamp",
                    "'" + Datestamp.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                // The UPDATE and INSERT texts both list the three string markers in the order
                // username, metadata, GUID, so one parameter order serves both.
                Command.CommandText = Command.CommandText.Replace("@Username", "?");
                Command.CommandText = Command.CommandText.Replace("@Metadata", "?");
                Command.CommandText = Command.CommandText.Replace("@GUID", "?");
                // Added in positional order to match the "?" markers written just above.
                Command.Parameters.AddWithValue("@Username", Username);
                Command.Parameters.AddWithValue("@Metadata", Metadata);
                Command.Parameters.AddWithValue("@GUID", GUID);

                // The command is attached to the transaction, and the transaction is committed
                // before the read-back, which uses a separate connection.
                tran = Connection.BeginTransaction();
                Command.Connection = Connection;
                Command.Transaction = tran;
                Command.ExecuteNonQuery();
                tran.Commit();
                // Fetch the audit information
                string sguid = GUID;
                // This Get overload opens its own connection. Because its Include flags default to
                // false, no type filter is applied and only the GUID selects the row.
                newaudit = Get(IncludeData: false, GUID: sguid).FirstOrDefault();
                if (newaudit == null)
                {
                    // If the committed row is not yet visible, the code waits half a second and
                    // tries once more. If it is still missing, ID stays as it was and no field
                    // changes are saved.
                    System.Threading.Thread.Sleep(500);
                    string sguid2 = GUID;
                    newaudit = Get(IncludeData: false, GUID: sguid2).FirstOrDefault();
                }

                // Save the data too
                if (newaudit != null)
                {

                    // For an insert this is the ID the database assigned; for an update it is the
                    // same ID already held.
                    ID = newaudit.ID;
                    if (this.Data != null && this.Data.Count > 0)
                    {
                        foreach (AuditData d in this.Data)
                        {
                            // Each field change not yet stored is linked to the ID just read
                            // back before it is inserted.
                            if (d.ID == null)
                            {
                                d.AuditID = (int)ID;
                                d.Save(Connection);
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Lookup of action names by ID; the constants give fixed IDs to the actions that the code
    /// refers to.
    /// </summary>
    public sealed class AuditAction
    {
        #region "Constants"
        public const int ACTION_ADDED = 1;
        public const int ACTION_REMOVED = 2;
        public const int ACTION_SELECTED = 3;
        public const int ACTION_DESELECTED = 4;
        public const int ACTION_PERCENTAGE = 5;
        public const int ACTION_VALUE = 6;
        public const int ACTION_FIELD = 7;
        public const int ACTION_ASSIGNED = 8;
        public const int ACTION_ZIPPASSWORD = 9;
        public const int ACTION_RPTPASSWORD = 10;
        /// <summary>
        /// Aliases for the constants above. For example, Added, New, Created and
        /// AddReportToTemplate all equal 1, so these names can be used interchangeably.
        /// </summary>
        public const int Added = ACTION_ADDED, New = ACTION_ADDED, Created = ACTION_ADDED, AddReportToTemplate = ACTION_ADDED,
            Removed = ACTION_REMOVED, Deleted = ACTION_REMOVED, RemoveReportFromTemplate = ACTION_REMOVED, FieldPercentage = ACTION_PERCENTAGE,
            FieldValue = ACTION_VALUE, ModifyReportPack = ACTION_FIELD, ChangeReportPackPassword = ACTION_ZIPPASSWORD, ChangeReportPassword = ACTION_RPTPASSWORD;
        #endregion

        public int? ID { get; set; }
        public string Name { get; set; }


        public AuditAction()
        {
            this.Name = "";
        }


        /// <summary>
        /// Actions are stored in the ProductObvezoSystem database, not the DashboardLog one that
        /// holds the entries.
        /// </summary>
        public static List<AuditAction> Get(int ID = -1, string Name = "")
        {

            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.ProductObvezoSystem))
            {
                return(Get(Connection, ID, Name));
            }
        }


        /// <summary>
        /// Returns actions sorted by name. An ID of -1 and an empty Name each disable their filter,
        /// so the defaults return every action.
        /// </summary>
        public static List<AuditAction> Get(OleDbConnection Connection, int ID = -1, string Name = "")
        {
            List<AuditAction> list = new List<AuditAction>();
            List<OleDbParameter> paras = new List<OleDbParameter>();
            AuditAction item;

            using (OleDbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = "SELECT ID, Name " +
                                    "FROM AuditAction WHERE (@ID = -1 OR ID = @ID) AND (@Name = '' OR Name = @Name) " +
                                    "ORDER BY Name ASC";
                Command.CommandType = CommandType.Text;

                // The integer ID is written straight into the text; the name goes through
                // positional parameters.
                Command.CommandText = Command.CommandText.Replace("@ID", ID.ToString());
                Command.CommandText = Command.CommandText.Replace("@Name", "?");
                // The name appears twice in the query, so it is bound twice, in the order of the
                // markers.
                Command.Parameters.AddWithValue("@Name1", Name);
                Command.Parameters.AddWithValue("@Name2", Name);

                using (OleDbDataAdapter Adapter = new OleDbDataAdapter(Command))
                using (DataTable Table = new DataTable())
                {
                    Adapter.Fill(Table);

                    if (Table != null & Table.Rows.Count > 0)
                    {
                        foreach (DataRow row in Table.Rows)
                        {
                            item = new AuditAction();
                            item.ID = (int)row["ID"];
                            item.Name = row["Name"].ToString();

                            list.Add(item);
                        }
                    }
                }
            }

            return (list);
        }


        /// <summary>
        /// Opens a connection of the same category that Get uses for actions.
        /// </summary>
        public void Save()
        {
            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.ProductObvezoSystem))
            {
                Save(Connection);
            }
        }


        /// <summary>
        /// Updates the name when ID is set and inserts a new row otherwise; in both cases it then
        /// refreshes ID from the database.
        /// </summary>
        public void Save(OleDbConnection Connection)
        {
            using (OleDbCommand Command = Connection.CreateCommand())
            {
                if (this.ID != null)
                {
                    Command.CommandText = "UPDATE AuditAction SET [Name] = @Name WHERE (ID = @ID)";
                }
                else
                {
                    Command.CommandText = "INSERT INTO AuditAction ([Name]) " +
                        "VALUES(@Name)";
                }

                Command.CommandType = CommandType.Text;
                // Only the UPDATE text contains "@ID"; for an insert this replacement changes
                // nothing.
                Command.CommandText = Command.CommandText.Replace("@ID", ID.ToString());
                Command.CommandText = Command.CommandText.Replace("@Name", "?");
                Command.Parameters.AddWithValue("@Name", Name);

                Command.ExecuteNonQuery();

                // Looks the row up again by name on a new connection and takes the first match. If
                // names repeat, any row with that name may supply the ID; if no row matches,
                // FirstOrDefault returns null and reading ID throws.
                this.ID = Get(-1, this.Name).FirstOrDefault().ID;
            }
        }
    }


    /// <summary>
    /// Message template for one type and action pair, holding the "$" placeholders that
    /// Audit.Message fills.
    /// </summary>
    public sealed class AuditActionTemplate
    {
        public int AuditTypeID { get; set; }
        public string AuditTypeName { get; set; }
        public int AuditActionID { get; set; }
        public string AuditActionName { get; set; }
        public string Template { get; set; }


        public AuditActionTemplate()
        {
            this.AuditTypeName = "";
            this.AuditActionName = "";
            this.Template = "";
        }


        public static List<AuditActionTemplate> Get(int AuditTypeID = -1, int AuditActionID = -1)
        {

            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.ProductObvezoSystem))
            {
                return(Get(Connection, AuditTypeID, AuditActionID));
            }
        }


        /// <summary>
        /// Joins the template rows to the action and type tables to return their names. An inner
        /// join drops any template whose action or type row is missing; -1 disables either ID
        /// filter.
        /// </summary>
        public static List<AuditActionTemplate> Get(OleDbConnection Connection, int AuditTypeID = -1, int AuditActionID = -1)
        {
            List<AuditActionTemplate> list = new List<AuditActionTemplate>();
            List<OleDbParameter> paras = new List<OleDbParameter>();
            AuditActionTemplate item;
            using (OleDbCommand Command = Connection.CreateCommand())
            {
                Command.CommandText = "SELECT AuditTypeID, AuditType.Name AS AuditTypeName, AuditActionID, AuditAction.Name AS AuditActionName, " +
                            "Template FROM (AuditActionTemplate INNER JOIN AuditAction ON AuditAction.ID = AuditActionTemplate.AuditActionID) " +
                            "INNER JOIN AuditType ON AuditType.ID = AuditActionTemplate.AuditTypeID " +
                            "WHERE (@AuditTypeID = -1 OR AuditTypeID = @AuditTypeID) AND (@AuditActionID = -1 OR AuditActionID = @AuditActionID)";
                Command.CommandType = CommandType.Text;
                // Both filters are integers written straight into the text, so this query binds no
                // parameters.
                Command.CommandText = Command.CommandText.Replace("@AuditTypeID", AuditTypeID.ToString());
                Command.CommandText = Command.CommandText.Replace("@AuditActionID", AuditActionID.ToString());

                using (OleDbDataAdapter Adapter = new OleDbDataAdapter(Command))
                using (DataTable Table = new DataTable())
                {
                    Adapter.Fill(Table);

                    if (Table != null & Table.Rows.Count > 0)
                    {
                        foreach (DataRow row in Table.Rows)
                        {
                            item = new AuditActionTemplate();
                            item.AuditTypeID = (int)row["AuditTypeID"];
                            item.AuditTypeName = row["AuditTypeName"].ToString();
                            item.AuditActionID = (int)row["AuditActionID"];
                            item.AuditActionName = row["AuditActionName"].ToString();
                            item.Template = row["Template"].ToString();

                            list.Add(item);
                        }
                    }
                }
            }

            return (list);
        }


        /// <summary>
        /// Opens a connection of the same category that Get uses for templates.
        /// </summary>
        public void Save()
        {
            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.ProductObvezoSystem))
            {
                Save(Connection);
            }
        }


        /// <summary>
        /// Stores the template keyed by its type and action pair. It updates the template text when
        /// that pair already exists and inserts a new row otherwise.
        /// </summary>
        public void Save(OleDbConnection Connection)
        {
            using (OleDbCommand Command = Connection.CreateCommand())
            {

                // This existence check runs through Get on its own connection, not on the
                // connection passed in.
                AuditActionTemplate modtemplate = Get(this.AuditTypeID, this.AuditActionID).FirstOrDefault();
                if (modtemplate != null)
                {
                    Command.CommandText = "UPDATE AuditActionTemplate SET [Template] = @Template WHERE (AuditTypeID = @AuditTypeID) AND " +
                        "(AuditActionID = @AuditActionID)";
                }
                else
                {
                    Command.CommandText = "INSERT INTO AuditActionTemplate (AuditTypeID, AuditActionID, Template) " +
                        "VALUES(@AuditTypeID, @AuditActionID, @Template)";
                }



                Command.CommandType = CommandType.Text;
                Command.CommandText = Command.CommandText.Replace("@AuditTypeID", AuditTypeID.ToString());
                Command.CommandText = Command.CommandText.Replace("@AuditActionID", AuditActionID.ToString());
                // The template text is the only value bound as a parameter; both IDs are written
                // into the SQL text.
                Command.CommandText = Command.CommandText.Replace("@Template", "?");
                Command.Parameters.AddWithValue("@Template", Template);

                Command.ExecuteNonQuery();
            }
        }
    }


    /// <summary>
    /// One changed field of an audit entry, with its old and new values as strings.
    /// </summary>
    public sealed class AuditData
    {
        public int? ID { get; set; }
        /// <summary>
        /// The owning entry's ID; Audit.Save sets it just before saving, and Audit.Get uses it to
        /// attach rows to their entry.
        /// </summary>
        public int AuditID { get; set; }
        public string AuditField { get; set; }
        public string AuditFrom { get; set; }
        public string AuditTo { get; set; }


        public AuditData()
        {
            this.AuditField = "";
            this.AuditFrom = "";
            this.AuditTo = "";
        }


        /// <summary>
        /// Opens a DashboardLog connection for the duration of the query.
        /// </summary>
        public static List<AuditData> Get(List<int> AuditIDs = null)
        {
            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                return(Get(Connection, AuditIDs));
            }
        }


        /// <summary>
        /// Builds an IN list from the given IDs. A null or empty list adds no WHERE clause, so
        /// every AuditData row is returned.
        /// </summary>
        public static List<AuditData> Get(OleDbConnection Connection, List<int> AuditIDs = null)
        {
            List<AuditData> list = new List<AuditData>();
            AuditData item;

            using (OleDbCommand Command = Connection.CreateCommand())
            {
                string command = "SELECT ID, AuditID, AuditField, AuditFrom, AuditTo FROM AuditData";

                if (AuditIDs != null && AuditIDs.Count > 0)
                {
                    command += " WHERE AuditID IN (";
                    foreach(int id in AuditIDs)
                    {
                        command += id.ToString() + ",";
                    }
                    // Removes the trailing comma. For example, IDs 3 and 7 produce " WHERE AuditID
                    // IN (3,7);".
                    command = command.TrimEnd(',');
                    command += ");";
                }

                Command.CommandText = command;

                Command.CommandType = CommandType.Text;

                using (OleDbDataAdapter Adapter = new OleDbDataAdapter(Command))
                using (DataTable Table = new DataTable())
                {
                    Adapter.Fill(Table);

                    if (Table != null & Table.Rows.Count > 0)
                    {
                        foreach (DataRow row in Table.Rows)
                        {
                            item = new AuditData();
                            item.ID = (int)row["ID"];
                            item.AuditID = (int)row["AuditID"];
                            item.AuditField = row["AuditField"].ToString();
                            item.AuditFrom = row["AuditFrom"].ToString();
                            item.AuditTo = row["AuditTo"].ToString();

                            list.Add(item);
                        }
                    }
                }
            }

            return (list);
        }


        /// <summary>
        /// Opens a DashboardLog connection for the duration of the insert.
        /// </summary>
        public void Save()
        {
            using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                Save(Connection);
            }
        }


        /// <summary>
        /// Inserts this change with AuditID written into the text and the three strings bound as
        /// parameters.
        /// </summary>
        public void Save(OleDbConnection Connection)
        {
            string _command = "INSERT INTO AuditData ([AuditID], AuditField, AuditFrom, AuditTo) VALUES(@AuditID, " +
                "@AuditField, @AuditFrom, @AuditTo)";
            _command = _command.Replace("@AuditID", AuditID.ToString());
            // Each of the three strings is cut to its first 50 characters. The truncation is
            // written back to the object's own properties, so a 60-character value keeps only its
            // first 50 characters afterward.
            if (AuditField.Length > 50)
            {
                AuditField = AuditField.Substring(0, 50);
            }
            if (AuditFrom.Length > 50)
            {
                AuditFrom = AuditFrom.Substring(0, 50);
            }
            if (AuditTo.Length > 50)
            {
                AuditTo = AuditTo.Substring(0, 50);
            }
            // The three "?" markers appear in the order field, from, to, and the parameters below
            // are added in the same order.
            _command = _command.Replace("@AuditField", "?");
            _command = _command.Replace("@AuditFrom", "?");
            _command = _command.Replace("@AuditTo", "?");

            using (OleDbCommand Command = Connection.CreateCommand())
            {
                // The INSERT text is set only when ID is null; the caller in Audit.Save passes
                // only changes whose ID is null.
                if (this.ID == null)
                {
                    Command.CommandText = _command;
                }
                Command.CommandType = CommandType.Text;
                Command.Parameters.AddWithValue("@AuditField", AuditField);
                Command.Parameters.AddWithValue("@AuditFrom", AuditFrom);
                Command.Parameters.AddWithValue("@AuditTo", AuditTo);

                Command.ExecuteNonQuery();
            }
        }
    }
}
