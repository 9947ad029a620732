/*
 * Builds a SQL SELECT statement piece by piece. It keeps one text buffer per clause (select list,
 * from, where, group by, having, order by) and joins them in ToString. Each public Add or Try
 * method passes its arguments to a private helper. The helper turns blank strings into null, runs
 * ValidateSql for that one clause, and changes the buffer only if the check passes. Add forms
 * return the builder for chaining, while Try forms return whether the step passed. Every
 * validation run overwrites ValidationMessage, so it describes only the latest step.
 */
using System;
using System.Text;

namespace SQLCommandBuilder
{
    /// <summary>
    /// Each clause interface is implemented explicitly, so its Clear and Value are reachable only
    /// through the matching property below. The Add, Try and Clear methods are public on the class
    /// itself.
    /// </summary>
    internal class SQLCommandBuilder: ISelectClause, IFromClause, IWhereClause, IGroupByClause, IHavingClause, IOrderByClause
    {
        /// <summary>
        /// Selectors for validation and clearing, where each named clause is its own bit. Because
        /// all is zero it is tested by equality, since masking any value with zero can never match
        /// a clause bit.
        /// </summary>
        private enum eClauses
        {
            all = 0,
            select = 1,
            from = 2,
            where = 4,
            groupBy = 0x8,
            having = 0x10,
            orderBy = 0x20,
        };

        /// <summary>
        /// Every buffer starts as an empty string because the helpers and ToString call Trim and
        /// Length on them without null checks. Each clause property then points back at this same
        /// instance.
        /// </summary>
        public SQLCommandBuilder()
        {
            selectClause = "";
            fromClause = "";
            whereClause = "";
            groupByClause = "";
            havingClause = "";
            orderByClause = "";

            _SelectClause = this;
            _FromClause = this;
            _WhereClause = this;
            _GroupByClause = this;
            _HavingClause = this;
            _OrderByClause = this;
        }

        private ISelectClause _SelectClause { get; set; }
        /// <summary>
        /// Each of these read-only properties returns the builder itself, typed as one clause
        /// interface. For example, builder.WhereClause.Clear() empties only the where buffer and
        /// hands the builder back.
        /// </summary>
        public ISelectClause SelectClause
        {
            get
            {
                return _SelectClause;
            }
        }

        private IFromClause _FromClause { get; set; }
        public IFromClause FromClause
        {
            get
            {
                return _FromClause;
            }
        }

        private IWhereClause _WhereClause { get; set; }
        public IWhereClause WhereClause
        {
            get
            {
                return _WhereClause;
            }
        }

        private IGroupByClause _GroupByClause { get; set; }
        public IGroupByClause GroupByClause
        {
            get
            {
                return _GroupByClause;
            }
        }

        private IHavingClause _HavingClause { get; set; }
        public IHavingClause HavingClause
        {
            get
            {
                return _HavingClause;
            }
        }

        private IOrderByClause _OrderByClause { get; set; }
        public IOrderByClause OrderByClause
        {
            get
            {
                return _OrderByClause;
            }
        }

        /// <summary>
        /// Raw clause text without its keyword; ToString adds SELECT, FROM and the other keywords
        /// when it assembles the command.
        /// </summary>
        private string selectClause { get; set; }
        private string fromClause { get; set; }
        private string whereClause { get; set; }
        private string groupByClause { get; set; }
        private string havingClause { get; set; }
        private string orderByClause { get; set; }

        private string _ValidationMessage { get; set; }
        /// <summary>
        /// Null until the first validation, then written by every ValidateSql run: a reason after a
        /// failed check, a single space after a passing one. The join field check in AddFromClause
        /// also writes here directly.
        /// </summary>
        public string ValidationMessage
        {
            get
            {
                return _ValidationMessage;
            }
        }

        SQLCommandBuilder ISelectClause.Clear()
        {
            ClearElement(SQLCommandBuilder.eClauses.select);
            return this;
        }
        /// <summary>
        /// Setting Value replaces the select text exactly as given, with no blank handling or
        /// validation; later AddField calls append to it after a comma.
        /// </summary>
        string ISelectClause.Value
        {
            get
            {
                return selectClause;
            }
            set
            {
                selectClause = value;
            }
        }

        /// <summary>
        /// Adds one column to the select list; the overloads differ only in whether a source prefix
        /// and an alias are written, e.g. AddField("o", "Total", "t") appends o.Total as t. The
        /// validity result is dropped, so read ValidationMessage or use TryAddField to learn
        /// whether anything was added.
        /// </summary>
        public SQLCommandBuilder AddField(string field)
        {
            bool valid = true;
            return AddToSelectClause(ref valid, null, field, null);
        }

        public SQLCommandBuilder AddField(string field, string alias)
        {
            bool valid = true;
            return AddToSelectClause(ref valid, null, field, alias);
        }

        public SQLCommandBuilder AddField(string source, string field, string alias)
        {
            bool valid = true;
            return AddToSelectClause(ref valid, source, field, alias);
        }

        /// <summary>
        /// Same path as AddField, but it returns false when the field is null or whitespace, and in
        /// that case the select list is left as it was.
        /// </summary>
        public bool TryAddField(string field)
        {
            bool valid = true;
            AddToSelectClause(ref valid, null, field, null);
            return valid;
        }

        public bool TryAddField(string field, string alias)
        {
            bool valid = true;
            AddToSelectClause(ref valid, null, field, alias);
            return valid;
        }

        public bool TryAddField(string source, string field, string alias)
        {
            bool valid = true;
            AddToSelectClause(ref valid, source, field, alias);
            return valid;
        }

        SQLCommandBuilder IFromClause.Clear()
        {
            ClearElement(SQLCommandBuilder.eClauses.from);
            return this;
        }
        string IFromClause.Value
        {
            get
            {
                return fromClause;
            }
            set
            {
                fromClause = value;
            }
        }

        /// <summary>
        /// The one- and two-argument forms replace the whole from clause, while the join forms
        /// append onto the existing text, so calling a single-source form after a join discards the
        /// join text.
        /// </summary>
        public SQLCommandBuilder AddSource(string source)
        {
            bool valid = true;
            return AddFromClause(ref valid, source, null, null, null, null, null);
        }

        public SQLCommandBuilder AddSource(string source, string alias)
        {
            bool valid = true;
            return AddFromClause(ref valid, source, alias, null, null, null, null);
        }

        /// <summary>
        /// The single field name is used on both sides of the ON comparison, so both tables must
        /// have a column of that name.
        /// </summary>
        public SQLCommandBuilder AddSource(string source1, string join, string source2, string field)
        {
            bool valid = true;
            return AddFromClause(ref valid, source1, null, join, source2, field, null);
        }

        public SQLCommandBuilder AddSource(string source1, string alias1, string join, string source2, string field, string alias2)
        {
            bool valid = true;
            return AddFromClause(ref valid, source1, alias1, join, source2, field, alias2);
        }

        /// <summary>
        /// Returns false when the first source is blank, when a right source is given without a
        /// join, or when a join is given without a right source or a field; on false the from
        /// clause is unchanged.
        /// </summary>
        public bool TryAddSource(string source)
        {
            bool valid = true;
            AddFromClause(ref valid, source, null, null, null, null, null);
            return valid;
        }

        public bool TryAddSource(string source, string alias)
        {
            bool valid = true;
            AddFromClause(ref valid, source, alias, null, null, null, null);
            return valid;
        }

        public bool TryAddSource(string source1, string join, string source2, string field)
        {
            bool valid = true;
            AddFromClause(ref valid, source1, null, join, source2, field, null);
            return valid;
        }

        public bool TryAddSource(string source1, string alias1, string join, string source2, string field, string alias2)
        {
            bool valid = true;
            AddFromClause(ref valid, source1, alias1, join, source2, field, alias2);
            return valid;
        }

        SQLCommandBuilder IWhereClause.Clear()
        {
            ClearElement(SQLCommandBuilder.eClauses.where);
            return this;
        }
        string IWhereClause.Value
        {
            get
            {
                return whereClause;
            }
            set
            {
                whereClause = value;
            }
        }

        /// <summary>
        /// The condition is taken as the whole predicate: the field slot gets an empty string,
        /// which the helper turns into null, so nothing is written before the condition.
        /// </summary>
        public SQLCommandBuilder AddCondition(string logic, string condition)
        {
            bool valid = true;
            return AddWhereClause(ref valid, logic, null, "", condition, null, null);
        }

        /// <summary>
        /// Here expression fills the field slot and clause fills the condition slot, so
        /// AddCondition("AND", "Total", "&gt; 100") appends Total &gt; 100.
        /// </summary>
        public SQLCommandBuilder AddCondition(string logic, string expression, string clause)
        {
            bool valid = true;
            return AddWhereClause(ref valid, logic, null, expression, clause, null, null);
        }

        /// <summary>
        /// Writes source.field followed by the condition text; the six-argument form also writes a
        /// second source.field after the condition, as in o.CustomerId = c.Id.
        /// </summary>
        public SQLCommandBuilder AddCondition(string logic, string source, string field, string condition)
        {
            bool valid = true;
            return AddWhereClause(ref valid, logic, source, field, condition, null, null);
        }

        public SQLCommandBuilder AddCondition(string logic, string source1, string field1, string condition, string source2, string field2)
        {
            bool valid = true;
            return AddWhereClause(ref valid, logic, source1, field1, condition, source2, field2);
        }

        /// <summary>
        /// The Try forms return false only when the condition is null or whitespace, and then the
        /// where clause is not changed.
        /// </summary>
        public bool TryAddCondition(string logic, string condition)
        {
            bool valid = true;
            AddWhereClause(ref valid, logic, null, "", condition, null, null);
            return valid;
        }

        public bool TryAddCondition(string logic, string source, string field, string condition)
        {
            bool valid = true;
            AddWhereClause(ref valid, logic, source, field, condition, null, null);
            return valid;
        }

        public bool TryAddCondition(string logic, string source1, string field1, string condition, string source2, string field2)
        {
            bool valid = true;
            AddWhereClause(ref valid, logic, source1, field1, condition, source2, field2);
            return valid;
        }

        SQLCommandBuilder IGroupByClause.Clear()
        {
            ClearElement(SQLCommandBuilder.eClauses.groupBy);
            return this;
        }
        string IGroupByClause.Value
        {
            get
            {
                return groupByClause;
            }
            set
            {
                groupByClause = value;
            }
        }

        /// <summary>
        /// Appends one field to the comma-separated group by list; a null or whitespace field fails
        /// validation and adds nothing.
        /// </summary>
        public SQLCommandBuilder GroupByField(string field)
        {
            bool valid = true;
            return AddToGroupByClause(ref valid, field);
        }

        public bool TryGroupByField(string field)
        {
            bool valid = true;
            AddToGroupByClause(ref valid, field);
            return valid;
        }

        SQLCommandBuilder IHavingClause.Clear()
        {
            ClearElement(SQLCommandBuilder.eClauses.having);
            return this;
        }
        string IHavingClause.Value
        {
            get
            {
                return havingClause;
            }
            set
            {
                havingClause = value;
            }
        }

        /// <summary>
        /// As with WHERE, the empty field becomes null and the condition text is taken as the
        /// whole predicate.
        /// </summary>
        public SQLCommandBuilder AddHavingCondition(string logic, string condition)
        {
            bool valid = true;
            return AddHavingClause(ref valid, logic, null, "", condition, null, null);
        }

        /// <summary>
        /// Composes the predicate exactly as AddCondition does, but into the having buffer, using
        /// the having validation messages.
        /// </summary>
        public SQLCommandBuilder AddHavingCondition(string logic, string source, string field, string condition)
        {
            bool valid = true;
            return AddHavingClause(ref valid, logic, source, field, condition, null, null);
        }

        public SQLCommandBuilder AddHavingCondition(string logic, string source1, string field1, string condition, string source2, string field2)
        {
            bool valid = true;
            return AddHavingClause(ref valid, logic, source1, field1, condition, source2, field2);
        }

        /// <summary>
        /// Returns false when the condition is null or whitespace, leaving the having clause as it
        /// was.
        /// </summary>
        public bool TryAddHavingCondition(string logic, string condition)
        {
            bool valid = true;
            AddHavingClause(ref valid, logic, null, "", condition, null, null);
            return valid;
        }

        public bool TryAddHavingCondition(string logic, string source, string field, string condition)
        {
            bool valid = true;
            AddHavingClause(ref valid, logic, source, field, condition, null, null);
            return valid;
        }

        public bool TryAddHavingCondition(string logic, string source1, string field1, string condition, string source2, string field2)
        {
            bool valid = true;
            AddHavingClause(ref valid, logic, source1, field1, condition, source2, field2);
            return valid;
        }

        SQLCommandBuilder IOrderByClause.Clear()
        {
            ClearElement(SQLCommandBuilder.eClauses.orderBy);
            return this;
        }

        string IOrderByClause.Value
        {
            get
            {
                return orderByClause;
            }
            set
            {
                orderByClause = value;
            }
        }

        /// <summary>
        /// Appends one entry to the comma-separated order by list; a sort direction has to be part
        /// of the field text, for example "Total DESC".
        /// </summary>
        public SQLCommandBuilder OrderByField(string field)
        {
            bool valid = true;
            return AddToOrderByClause(ref valid, field);
        }

        /// <summary>
        /// Returns false for a null or whitespace field, leaving the order by list unchanged.
        /// </summary>
        public bool TryOrderByField(string field)
        {
            bool valid = true;
            AddToOrderByClause(ref valid, field);
            return valid;
        }

        /// <summary>
        /// Only CRLF pairs become spaces, so a lone newline or tab stays in the text. Semicolons
        /// are removed, the text is trimmed and upper-cased, and runs of spaces shrink to one:
        /// "select a;\r\n  from  t" becomes "SELECT A FROM T".
        /// </summary>
        public static string GetFormattedSQL(string inputString)
        {
            string outString = inputString.Replace("\r\n", " ").Replace(";", "").Trim().ToUpper();
            // Replace works on non-overlapping pairs, so three spaces become two on one pass;
            // repeating until no pair remains brings any run down to one space.
            while (outString.Contains("  "))
            {
                outString = outString.Replace("  ", " ");
            }
            return outString;
        }

        /// <summary>
        /// Runs ValidateSql with the all selector and no arguments, leaving the outcome only in
        /// ValidationMessage while returning the builder for chaining.
        /// </summary>
        public SQLCommandBuilder ValidateSqlAll()
        {
            ValidateSql(eClauses.all);
            return this;
        }
        /// <summary>
        /// First clears the stored message. It then runs the checker for each clause that
        /// elementRef selects, handing each checker only the arguments it uses. A failing checker
        /// writes its reason into the local text, which is copied to ValidationMessage once all
        /// checks are done.
        /// </summary>
        private bool ValidateSql(eClauses elementRef, string source1 = null, string field = null, string condition = null, string join = null, string source2 = null, string alias1 = null, string alias2 = null)
        {
            _ValidationMessage = null;
            // Starting with a single space means a run that finds no problem leaves
            // ValidationMessage as " ", not null or empty.
            string ValidateMessage = " ";
            bool Valid = true;

            try
            {
                // A single clause bit runs just that clause's checker: AddToGroupByClause passes
                // groupBy, so only ValidateGroupBy decides the result.
                if (elementRef == eClauses.all || (elementRef & eClauses.select) == eClauses.select)
                    Valid = ValidateSelect(ref ValidateMessage, source1, field, condition);

                if (Valid && elementRef == eClauses.all || (elementRef & eClauses.from) == eClauses.from)
                    Valid = ValidateFrom(ref ValidateMessage, source1, alias1, join, source2, alias2);

                if (Valid && elementRef == eClauses.all || (elementRef & eClauses.where) == eClauses.where)
                    Valid = ValidateWhere(ref ValidateMessage, source1, field, condition);

                if (Valid && elementRef == eClauses.all || (elementRef & eClauses.groupBy) == eClauses.groupBy)
                    Valid = ValidateGroupBy(ref ValidateMessage, field);

                if (Valid && elementRef == eClauses.all || (elementRef & eClauses.having) == eClauses.having)
                    Valid = ValidateHaving(ref ValidateMessage, source1, field, condition);

                if (Valid && elementRef == eClauses.all || (elementRef & eClauses.orderBy) == eClauses.orderBy)
                    Valid = ValidateOrderBy(ref ValidateMessage, field);
            }
            catch (Exception) { }

            _ValidationMessage = ValidateMessage;
            return Valid;
        }
        /// <summary>
        /// Only a null field fails; the source and condition are accepted without being examined.
        /// </summary>
        private bool ValidateSelect(ref string ValidateMessage, string source, string field, string condition)
        {
            bool Valid = true;

            if (Valid && field == null)
            {
                ValidateMessage = "Field Name in Select Clause cannot be left blank";
                Valid = false;
            }

            return Valid;
        }
        /// <summary>
        /// The checks run in order and stop at the first failure, so the message names the first
        /// missing part. The order is left or single source, right source, join type, and then
        /// aliases, which must be given in pairs when joining.
        /// </summary>
        private bool ValidateFrom(ref string ValidateMessage, string source1, string alias1=null, string join=null, string source2=null, string alias2=null)
        {
            bool Valid = true;

            if (source1 == null)
            { 
                // The wording depends on whether a join was requested, since with one the missing
                // table is the left side of that join.
                ValidateMessage = join == null ? "Source table in From Clause cannot be left blank" : "Left table in From Clause cannot be left blank";
                Valid = false;
            }

            if (Valid && join != null && source2 == null)
            {
                ValidateMessage = "Right table in From Clause cannot be left blank";
                Valid = false;
            }

            if (Valid && join == null && source2 != null)
            {
                ValidateMessage = "Join type in From Clause cannot be left blank";
                Valid = false;
            }

            if (Valid && join != null && alias1 != null && alias2 == null)
            {
                ValidateMessage = "Right Alias in From Clause cannot be left blank";
                Valid = false;
            }

            if (Valid && join != null && alias2 != null && alias1 == null)
            {
                ValidateMessage = "Left Alias in From Clause cannot be left blank";
                Valid = false;
            }

            return Valid;
        }
        /// <summary>
        /// A null condition always fails, while a null field passes as long as a condition is
        /// present, which the condition-only overloads rely on. When both are null the field
        /// message wins because it is checked first.
        /// </summary>
        private bool ValidateWhere(ref string ValidateMessage, string source, string field, string condition)
        {
            bool Valid = true;

            if (field==null && condition==null)
            {
                ValidateMessage = "Field Name in Where Clause cannot be left blank";
                Valid = false;
            }

            if (Valid && condition == null)
            {
                ValidateMessage = "Condition in Where Clause cannot be left blank";
                Valid = false;
            }

            return Valid;
        }
        private bool ValidateGroupBy(ref string ValidateMessage, string field)
        {
            bool Valid = true;

            if (field == null)
            {
                ValidateMessage = "Field Name in Group by Clause cannot be left blank";
                Valid = false;
            }

            return Valid;
        }
        /// <summary>
        /// Same rules and order as ValidateWhere, with having wording.
        /// </summary>
        private bool ValidateHaving(ref string ValidateMessage, string source, string field, string condition)
        {
            bool Valid = true;

            if (field == null && condition == null)
            {
                ValidateMessage = "Field Name in Having Clause cannot be left blank";
                Valid = false;
            }

            if (Valid && condition == null)
            {
                ValidateMessage = "Condition in Having Clause cannot be left blank";
                Valid = false;
            }

            return Valid;
        }
        /// <summary>
        /// Only a null field fails; callers have already turned whitespace into null.
        /// </summary>
        private bool ValidateOrderBy(ref string ValidateMessage, string field)
        {
            bool Valid = true;

            if (field == null)
            {
                ValidateMessage = "Field Name in Order by Clause cannot be left blank";
                Valid = false;
            }

            return Valid;
        }

        /// <summary>
        /// Empties all six clause buffers; ValidationMessage is not touched.
        /// </summary>
        public SQLCommandBuilder Clear()
        {
            ClearElement(eClauses.all);
            return this;
        }
        /// <summary>
        /// Blanks every buffer whose bit is set in elementRef, or all of them for all; each
        /// interface Clear passes a single bit.
        /// </summary>
        private void ClearElement(eClauses elementRef)
        {
            if (elementRef == eClauses.all || (elementRef & eClauses.select) == eClauses.select)
                selectClause ="";

            if (elementRef == eClauses.all || (elementRef & eClauses.from) == eClauses.from)
                fromClause = "";

            if (elementRef == eClauses.all || (elementRef & eClauses.where) == eClauses.where)
                whereClause = "";

            if (elementRef == eClauses.all || (elementRef & eClauses.groupBy) == eClauses.groupBy)
                groupByClause = "";

            if (elementRef == eClauses.all || (elementRef & eClauses.having) == eClauses.having)
                havingClause = "";

            if (elementRef == eClauses.all || (elementRef & eClauses.orderBy) == eClauses.orderBy)
                orderByClause = "";

        }
        /// <summary>
        /// Sets exactly one buffer to value; all or a combined flag matches no case and changes
        /// nothing.
        /// </summary>
        private void OverrideElement(eClauses elementRef, string value)
        {
            switch (elementRef)
            {
                case eClauses.select:
                    selectClause = value; break;
                case eClauses.from:
                    fromClause = value; break;
                case eClauses.where:
                    whereClause = value; break;
                case eClauses.groupBy:
                    groupByClause = value; break;
                case eClauses.having:
                    havingClause = value; break;
                case eClauses.orderBy:
                    orderByClause = value; break;
            }
        }
        /// <summary>
        /// Whitespace-only source or field become null first, so a blank field fails like a null
        /// one and a blank source drops its dot prefix.
        /// </summary>
        private SQLCommandBuilder AddToSelectClause(ref bool valid, string source, string field, string alias)
        {
            if (source != null && source.Trim().Length == 0) source = null;
            if (field != null && field.Trim().Length == 0) field = null;

            valid = ValidateSql(eClauses.select, source, field);

            if (valid)
            {
                // The comma goes in only when the list already has text, so AddField("a") then
                // AddField("t", "b", "x") gives a, t.b as x.
                if (selectClause.Trim().Length > 0)
                    selectClause += ", ";

                selectClause += (source != null ? source + "." : "") + field + (alias != null ? " as " + alias : "");
            }

            return this;
        }
        /// <summary>
        /// Only the sources and join are passed on to validation. The field is required only when
        /// joining, and that rule is checked here right after ValidateSql.
        /// </summary>
        private SQLCommandBuilder AddFromClause(ref bool valid, string source1, string alias1, string join, string source2, string field, string alias2)
        {
            if (source1 != null && source1.Trim().Length == 0) source1 = null;
            if (alias1 != null && alias1.Trim().Length == 0) alias1 = null;
            if (join != null && join.Trim().Length == 0) join = null;
            if (source2 != null && source2.Trim().Length == 0) source2 = null;
            if (field != null && field.Trim().Length == 0) field = null;
            if (alias2 != null && alias2.Trim().Length == 0) alias2 = null;

            valid = ValidateSql(eClauses.from, source1, field, null, join,source2,null,null);

            if (valid && join != null && field == null)
            {
                _ValidationMessage = "Field Name in From Clause cannot be left blank";
                valid = false;
            }

            if (valid)
            {
                // Without a join the from text is replaced, not extended.
                if (join == null)
                    fromClause = source1 + (alias1 != null ? " as " + alias1 : "");
                else
                {
                    string sourceClause = "";

                    // When earlier from text exists, the left source is left out of the new join
                    // text because the earlier text already holds it, but source1 still names the
                    // left side of the ON comparison. For example, AddSource("A", "INNER JOIN",
                    // "B", "Id") on an empty clause gives (A INNER JOIN B ON A.Id = B.Id). Then
                    // AddSource("B", "LEFT JOIN", "C", "Id") gives ((A INNER JOIN B ON A.Id =
                    // B.Id) LEFT JOIN C ON B.Id = C.Id).
                    if (alias1 == null && alias2 == null)
                        sourceClause = (fromClause.Trim().Length > 0 ? "" : source1 + " ") +
                                        join + " " + source2 + " ON " + source1 + "." + field + " = " + source2 + "." + field;
                    else
                        sourceClause = (fromClause.Trim().Length > 0 ? " ": source1 + " as " + alias1 + " ") +
                                                        join + " " + source2 + " as " + alias2 + "  ON " + alias1 + "." + field + " = " + alias2 + "." + field;
                    // Each added join wraps the whole from text in one more pair of parentheses,
                    // so joins nest from left to right.
                    if (sourceClause.Trim() != "")
                    {
                        if(fromClause.Trim().Length > 0)
                            fromClause = "(" + fromClause + " " + sourceClause + ")";
                        else
                            fromClause = "(" + sourceClause + ")";
                    }
                }
            }

            return this;
        }
        /// <summary>
        /// Builds one predicate as an optional source1 prefix and field1, the condition, and an
        /// optional source2 prefix and field2, then joins it onto the earlier predicates.
        /// </summary>
        private SQLCommandBuilder AddWhereClause(ref bool valid, string logic, string source1, string field1, string condition, string source2, string field2)
        {
            if (logic != null && logic.Trim().Length == 0) logic = null;
            if (source1 != null && source1.Trim().Length == 0) source1 = null;
            if (field1 != null && field1.Trim().Length == 0) field1 = null;
            if (condition != null && condition.Trim().Length == 0) condition = null;
            if (source2 != null && source2.Trim().Length == 0) source2 = null;


            valid = ValidateSql(eClauses.where, source1, field1, condition);

            if (valid)
            {
                string whereClauseAppend = "";

                // A null field1 concatenates as an empty string, so the condition-only form yields
                // just the condition text with spaces around it.
                whereClauseAppend += (source1 != null ? source1 + "." : "") + field1;

                whereClauseAppend += " " + condition + " ";

                // The right-hand operand is written only when field2 is given; source2 on its own
                // adds nothing.
                if (field2 != null)
                    whereClauseAppend += (source2 != null ? source2 + "." : "") + field2;

                if (whereClauseAppend.Trim() != "")
                {
                    // Earlier predicates are wrapped in parentheses before the new one is joined
                    // with logic, or AND when logic is null or blank. Each new condition therefore
                    // applies against everything before it: o.Total > 100 followed by OR Status =
                    // 'X' gives (o.Total > 100) OR Status = 'X', apart from the extra spaces each
                    // piece carries. Logic is ignored for the first predicate.
                    if (whereClause.Trim().Length > 0)
                        whereClause = "(" + whereClause + ") " + (logic != null ? logic : "AND") + " ";

                    whereClause += whereClauseAppend;
                }
            }

            return this;
        }
        private SQLCommandBuilder AddToGroupByClause(ref bool valid, string field)
        {
            if (field != null && field.Trim().Length == 0) field = null;

            valid = ValidateSql(eClauses.groupBy, null, field);

            if (valid)
            {
                if (groupByClause.Trim().Length > 0)
                    groupByClause += ", ";

                groupByClause += field;
            }

            return this;
        }
        /// <summary>
        /// Works like AddWhereClause but on the having buffer, with the same parenthesized chaining
        /// and AND default.
        /// </summary>
        private SQLCommandBuilder AddHavingClause(ref bool valid, string logic, string source1, string field1, string condition, string source2, string field2)
        {
            if (logic != null && logic.Trim().Length == 0) logic = null;
            if (source1 != null && source1.Trim().Length == 0) source1 = null;
            if (field1 != null && field1.Trim().Length == 0) field1 = null;
            if (condition != null && condition.Trim().Length == 0) condition = null;
            if (source2 != null && source2.Trim().Length == 0) source2 = null;

            valid = ValidateSql(eClauses.having, source1, field1, condition);

            if (valid)
            {
                string havingClauseAppend = "";

                havingClauseAppend += (source1 != null ? source1 + "." : "") + field1;

                havingClauseAppend += " " + condition + " ";

                if (field2 != null)
                    havingClauseAppend += (source2 != null ? source2 + "." : "") + field2;

                if (havingClauseAppend.Trim() != "")
                {
                    if (havingClause.Trim().Length > 0)
                        havingClause = "(" + havingClause + ") " + (logic != null ? logic : "AND") + " ";

                    havingClause += havingClauseAppend;
                }
            }

            return this;
        }
        private SQLCommandBuilder AddToOrderByClause(ref bool valid, string field)
        {
            if (field != null && field.Trim().Length == 0) field = null;

            valid = ValidateSql(eClauses.orderBy, null, field);

            if (valid)
            {
                if (orderByClause.Trim().Length > 0)
                    orderByClause += ", ";

                orderByClause += field;
            }

            return this;
        }

        /// <summary>
        /// Equivalent to ToString(""), which puts all clauses on one line.
        /// </summary>
        public override string ToString()
        {
            return ToString("");
        }
        /// <summary>
        /// Assembles the clauses in fixed SQL order. An empty select list becomes *, and FROM is
        /// always written even when its buffer is empty. WHERE, GROUP BY, HAVING and ORDER BY
        /// appear only when their text is not blank.
        /// </summary>
        public string ToString(string format)
        {
            StringBuilder outText = new StringBuilder();

            outText.Append("SELECT " ).Append(selectClause.Length==0 ? "*": selectClause).Append(" ");
            // A format starting with "f" adds a line break after each clause; "ff" also matches
            // this test, so it gets the line breaks before the tab layout is applied.
            if (format.StartsWith("f")) outText.AppendLine();

            outText.Append("FROM " ).Append(fromClause).Append(" ");
            if (format.StartsWith("f")) outText.AppendLine();

            if (whereClause.Trim().Length > 0)
            {
                outText.Append("WHERE ").Append(whereClause);
                if (format.StartsWith("f")) outText.AppendLine();
            }

            if (groupByClause.Trim().Length > 0)
            {
                outText.Append("GROUP BY ").Append(groupByClause);
                if (format.StartsWith("f")) outText.AppendLine();
            }

            if (havingClause.Trim().Length > 0)
            {
                outText.Append("HAVING ").Append(havingClause);
                if (format.StartsWith("f")) outText.AppendLine();
            }

            if (orderByClause.Trim().Length > 0)
                outText.Append("ORDER BY ").Append(orderByClause);

            // Runs on the fully assembled text, so every replacement sees all clauses together.
            if (format.StartsWith("ff"))
                ApplyFormatingFF(outText);

            return outText.ToString();
        }
        /// <summary>
        /// Puts a tab after each keyword and turns every comma-space into a comma, line break and
        /// tab, so each select or group by item lands on its own indented line. For example,
        /// "SELECT a, b " becomes "SELECT\ta,\n\tb ".
        /// </summary>
        private void ApplyFormatingFF(StringBuilder command)
        {
            command.Replace("SELECT ", "SELECT\t");
            command.Replace(", ", ",\n\t");
            command.Replace("FROM ", "FROM\t");
            command.Replace("WHERE ", "WHERE\t");
            command.Replace("GROUP BY ", "GROUP BY\t");
            command.Replace("HAVING ", "HAVING\t");
            command.Replace("ORDER BY ", "ORDER BY\t");
        }
    }
}
