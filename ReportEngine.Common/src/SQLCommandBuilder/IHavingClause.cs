namespace SQLCommandBuilder
{
    // <summary>
    // Interface defines the clause section and membership of the SQL 
    // statement. After constructing a Select, Update, Delete, Count, or Exists SQL command.  Inputs 
    // and Outputs are required to be added.
    // </summary>
    internal interface IHavingClause
    {
        /// <summary>
        /// Empties the HAVING clause and returns the builder.
        /// </summary>
        SQLCommandBuilder Clear();

        /// <summary>
        /// The HAVING text assembled so far.
        /// </summary>
        string Value { get;  set; }

        /// <summary>
        /// logic is the connective, such as AND or OR, used to link to earlier conditions.
        /// </summary>
        SQLCommandBuilder AddHavingCondition(string logic, string condition);

        /// <summary>
        /// Condition applied to source.field.
        /// </summary>
        SQLCommandBuilder AddHavingCondition(string logic, string source, string field, string condition);

        /// <summary>
        /// Condition comparing two fields, source1.field1 against source2.field2.
        /// </summary>
        SQLCommandBuilder AddHavingCondition(string logic, string source1, string field1, string condition, string source2, string field2);

        /// <summary>
        /// Try forms return a success flag instead of the builder.
        /// </summary>
        bool TryAddHavingCondition(string logic, string condition);

        /// <summary>
        /// Try form of the single-field condition.
        /// </summary>
        bool TryAddHavingCondition(string logic, string source, string field, string condition);

        /// <summary>
        /// Try form of the two-field comparison.
        /// </summary>
        bool TryAddHavingCondition(string logic, string source1, string field1, string condition, string source2, string field2);
   }
}
