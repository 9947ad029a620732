/*
 * Builds Access SQL text for repository objects by looking up a spec keyed by the repository's
 * runtime type name; the spec gives a table or query name, a column list, a key, optional object
 * mappings and an optional sort order. The constructor fills these specs in the inherited
 * entitySpecs collection. Each public Build method finds the spec for the repository passed in,
 * hands its parts to a private builder that concatenates the statement, and wraps the result in a
 * QueryDefinition. Named queries come from a switch of statements with numbered placeholders.
 * ProviderSafeValue turns values into literals, both for inserts and updates and for those
 * placeholders.
 */
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using System;
using System.Linq;

namespace DaltaRen.Data.QueryBuilders
{
    /// <summary>
    /// E32access based query builder
    /// This class can assist you in populating all your queries with Access specific
    /// joins and table details.
    /// </summary>
    public class E32access1 : BaseQueryBuilder, IQueryBuilder
    {
        /// <summary>
        /// Registers one spec per repository, keyed by the repository's full type name, because
        /// every builder below finds its spec with repository.GetType().ToString(). A repository
        /// whose type name has no entry here cannot be turned into a query. SetValues takes the row
        /// source, the comma-separated column list and the key, with extra arguments in some
        /// entries.
        /// </summary>
        public E32access1()
        {
            entitySpecs["DaltaRen.Data.Repositories.BatchRepository"]
                .SetValues("Batches", "ID,Name,Description,CompanyGroupID", "ID");

            entitySpecs["DaltaRen.Data.Repositories.BatchTaskRepository"]
                .SetValues("BatchTasks", "ID,BatchID,TaskID,Sequence", "ID");

            entitySpecs["DaltaRen.Data.Repositories.ChecklistRepository"]
                .SetValues("CheckLists", "ID,Name,Description,ParentID,IsTemplate", "ID");

            // Square brackets are Access's identifier quoting, so Action is read as a column name,
            // and the bracketed form is what goes into select lists.
            entitySpecs["DaltaRen.Data.Repositories.ChecklistTaskRepository"]
                .SetValues("CheckListTasks", "ID,ChecklistID,TaskID,Sequence,Name,Description,[Action],DayOffset", "ID");

            entitySpecs["DaltaRen.Data.Repositories.CompanyRepository"]
                .SetValues("Companies", "ID,FullName,Archived,LastFPSSent,StagingDate,ReenrolDate,CISCompany,LastEPSSent,EmailAddress", "ID");

            // This entry passes a second column list and two further values. The second list
            // becomes the ObjectMappings string that the create and update builders split and pass
            // to AliasFields. Its position i lines up with column i of the first list.
            entitySpecs["DaltaRen.Data.Repositories.CompanyAssignmentRepository"]
                .SetValues("CompanyAssignments", "ID,CompanyID,OperatorID,TaxYear,PayFrequency,PayPeriod", "ID,CompanyID,OperatorID,TaxYear,PayFrequency,PayPeriod", "ID", "CompanyID,OperatorNo");

            entitySpecs["DaltaRen.Data.Repositories.CompanyGroupRepository"]
                .SetValues("CompanyGroups", "ID,Name", "ID");

            entitySpecs["DaltaRen.Data.Repositories.CompanyGroupCompanyRepository"]
                .SetValues("CompanyGroupCompanies", "ID,CompanyGRoupID,CompanyID", "ID");

            entitySpecs["DaltaRen.Data.Repositories.CompanyChecklistRepository"]
                .SetValues("CompanyCheckLists", "ID,CompanyID,ChecklistID,PayFrequency", "ID");

            entitySpecs["DaltaRen.Data.Repositories.RunBatchRepository"]
                .SetValues("RunBatches", "ID,BatchID,Status", "ID");

            entitySpecs["DaltaRen.Data.Repositories.RunBatchCompanyRepository"]
                .SetValues("RunBatchCompanies", "ID,RunBatchID,CompanyID,Completed", "ID");

            entitySpecs["DaltaRen.Data.Repositories.RunBatchCompanyTaskRepository"]
                .SetValues("RunBatchCompanyTasks", "ID,RunBatchCompanyID,TaskID,Completed", "ID");

            entitySpecs["DaltaRen.Data.Repositories.TaskRepository"]
                .SetValues("Tasks", "ID,TypeID,Name,Description,Sequence,RunType,Arg01,Arg02,Arg03,Arg04,Arg05,Arg06,Arg07,Arg08,Arg09,Arg10", "ID");

            entitySpecs["DaltaRen.Data.Repositories.TaskTypeRepository"]
                .SetValues("TaskTypes", "ID,Name,Description,Sequence", "ID");

            // SetValues returns the spec, so SortOrder can be set on it in the same statement.
            // This is the one entry here that sets a sort, so reads for this repository end in
            // "order by FullName".
            entitySpecs["DaltaRen.Data.Repositories.UserRepository"]
                .SetValues("Operators", "ID,FullName,GroupID", "ID")
                .SortOrder = "FullName";

            entitySpecs["DaltaRen.Data.Repositories.ReportPackReportRepository"]
                .SetValues("ReportPackReports", "ID,ReportID,ReportPackID,Name,ReportType,SortBy,DetailLevel,OutputToPrinter,OutputToPDF,OutputToExcel,OutputToExcelDataOnly,OutputToWord,ReportPassword,NumberOfCopies,PrinterName,BACSOutputFolder,UseOpenPayslips,UseOpenSpace,IsRTIReport,UseMyePayWindow", "ID");

            entitySpecs["DaltaRen.Data.Repositories.ReportPackRepository"]
                .SetValues("ReportPacks", "ID,ReportPackTemplateID,ReportPackType,Zipped,ZipPassword,OutputFolder,EmailSubject,EmailBody,EmailSignature,EmailReplyToAddress,EmailAddress,DistributionPrint,DistributionEmail,DistributionSave,UseClientEmailAddress,DefaultSubFolders", "ID");

            entitySpecs["DaltaRen.Data.Repositories.ReportPackTemplateRepository"]
                .SetValues("ReportPackTemplates", "ID,Name,CompanyID", "ID");

            entitySpecs["DaltaRen.Data.Repositories.ReportRecordFromPayrollRepository"]
                .SetValues("DefaultReportTable", "ID,Type,Description,AddReportToBureau", "ID");

            // The two lists line up by position. Position 1 pairs the column OperatorID with the
            // mapping UserID, and position 7 pairs Hierarchy with OrganisationalHierarchy, so
            // callers can use the mapping names while the table keeps its own column names.
            entitySpecs["DaltaRen.Data.Repositories.UserSettingsRepository"]
                .SetValues("OperatorDashboardSettings", "ID,OperatorID,JobTitle,PayFrequency,PayPeriod,TaxYear,AllowReAssign,Hierarchy,LandingPageIndex,LandingTaskType,LandingTaskUserID",
                                   "ID,UserID,JobTitle,PayFrequency,PayPeriod,TaxYear,AllowReAssignment,OrganisationalHierarchy,LandingPageIndex,LandingTaskType,LandingTaskUserID", "ID",
                                   "OperatorNO");

            // Read queries only do "select columns from entity", so an entry can name any row
            // source Access can select from, not only a table. This one keys on TaskID rather than
            // ID.
            entitySpecs["DaltaRen.Data.Repositories.CompanyChecklistTaskRepository"]
                .SetValues("qryCompanyPeriodTasksProgress",
                @"PeriodID,DueDate,DueIn,ChecklistTaskID,TaskID,Sequence,TaskName,TaskDescription,RunType,Status,LastUpdate,OperatorID,FullName",
                "TaskID");

            entitySpecs["DaltaRen.Data.Repositories.ChecklistTaskAuditRepository"]
                .SetValues("ChecklistTaskAudit",
                "ID,PeriodID,ChecklistTaskID,Status,OperatorID,LastUpdate", "ID");

            entitySpecs["DaltaRen.Data.Repositories.ErrorWarningRepository"]
                .SetValues("ErrorsWarnings", "ID,ParentID,CompanyID,IsError,RaisedOn,TaxYear,PayFrequency,PayPeriod,Details,Employee,IsResolved,ResolvedBy,ResolvedOn,RunBatchId,Activity,RaisedBy", "ID");

            entitySpecs["DaltaRen.Data.Repositories.ChecklistAssignmentRepository"]
                   .SetValues("qryCompanyChecklistAssignments", "CompanyID,ClientName,PayFrequency,AssignedTo", "CompanyID");

            // This entry and the next use the same table and column list as the
            // ErrorWarningRepository entry, so all three repositories read and write the same
            // rows.
            entitySpecs["DaltaRen.Data.Repositories.ConfigAuditRepository"]
                .SetValues("ErrorsWarnings", "ID,ParentID,CompanyID,IsError,RaisedOn,TaxYear,PayFrequency,PayPeriod,Details,Employee,IsResolved,ResolvedBy,ResolvedOn,RunBatchId,Activity,RaisedBy", "ID");

            entitySpecs["DaltaRen.Data.Repositories.ClientAuditRepository"]
                .SetValues("ErrorsWarnings", "ID,ParentID,CompanyID,IsError,RaisedOn,TaxYear,PayFrequency,PayPeriod,Details,Employee,IsResolved,ResolvedBy,ResolvedOn,RunBatchId,Activity,RaisedBy", "ID");

            entitySpecs["DaltaRen.Data.Repositories.HMRCMessageRepository"]
                .SetValues("HMRCMessagesLog", "ID,CompanyNo,EmployeeNo,FormType,OperatorName,EmployeeCode,EmployeeName,NINO,DateDownloaded,IsProcessed,ProcessedDate,IsMatched", "ID");

            entitySpecs["DaltaRen.Data.Repositories.CompanyVariancesRepository"]
                .SetValues("CompanyVariances", "ID,CompanyID,VarianceTemplateID,PayFrequency", "ID");

            entitySpecs["DaltaRen.Data.Repositories.VarianceTemplateRepository"]
                .SetValues("VarianceTemplates", "ID,Name,Description,IsTemplate", "ID");

            entitySpecs["DaltaRen.Data.Repositories.VarianceTemplateVariancesRepository"]
                .SetValues("VarianceTemplateVariances", "ID,VarianceTemplateID,VarianceID,Sequence,DifferencePercentage,DifferenceValue,IsIncluded", "ID");

            entitySpecs["DaltaRen.Data.Repositories.VarianceRepository"]
                .SetValues("Variances", "ID,Name,Description,Sequence", "ID");

            entitySpecs["DaltaRen.Data.Repositories.TaskListRepository"]
              .SetValues("qryTaskListViewProgress", "CompanyID,CompanyName,OperatorName,PeriodID,ChecklistID,DueDate,TaskID,Sequence,TaskName,RunType,AuditTaskID,Status", "TaskID");

            entitySpecs["DaltaRen.Data.Repositories.ClientListRepository"]
             .SetValues("qryCheckListViewProgress", "CompanyID,CompanyName,LastFPSSent,LastEPSSent,StagingDate,ReenrolDate,OperatorName,TempOperatorName,ChecklistID,TaskID,Sequence,TaskName,Action,RunType,Status", "TaskID");

            entitySpecs["DaltaRen.Data.Repositories.TaskLogRepository"]
             .SetValues("qryTaskLogViewProgress", "ChecklistTaskAuditID,CompanyID,CompanyName,TaskName,RunType,Status,LastUpdate,OperatorName", "ChecklistTaskAuditID");
        }

        #region Standard CRUD Queries

        /// <summary>
        /// Builds a read query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <returns></returns>
        public QueryDefinition BuildReadQuery<T>(T repository) where T : class
        {
            // Passes an empty conditions string, which BaseReadQuery takes as "no where clause",
            // so every row of the entity is selected.
            return new QueryDefinition(BaseRepositoryReadQuery(repository, ""));
        }

        /// <summary>
        /// Builds a read query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public QueryDefinition BuildReadQuery<T>(T repository, string conditions) where T : class
        {
            // conditions is appended after " where " exactly as given. Only values passed through
            // the fields/values arrays or named-query parameters are escaped by ProviderSafeValue.
            return new QueryDefinition(BaseRepositoryReadQuery(repository, conditions));
        }

        /// <summary>
        /// Builds a create query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="fields"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public QueryDefinition BuildCreateQuery<T>(T repository, string[] fields, object[] values) where T : class
        {
            // fields and values are parallel arrays. The insert walks fields by index and reads
            // values[i] for each one, so values must have at least as many entries as fields.
            return new QueryDefinition(BaseRepositoryCreateQuery(repository, fields, values));
        }

        /// <summary>
        /// Builds a update query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="fields"></param>
        /// <param name="values"></param>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public QueryDefinition BuildUpdateQuery<T>(T repository, string[] fields, object[] values, string conditions) where T : class
        {
            // As with inserts, fields and values are matched by index. An empty conditions string
            // produces an update with no where clause, which applies to every row.
            return new QueryDefinition(BaseRepositoryUpdateQuery(repository, fields, values, conditions));
        }

        /// <summary>
        /// Builds a delete query for the specified repository
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="repository"></param>
        /// <param name="conditions"></param>
        /// <returns></returns>
        public QueryDefinition BuildDeleteQuery<T>(T repository, string conditions) where T : class
        {
            // An empty conditions string produces "delete from entity" with no where clause, which
            // removes every row of the entity.
            return new QueryDefinition(BaseRepositoryDeleteQuery(repository, conditions));
        }

        /// <summary>
        /// Builds a named query from the available ones
        /// </summary>
        /// <param name="namedQuerry"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public QueryDefinition NamedReadQuery(NamedReadQuerries namedQuerry, params object[] parameters)
        {
            // The named statement is looked up first, and its {n} placeholders are then replaced
            // with the escaped parameters in call order. An enum value with no case gives an empty
            // query string.
            return new QueryDefinition(
                SubstitueParameters(GetNamedReadQuery(namedQuerry), parameters));
        }


        #endregion

        #region Basic CRUD helpers

        /// <summary>
        /// Turns one value into an Access SQL literal. Null becomes the keyword NULL. Strings and
        /// chars have each single quote doubled and are wrapped in StringDelimater, so O'Neil
        /// becomes O''Neil inside the delimiters. DateTime values are written month-first and
        /// wrapped in DateTimeDelimater. Any other type is written with ToString() unchanged, so a
        /// bool gives True or False and a number gives its digits.
        /// </summary>
        private string ProviderSafeValue(object value)
        {
            string result = "";
            if (value != null)
            {
                result = value.ToString();
                if (value is string) result = StringDelimater + result.Replace("'", "''") + StringDelimater;
                if (value is char) result = StringDelimater + result.Replace("'", "''") + StringDelimater;
                if (value is DateTime)
                {
                    // Month comes first here: 3 April at 14:05 gives 04/03/yyyy 14:05:00. It does
                    // not follow a day-first order.
                    result = ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss");
                    result = DateTimeDelimater + result + DateTimeDelimater;
                }
            }
            else
            {
                result = "NULL";
            }
            return result;
        }

        /// <summary>
        /// Placeholders are 1-based: {1} takes parameters[0], {2} takes parameters[1], and so on.
        /// Replace swaps every occurrence, so a placeholder used twice gets the same value twice.
        /// For parameters (5, "M") the text "OperatorID={1} and PayFrequency={2}" becomes
        /// OperatorID=5 and PayFrequency= followed by M in string delimiters. Placeholders beyond
        /// the number of parameters stay in the text. Null or empty parameters return the query
        /// unchanged.
        /// </summary>
        private string SubstitueParameters(String query, object[] parameters)
        {
            if (parameters != null && parameters.Length > 0)
            {
                for (int i = 1; i <= parameters.Length; i++)
                {
                    // "{1}" is not a substring of "{10}", so substituting lower numbers first
                    // leaves higher placeholders intact.
                    string lookupVal = "{" + i.ToString() + "}";
                    string substitueVal = ProviderSafeValue(parameters[i - 1]);
                    query = query.Replace(lookupVal, substitueVal);
                }
            }
            return query;
        }

        private string BaseRepositoryReadQuery<T>(T repository, string conditions) where T : class
        {
            // The runtime type, not T, picks the spec, so a derived repository needs its own entry
            // under its own type name.
            string repositoryName = repository.GetType().ToString();

            return BaseReadQuery(entitySpecs[repositoryName].Fields,
                                 entitySpecs[repositoryName].Entity,
                                 conditions,
                                 entitySpecs[repositoryName].SortOrder);
        }

        /// <summary>
        /// For the CompanyGroup spec with empty conditions this gives "select ID,Name from
        /// CompanyGroups". For the User spec it gives "select ID,FullName,GroupID from Operators
        /// order by FullName". Both null and empty sort orders are treated as "no order by".
        /// </summary>
        private string BaseReadQuery(string fieldList, string entity, string conditions, string sortorder)
        {
            string Query = "select " + fieldList;
            string From = " from " + entity;
            // Only the empty string suppresses the where clause. Any other text is placed after "
            // where " as written.
            string Where = (conditions == "" ? "" : " where " + conditions);
            string OrderBy = (sortorder == null || sortorder == "" ? "" : " order by " + sortorder);

            return Query + From + Where + OrderBy;
        }

        private string BaseRepositoryDeleteQuery<T>(T repository, string conditions) where T : class
        {
            string repositoryName = repository.GetType().ToString();

            return BaseDeleteQuery(entitySpecs[repositoryName].Entity, conditions);
        }

        /// <summary>
        /// Deletes by entity and conditions alone. The column list and mappings in the spec play no
        /// part.
        /// </summary>
        private string BaseDeleteQuery(string entity, string conditions)
        {
            string Where = (conditions == "" ? "" : " where " + conditions);

            return "delete from " + entity + Where;
        }

        private string BaseRepositoryCreateQuery<T>(T repository, string[] fields, object[] values) where T : class
        {
            string repositoryName = repository.GetType().ToString();

            // Both lists are split at commas so that index i of one pairs with index i of the
            // other. AliasFields receives them together with the caller's field names.
            string[] FullFieldList = entitySpecs[repositoryName].Fields.Split(',');
            string[] FieldMapping = entitySpecs[repositoryName].ObjectMappings.Split(',');

            // fields is passed by ref, so the array used for the insert below is whatever
            // AliasFields leaves in the variable, not necessarily the caller's original names.
            AliasFields(ref fields, FullFieldList, FieldMapping);

            return BaseCreateQuery(entitySpecs[repositoryName].Entity, fields, values);
        }

        private string BaseCreateQuery(string entity, string[] fields, object[] values)
        {
            string Insert = "insert into " + entity;
            string Columns = " (";
            string Values = " values (";
            string NewIds = "";

            // Columns and values are built in the same loop, so the column list and the value list
            // always have the same length and order. Fields {"Name","Description"} with values
            // {"Ops", null} give " (Name,Description)" and " values ('Ops',NULL)", with
            // StringDelimater around Ops.
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                Columns += (i == 0 ? "" : ",") + fields[i];
                Values += (i == 0 ? "" : ",") + ProviderSafeValue(values[i]);
            }

            Columns += ") ";
            Values += ")";

            // Adds a second statement after a null character, so the single string carries the
            // insert followed by a query for the highest ID in the same table. Whatever runs the
            // QueryDefinition has to treat the null character as the boundary between the two.
            NewIds = "\0 select max(ID) from " + entity;

            return Insert + Columns + Values + NewIds;
        }

        private string BaseRepositoryUpdateQuery<T>(T repository, string[] fields, object[] values, string conditions) where T : class
        {
            string repositoryName = repository.GetType().ToString();

            // The same splitting and aliasing as for inserts, so update field names go through the
            // same mapping as insert field names.
            string[] FullFieldList = entitySpecs[repositoryName].Fields.Split(',');
            string[] FieldMapping = entitySpecs[repositoryName].ObjectMappings.Split(',');

            AliasFields(ref fields, FullFieldList, FieldMapping);

            return BaseUpdateQuery(entitySpecs[repositoryName].Entity, fields, values, conditions);
        }

        private string BaseUpdateQuery(string entity, string[] fields, object[] values, string conditions)
        {
            string Update = "update " + entity;
            string Set = " set ";
            string Where = (conditions == "" ? "" : " where " + conditions);

            // Each pair becomes field=literal joined by commas. Fields {"Name","Sequence"} with
            // values {"X", 3} and conditions "ID=5" give "update entity set Name='X',Sequence=3
            // where ID=5", with StringDelimater shown here as a quote.
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                Set += (i == 0 ? "" : ",");
                Set += fields[i] + "=";
                Set += ProviderSafeValue(values[i]);
            }

            return Update + Set + Where;
        }
        #endregion


        #region Named Read Queries

        /// <summary>
        /// Returns a query for the specified namedQuerry
        /// </summary>
        /// <param name="namedQuerry"></param>
        /// <returns></returns>
        private string GetNamedReadQuery(NamedReadQuerries namedQuerry)
        {
            // result starts empty, so an enum value without a case returns "" to NamedReadQuery.
            // PermissionLike is only assigned in the permission cases that build a LIKE pattern in
            // code.
            string result = "";
            string PermissionLike;

            switch (namedQuerry)
            {
                case NamedReadQuerries.ErrorsCount:
                    // {1} to {3} are tax year, pay frequency and pay period. true and false are
                    // Access boolean literals, so this counts unresolved errors per company for
                    // that period. The next case is the same with IsError = false.
                    result = "select CompanyID,count(ID) as ErrorCount " +
                             "from ErrorsWarnings " +
                             "where IsError = true and IsResolved = false and TaxYear={1} and PayFrequency={2} and PayPeriod={3} " +
                             "Group By CompanyID";
                    break;
                case NamedReadQuerries.WarningsCount:
                    result = "select  CompanyID,count(ID) as WarningCount " +
                             "from ErrorsWarnings " +
                             "where IsError = false and IsResolved = false and TaxYear={1} and PayFrequency={2} and PayPeriod={3} " +
                             "Group By CompanyID";
                    break;
                case NamedReadQuerries.UpdateAssignedCompanies:
                    // This entry is an update, not a read, but it passes through the same
                    // placeholder substitution. It changes the operator on every
                    // CompanyAssignments row for the company, whatever their period.
                    result = "UPDATE  CompanyAssignments SET OperatorID = {1} WHERE CompanyID = {2}";
                    break;
                case NamedReadQuerries.UserAssignedCompanies:
                    // Rows with a null TaxYear are the company assignments with no period. The
                    // ForPeriod variants below instead match rows for one tax year, frequency and
                    // period.
                    result = "select CompanyID from CompanyAssignments where OperatorID = {1} and TaxYear is NULL";
                    break;
                case NamedReadQuerries.UserAssignedCompaniesForPeriod:
                    result = "select CompanyID from CompanyAssignments where OperatorID={1} and TaxYear={2} and PayFrequency={3} and PayPeriod={4}";
                    break;
                case NamedReadQuerries.UserReAssignedCompaniesForPeriod:
                    // The same period match, but with OperatorID<>{1}, so it returns the companies
                    // assigned to any other operator for that period.
                    result = "select CompanyID from CompanyAssignments where OperatorID<>{1} and TaxYear={2} and PayFrequency={3} and PayPeriod={4}";
                    break;
                case NamedReadQuerries.CompanyAssignment:
                    result = "select ID, OperatorID from CompanyAssignments where CompanyID={1} and TaxYear is NULL";
                    break;
                case NamedReadQuerries.CompanyTempAssignment:
                    result = "select ID, OperatorID from CompanyAssignments where CompanyID={1} and TaxYear={2} and PayFrequency={3} and PayPeriod={4}";
                    break;
                case NamedReadQuerries.CompaniesList:
                    result = "select ID from Companies";
                    break;
                case NamedReadQuerries.HasUserGroupDefaultPermissions:
                    {   
                        // Access needs an 50+ character pattern to run a like
                        PermissionLike = "______________________________________________________________________________________________1%";
                        // Each underscore in a LIKE pattern matches exactly one character. The
                        // pattern therefore tests the single character after the run of
                        // underscores for a 1, and % allows any tail. The LEN test lets shorter
                        // permission strings through as well. The row is returned only for groups
                        // with the stated access levels.
                        result = "select 1 as HasPermissions from Operators "
                               + "inner join OperatorGroups on Operators.GroupID = OperatorGroups.GroupID "
                               + "where (((Operators.ID)={1})"
                               + " AND (((OperatorGroups.DefaultPermissions) Like '" + PermissionLike + "') or (LEN(OperatorGroups.DefaultPermissions) < 95))"
                               + " AND ((OperatorGroups.UpperAccessLevel) = 9)"
                               + " AND ((OperatorGroups.LowerAccessLevel) = 0))";
                    }
                    break;
                case NamedReadQuerries.AllCompaniesExcludingRestricted:
                    {
                        // Access needs an 50+ character pattern to run a like
                        PermissionLike = "______________________________________________________________________________________________0%";
                        // The inner select collects the companies whose permission character,
                        // after the run of underscores, is 0 for the operator's group. Not In then
                        // returns every other company ID, including companies with no
                        // GroupCompanyPermissions row at all.
                        result = "select ID from Companies Where Id Not In (select GroupCompanyPermissions.CompanyID from Operators "
                               + "inner join (OperatorGroups inner join GroupCompanyPermissions on OperatorGroups.GroupID = GroupCompanyPermissions.GroupID) "
                               + "on Operators.GroupID = OperatorGroups.GroupID "
                               + "where (((Operators.ID)={1})"
                               + " AND ((GroupCompanyPermissions.Permissions) Like '" + PermissionLike + "'))"
                               + " AND ((GroupCompanyPermissions.UpperAccessLevel) = 9)"
                               + " AND ((GroupCompanyPermissions.LowerAccessLevel) = 0))";
                    }
                    break;
                case NamedReadQuerries.UserCompanyPermissions:
                    {
                        // Access needs an 50+ character pattern to run a like
                         PermissionLike = "______________________________________________________________________________________________1%";
                         // Like the default-permission check, but per company from
                         // GroupCompanyPermissions: a company is returned when its character after
                         // the underscores is 1, or when its permission string is shorter than the
                         // LEN limit.
                         result = "select GroupCompanyPermissions.CompanyID from Operators "
                               + "inner join (OperatorGroups inner join GroupCompanyPermissions on OperatorGroups.GroupID = GroupCompanyPermissions.GroupID) "
                               + "on Operators.GroupID = OperatorGroups.GroupID "
                               + "where (((Operators.ID)={1})"
                               + " AND (((GroupCompanyPermissions.Permissions) Like '" + PermissionLike + "') or (LEN(GroupCompanyPermissions.Permissions) < 95))"
                               + " AND ((GroupCompanyPermissions.UpperAccessLevel) = 9)"
                               + " AND ((GroupCompanyPermissions.LowerAccessLevel) = 0))";
                    }
                    break;
                case NamedReadQuerries.UserCompanyRestrictions:
                    {
                        // Access needs an 50+ character pattern to run a like
                        PermissionLike = "______________________________________________________________________________________________0%";
                        // The counterpart of UserCompanyPermissions. It lists companies whose
                        // character is 0, with no LEN alternative, so short permission strings
                        // never count as restrictions here.
                        result = "select GroupCompanyPermissions.CompanyID from Operators "
                               + "inner join (OperatorGroups inner join GroupCompanyPermissions on OperatorGroups.GroupID = GroupCompanyPermissions.GroupID) "
                               + "on Operators.GroupID = OperatorGroups.GroupID "
                               + "where (((Operators.ID)={1})"
                               + " AND ((GroupCompanyPermissions.Permissions) Like '" + PermissionLike + "')"
                               + " AND ((GroupCompanyPermissions.UpperAccessLevel) = 9)"
                               + " AND ((GroupCompanyPermissions.LowerAccessLevel) = 0))";
                    }
                    break;
                case NamedReadQuerries.HasPermission:
                    {
                        // {2} goes through ProviderSafeValue, so a string argument arrives quoted
                        // and becomes the LIKE pattern. The query returns the single value 'F'
                        // when any group row matches and 'T' when none does.
                        result = "SELECT IIF(COUNT(*) > 0, 'F', 'T') " +
                                "FROM OperatorGroups " +
                                "WHERE (GroupID = {1} " +
                                    "AND DefaultPermissions LIKE {2})";
                    }
                    break;
                case NamedReadQuerries.ErrorsList:
                    {
                        // Lists rather than counts the unresolved errors, with the same period
                        // placeholders as ErrorsCount, so each error ID comes with its company.
                        result = "select Id,CompanyID from ErrorsWarnings where IsError = true and IsResolved = false and TaxYear={1} and PayFrequency={2} and PayPeriod={3}";
                    }
                    break;
                case NamedReadQuerries.OperatorPeriodTasksSummaryByTask:
                    {
                        // This case and the two after it have no placeholders, so any parameters
                        // passed with them are left unused by the substitution.
                        result = "select Status, TaskCount from qryOperatorPeriodTasksSummaryByTask";
                    }
                    break;
                case NamedReadQuerries.OperatorPeriodTasksSummaryByClient:
                    {
                        result = "select CompanyID, TasksDoneCount, TotalTaskCount from qryOperatorPeriodTasksSummaryByClient";
                    }
                    break;
                case NamedReadQuerries.ClientTasksSummary:
                    {
                        result = "select DueDate, Clients, Tasks, CompletedTasks, RemainingTasks from qrySummaryProgress";
                    }
                    break;
                //{1}. Company ID {2}. Tax Year {3}. PayFrequency {4}. PayPeriod
                case NamedReadQuerries.ClientPayDate:
                    {
                        // The pieces are joined with spaces and "and" so that the text reads
                        // CompanyID={1} and TaxYear={2} and so on, returning the pay date for that
                        // single company and pay period.
                        result = "select PayDate from PayrollCalendar " + 
                                 "where CompanyID={1} " + "and " + "TaxYear={2} " + "and " + "PayFrequency={3} " + "and " + "PayPeriod={4}";
                    }
                    break;
            }

            // The placeholders are still in the text at this point. NamedReadQuery fills them in.
            return result;
        }
        #endregion

    }
}
