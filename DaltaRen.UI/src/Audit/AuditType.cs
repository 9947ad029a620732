/*
 * Reads and writes rows of the AuditType table over OLE DB, mapping each row onto an instance with
 * an ID, a Name and two type flags. The parameterless Get and Save open a connection for the
 * object-system category, pass it to their overloads, and dispose it once the call returns.
 * Callers that already hold a connection use the overloads directly. Save writes Name and then
 * reloads ID by name, so a newly inserted instance gets its database ID.
 */
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.UI.Invocation;

namespace DaltaRen.UI.Audit
{
    public sealed class AuditType
    {
        public const int TYPE_GROUPS_CONFIG = 1;
        public const int TYPE_BATCH_PROCESS_CONFIG = 2;
        public const int TYPE_CHECKLIST_CONFIG = 3;
        public const int TYPE_VARIANCE_CONFIG = 4;
        public const int TYPE_REPORT_PACK_CONFIG = 5;
        public const int TYPE_BUREAU_STRUCTURE_CONFIG = 6;
        public const int TYPE_REPORT_PACK_CLIENT = 7;
        public const int TYPE_VARIANCE_CLIENT = 8;
        public const int TYPE_CHECKLIST_CLIENT = 9;
        /// <summary>
        /// These are second names for existing codes, not new values: Company equals
        /// TYPE_VARIANCE_CONFIG (4) and ReportPack equals TYPE_REPORT_PACK_CLIENT (7), while codes
        /// 1 and 6 have no alias.
        /// </summary>
        public const int BatchesTasks = TYPE_BATCH_PROCESS_CONFIG, ChecklistConfig = TYPE_CHECKLIST_CONFIG, Company = TYPE_VARIANCE_CONFIG,
            ReportPackTemplate = TYPE_REPORT_PACK_CONFIG, ReportPack = TYPE_REPORT_PACK_CLIENT, CompanyVariance = TYPE_VARIANCE_CLIENT, ClientChecklist = TYPE_CHECKLIST_CLIENT;

        /// <summary>
        /// ID is null until the row exists in the database, and Save uses that to choose between
        /// UPDATE and INSERT.
        /// </summary>
        public int? ID { get; set; }
        public string Name { get; set; }
        public bool ConfigType { get; set; }
        public bool ClientType { get; set; }
        private InvocationProperties props { get; set; }

        public AuditType()
        {
            Name = "";
        }

        public static List<AuditType> Get(int ID = -1, string Name = "")
        {
            using (OleDbConnection con = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.ProductObvezoSystem))
            {
                return Get(con, ID, Name);
            }
        }
        public static List<AuditType> Get(OleDbConnection Connection, int ID = -1, string Name = "")
        {
            List<AuditType> types = new List<AuditType>();
            AuditType nextone;
            using (OleDbCommand command = Connection.CreateCommand())
            {
                // -1 and '' mean "no filter", because each condition is true for every row when
                // its sentinel is passed, so Get() with the defaults returns the whole table
                // sorted by Name.
                command.CommandText = "SELECT ID, Name, ConfigType, ClientType FROM AuditType WHERE (? = -1 OR ID = ?) AND (? = '' OR Name = ?) ORDER BY Name ASC";
                command.CommandType = System.Data.CommandType.Text;
                // OLE DB placeholders are positional, so ID and Name are each added twice in the
                // order of the four ? marks, and the parameter names are not matched.
                command.Parameters.Add("@ID1", OleDbType.Integer).Value = ID;
                command.Parameters.Add("@ID2", OleDbType.Integer).Value = ID;
                command.Parameters.Add("@Name1", OleDbType.VarWChar).Value = Name;
                command.Parameters.Add("@Name2", OleDbType.VarWChar).Value = Name;
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                {
                    using (System.Data.DataTable dt = new System.Data.DataTable())
                    {
                        adapter.Fill(dt);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in dt.Rows)
                            {
                                nextone = new AuditType();
                                // The direct casts need ID to come back as an integer and the
                                // flags as booleans, so a DBNull in any of these columns throws
                                // InvalidCastException.
                                nextone.ID = (int)row["ID"];
                                nextone.Name = row["Name"].ToString();
                                nextone.ConfigType = (bool)row["ConfigType"];
                                nextone.ClientType = (bool)row["ClientType"];
                                types.Add(nextone);
                            }
                        }
                    }
                }
            }
            return types;
        }

        public void Save()
        {
            using (OleDbConnection con = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.ProductObvezoSystem))
            {
                Save(con);
            }
        }
        public void Save(OleDbConnection Connection)
        {
            using (OleDbCommand command = Connection.CreateCommand())
            {
                if (ID != null)
                {
                    command.CommandText = @"UPDATE AuditType SET [Name] = ? WHERE (ID = ?)";
                }
                else
                {
                    command.CommandText = @"INSERT INTO AuditType ([Name]) VALUES(?)";
                }
                command.CommandType = System.Data.CommandType.Text;
                // Name is added before ID to match the placeholder order in the UPDATE, and the
                // INSERT has only this one parameter; the two flags are not written.
                command.Parameters.Add("@Name", OleDbType.VarWChar).Value = Name;
                if (ID != null)
                {
                    command.Parameters.Add("@ID", OleDbType.Integer).Value = ID.Value;
                }
                // ID is then read back by Name through the parameterless Get, which opens its own
                // connection. If several rows share the Name, the first in Name order supplies the
                // ID.
                command.ExecuteNonQuery();
                //refresh the ID so we can progress
                this.ID = Get(-1, Name).FirstOrDefault().ID;
            }
        }

    }
}
