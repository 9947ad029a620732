/*
 * Loads, holds and saves one report definition row from a report table in the main OLE DB
 * database, and the table name is given at construction. The constructor fills defaults and then
 * reads the row with the matching Id. Read errors are logged and swallowed, so a missing row or a
 * failed read leaves the defaults in place, including Id 0. Save writes the current values back
 * inside a transaction. It chooses UPDATE when a row with the Id exists and INSERT otherwise. The
 * table named "Library" has no DisplayOrder column, and its library type column is LibraryType
 * instead of [Library Type].
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Database;
using System.Data.OleDb;
using System.Reflection;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.ConvertedItems
{
    public class ReportTableEntry
    {

        #region Properties
        /// <summary>
        /// This name is put straight into every SQL statement built here. It is also compared with
        /// "Library" to choose the column set.
        /// </summary>
        internal string ReportTableName { get; set; }
        internal int Id { get; set; }
        internal ReportType Type { get; set; }
        internal ReportLibraryType LibraryType { get; set; }
        internal string Description { get; set; }
        internal string ShortDescription { get; set; }
        internal SortOrder Order { get; set; }
        internal string Printer { get; set; }
        internal string Page1 { get; set; }
        internal string Page2 { get; set; }
        internal string Page3 { get; set; }
        internal string Page4 { get; set; }
        internal string Page5 { get; set; }
        internal string Page6 { get; set; }
        internal string Page7 { get; set; }
        internal string Page8 { get; set; }
        internal string Page9 { get; set; }
        internal string Page10 { get; set; }
        internal DisplayOrder DisplayOrder { get; set; }
        internal bool IsRollback { get; set; }
        internal bool IsCustomReport { get; set; }
        internal bool IsForMultipleCompanies { get; set; }
        internal bool isRTI { get; set; }
        internal bool IsBureau { get; set; }
        internal DetailLevel DetailLevel { get; set; }
        internal FavouritesGroup ClientGroup { get; set; }
        internal OutputFormat OutputFormat { get; set; }
        /// <summary>
        /// Each row LoadReport reads adds all ten page values, Page1 to Page10 in order, and empty
        /// pages are included.
        /// </summary>
        internal List<string> UtilisedPages
        {
            get;
            set;
        }

        internal string LastErrorMsg { get; set; }

        #endregion

        /// <summary>
        /// ReportTableName is set first because SetDefaults leaves it alone and LoadReport builds
        /// its SQL from it. SetDefaults runs before loading so that any property the load does not
        /// set keeps a known value.
        /// </summary>
        public ReportTableEntry(int reportId, string dbPath, string reportTableName)
        {
            ReportTableName = reportTableName;
            SetDefaults();
            LoadReport(reportId, dbPath);
        }

        private void SetDefaults()
        {
            Id = 0;
            Type = ReportType.Other;
            LibraryType = ReportLibraryType.None;
            Description = "";
            ShortDescription = "";
            Order = SortOrder.Code;
            Printer = "";
            Page1 = "";
            Page2 = "";
            Page3 = "";
            Page4 = "";
            Page5 = "";
            Page6 = "";
            Page7 = "";
            Page8 = "";
            Page9 = "";
            Page10 = "";
            // default(DisplayOrder) is the enum's zero value. For the Library table DisplayOrder
            // is never loaded, so it stays at this value.
            DisplayOrder = default(DisplayOrder);
            IsRollback = false;
            IsCustomReport = false;
            IsForMultipleCompanies = false;
            isRTI = false;
            IsBureau = false;
            DetailLevel = DetailLevel.Company;
            ClientGroup = FavouritesGroup.No_Group;
            OutputFormat = OutputFormat.PDF;
            UtilisedPages = new List<string>();
        }

        /// <summary>
        /// reportId is written into the SQL text. If the connection or the reader does not open, or
        /// any step throws, the properties keep their defaults and Id stays 0, which makes a later
        /// Save do nothing.
        /// </summary>
        private void LoadReport(int reportId, string dataPath)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            OleDbCommand dbCommand = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, dataPath, DBType.MainData))
                {
                    // Example: for a table named Reports the column list starts "Id,
                    // DisplayOrder,Type, [Library Type]", while for Library it starts "Id, Type,
                    // [LibraryType]".
                    string sql = "SELECT Id, " + ((ReportTableName != "Library") ? "DisplayOrder," : "") + 
                                     "Type, " + ((ReportTableName != "Library") ? "[Library Type]" : "[LibraryType]") + ", Description, ShortDescription, Order, Printer, Page1, Page2, Page3, Page4, Page5, Page6, Page7, Page8, Page9, Page10, RTI, IsCustomReport, IsForMultipleCompanies " +
                                   "FROM " + ReportTableName + " Where Id = " + reportId.ToString();

                    dbCommand = new OleDbCommand(sql, dbConnection);

                    if (DataAccess.OpenReader(dbConnection, ref dbReader, "", false, null, dbCommand))
                    {
                        // If more than one row matched, later rows overwrite the single-valued
                        // properties and add ten more UtilisedPages entries.
                        while (dbReader.Read())
                        {
                            Id = DataAccess.ReadDBInteger(dbReader["Id"]);
                            if (ReportTableName != "Library")
                                DisplayOrder = (DisplayOrder)DataAccess.ReadDBInteger(dbReader["DisplayOrder"]);
                            Type = (ReportType)DataAccess.ReadDBInteger(dbReader["Type"]);
                            // The column name is chosen the same way as in the SELECT so that the
                            // value can be read back.
                            LibraryType = (ReportLibraryType)DataAccess.ReadDBInteger(dbReader[(ReportTableName != "Library") ? "Library Type" : "LibraryType"]);
                            Order = (SortOrder)DataAccess.ReadDBInteger(dbReader["Order"]);
                            isRTI = DataAccess.ReadDBBool(dbReader["RTI"]);
                            IsCustomReport = DataAccess.ReadDBBool(dbReader["IsCustomReport"]);
                            IsForMultipleCompanies = DataAccess.ReadDBBool(dbReader["IsForMultipleCompanies"]);
                            Description = DataAccess.ReadDBString(dbReader["Description"]);
                            ShortDescription = DataAccess.ReadDBString(dbReader["ShortDescription"]);
                            Printer = DataAccess.ReadDBString(dbReader["Printer"]);
                            Page1 = DataAccess.ReadDBString(dbReader["Page1"]);
                            Page2 = DataAccess.ReadDBString(dbReader["Page2"]);
                            Page3 = DataAccess.ReadDBString(dbReader["Page3"]);
                            Page4 = DataAccess.ReadDBString(dbReader["Page4"]);
                            Page5 = DataAccess.ReadDBString(dbReader["Page5"]);
                            Page6 = DataAccess.ReadDBString(dbReader["Page6"]);
                            Page7 = DataAccess.ReadDBString(dbReader["Page7"]);
                            Page8 = DataAccess.ReadDBString(dbReader["Page8"]);
                            Page9 = DataAccess.ReadDBString(dbReader["Page9"]);
                            Page10 = DataAccess.ReadDBString(dbReader["Page10"]);

                            UtilisedPages.Add(Page1);
                            UtilisedPages.Add(Page2);
                            UtilisedPages.Add(Page3);
                            UtilisedPages.Add(Page4);
                            UtilisedPages.Add(Page5);
                            UtilisedPages.Add(Page6);
                            UtilisedPages.Add(Page7);
                            UtilisedPages.Add(Page8);
                            UtilisedPages.Add(Page9);
                            UtilisedPages.Add(Page10);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged only, so the constructor returns normally even when loading
                // fails.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
                dbCommand = null;
            }
        }


        /// <summary>
        /// An Id of 0 makes Save return without touching the database. The existence check, the
        /// write and the commit share one transaction. On failure the transaction is rolled back,
        /// the error is logged and then rethrown inside a new exception. The connection is closed
        /// in every case.
        /// </summary>
        public void Save(string dbPath)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;
            OleDbCommand dbCommand = null;

            try
            {
                if (Id == 0)
                    return;
                if (DataAccess.OpenConnection(ref dbConnection, dbPath, DBType.MainData))
                {
                    dbTransaction = dbConnection.BeginTransaction();

                    // The count runs inside the transaction, so the choice between update and
                    // insert belongs to the same unit of work as the write.
                    if (DataAccess.SelectCount(dbConnection, "SELECT Count(id) FROM " + ReportTableName + " Where Id = " + Id, dbTransaction) > 0)
                    {
                        // dbCommand is passed by value, so the command created inside the helper
                        // does not come back here and the local variable stays null.
                        UpdateReport(dbConnection, dbCommand, dbTransaction);
                    }
                    else
                    {
                        InsertReport(dbConnection, dbCommand, dbTransaction);
                    }

                    // Commit only runs if the connection opened. If it did not, dbTransaction stays
                    // null.
                    dbTransaction.Commit();
                }
            }
            catch (Exception e)
            {
                if (dbTransaction != null)
                    dbTransaction.Rollback();

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));

                // The original exception becomes InnerException, and its message is appended after
                // the class and method name.
                throw new Exception("Error in " + MethodBase.GetCurrentMethod().DeclaringType.Name + "::" + MethodBase.GetCurrentMethod().Name + ":" + e.Message, e);
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
                dbTransaction = null;
                dbCommand = null;
            }
        }


        /// <summary>
        /// OLE DB commands bind parameters by position, not by name. The AddWithValue calls must
        /// therefore follow the order of the placeholders in the VALUES list, and DisplayOrder is
        /// added only when its placeholder is present.
        /// </summary>
        private void InsertReport(OleDbConnection dbConnection, OleDbCommand dbCommand, OleDbTransaction dbTransaction)
        {
            string sql = "INSERT INTO " + ReportTableName + " (Id, " + ((ReportTableName != "Library") ? "DisplayOrder, " : "") + "Type, " + ((ReportTableName != "Library") ? "[Library Type]" : "[LibraryType]") + ", Description, ShortDescription, Order, Printer, Page1, Page2, Page3, Page4, Page5, Page6, Page7, Page8, Page9, Page10, IsCustomReport, IsForMultipleCompanies, RTI) " +
                               "Values (@Id, " + ((ReportTableName != "Library") ? "@DisplayOrder, " : "") + "@Type, @LibraryType, @Description, @ShortDescription, @Order, @Printer, @Page1, @Page2, @Page3, @Page4, @Page5, @Page6, @Page7, @Page8, @Page9, @Page10, @IsCustomReport, @IsForMultipleCompanies, @RTI)";
            dbCommand = new OleDbCommand(sql, dbConnection, dbTransaction);
            dbCommand.Parameters.AddWithValue("Id", Id);
            if (ReportTableName != "Library")
                dbCommand.Parameters.AddWithValue("DisplayOrder", DisplayOrder);
            dbCommand.Parameters.AddWithValue("Type", Type);
            // This parameter keeps the name LibraryType even though the column name changes. Only
            // its position matters.
            dbCommand.Parameters.AddWithValue("LibraryType", LibraryType);
            dbCommand.Parameters.AddWithValue("Description", Description);
            dbCommand.Parameters.AddWithValue("ShortDescription", ShortDescription);
            dbCommand.Parameters.AddWithValue("Order", Order);
            dbCommand.Parameters.AddWithValue("Printer", Printer);
            dbCommand.Parameters.AddWithValue("Page1", Page1);
            dbCommand.Parameters.AddWithValue("Page2", Page2);
            dbCommand.Parameters.AddWithValue("Page3", Page3);
            dbCommand.Parameters.AddWithValue("Page4", Page4);
            dbCommand.Parameters.AddWithValue("Page5", Page5);
            dbCommand.Parameters.AddWithValue("Page6", Page6);
            dbCommand.Parameters.AddWithValue("Page7", Page7);
            dbCommand.Parameters.AddWithValue("Page8", Page8);
            dbCommand.Parameters.AddWithValue("Page9", Page9);
            dbCommand.Parameters.AddWithValue("Page10", Page10);
            dbCommand.Parameters.AddWithValue("IsCustomReport", IsCustomReport);
            dbCommand.Parameters.AddWithValue("IsForMultipleCompanies", IsForMultipleCompanies);
            dbCommand.Parameters.AddWithValue("RTI", isRTI);
            DataAccess.Insert(dbConnection, "", "", "", dbTransaction, dbCommand);
        }

        private void UpdateReport(OleDbConnection dbConnection, OleDbCommand dbCommand, OleDbTransaction dbTransaction)
        {
            string sql = "Update " + ReportTableName + " Set " + ((ReportTableName != "Library") ? "DisplayOrder = @DisplayOrder, " : "") + "Type = @Type, " + ((ReportTableName != "Library") ? "[Library Type]" : "[LibraryType]") + " = @LibraryType, Description = @Description, ShortDescription = @ShortDescription, Order = @Order, Printer = @Printer, Page1 = @Page1, Page2 = @Page2, " +
                         "Page3 = @Page3, Page4 = @Page4, Page5 = @Page5, Page6 = @Page6, Page7 = @Page7, Page8 = @Page8, Page9 = @Page9, Page10 = @Page10, IsCustomReport = @IsCustomReport, IsForMultipleCompanies = @IsForMultipleCompanies, RTI = @RTI WHERE Id = @Id";

            dbCommand = new OleDbCommand(sql, dbConnection, dbTransaction);
            if (ReportTableName != "Library")
                dbCommand.Parameters.AddWithValue("DisplayOrder", DisplayOrder);
            dbCommand.Parameters.AddWithValue("Type", Type);
            dbCommand.Parameters.AddWithValue("LibraryType", LibraryType);
            dbCommand.Parameters.AddWithValue("Description", Description);
            dbCommand.Parameters.AddWithValue("ShortDescription", ShortDescription);
            dbCommand.Parameters.AddWithValue("Order", Order);
            dbCommand.Parameters.AddWithValue("Printer", Printer);
            dbCommand.Parameters.AddWithValue("Page1", Page1);
            dbCommand.Parameters.AddWithValue("Page2", Page2);
            dbCommand.Parameters.AddWithValue("Page3", Page3);
            dbCommand.Parameters.AddWithValue("Page4", Page4);
            dbCommand.Parameters.AddWithValue("Page5", Page5);
            dbCommand.Parameters.AddWithValue("Page6", Page6);
            dbCommand.Parameters.AddWithValue("Page7", Page7);
            dbCommand.Parameters.AddWithValue("Page8", Page8);
            dbCommand.Parameters.AddWithValue("Page9", Page9);
            dbCommand.Parameters.AddWithValue("Page10", Page10);
            dbCommand.Parameters.AddWithValue("IsCustomReport", IsCustomReport);
            dbCommand.Parameters.AddWithValue("IsForMultipleCompanies", IsForMultipleCompanies);
            dbCommand.Parameters.AddWithValue("RTI", isRTI);
            dbCommand.Parameters.AddWithValue("Id", Id);
            DataAccess.Update(dbConnection, "", dbTransaction, dbCommand);
        }
    }
}
