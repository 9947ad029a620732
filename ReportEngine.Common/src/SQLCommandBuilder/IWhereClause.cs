namespace SQLCommandBuilder
{
    // <summary>
    // Interface defines the clause section and membership of the SQL 
    // statement. After constructing a Select, Update, Delete, Count, or Exists SQL command.  Inputs 
    // and Outputs are required to be added.
    // </summary>
    internal interface IWhereClause
    {
        /// <summary>
        /// Empties the WHERE clause and returns the builder.
        /// </summary>
        SQLCommandBuilder Clear();

        /// <summary>
        /// The WHERE text assembled so far.
        /// </summary>
        string Value { get;  set; }

        /// <summary>
        /// logic is the connective, such as AND or OR, used to link to earlier conditions.
        /// </summary>
        SQLCommandBuilder AddCondition(string logic, string condition);

        /// <summary>
        /// Condition clause applied to a free expression.
        /// </summary>
        SQLCommandBuilder AddCondition(string logic, string expression, string clause);

        /// <summary>
        /// Condition applied to source.field.
        /// </summary>
        SQLCommandBuilder AddCondition(string logic, string source, string field, string condition);

        /// <summary>
        /// Condition comparing source1.field1 against source2.field2, for example in a join test.
        /// </summary>
        SQLCommandBuilder AddCondition(string logic, string source1, string field1, string condition, string source2, string field2);

        /// <summary>
        /// Try forms return a success flag instead of the builder.
        /// </summary>
        bool TryAddCondition(string logic, string condition);

        /// <summary>
        /// Try form of the single-field condition.
        /// </summary>
        bool TryAddCondition(string logic, string source, string field, string condition);

        /// <summary>
        /// Try form of the two-field comparison.
        /// </summary>
        bool TryAddCondition(string logic, string source1, string field1, string condition, string source2, string field2);
   }
}
