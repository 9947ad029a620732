namespace SQLCommandBuilder
{
    // <summary>
    // Interface defines the clause section (Field) and membership of the SQL 
    // statement. After constructing a Select, Update, Delete, Count, or Exists SQL command.  Inputs 
    // and Outputs are required to be added.
    // </summary>
    internal interface ISelectClause
    {
        /// <summary>
        /// Empties the select list and returns the builder.
        /// </summary>
        SQLCommandBuilder Clear();

        /// <summary>
        /// The select list text assembled so far.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Adds a field to the select list.
        /// </summary>
        SQLCommandBuilder AddField(string field);

        /// <summary>
        /// Adds a field with an output alias.
        /// </summary>
        SQLCommandBuilder AddField(string field, string alias);

        /// <summary>
        /// Adds a field qualified by its source, with an alias.
        /// </summary>
        SQLCommandBuilder AddField(string source, string field, string alias);

        /// <summary>
        /// Try forms return a success flag instead of the builder.
        /// </summary>
        bool TryAddField(string field);

        /// <summary>
        /// Try form of the aliased field.
        /// </summary>
        bool TryAddField(string field, string alias);

        /// <summary>
        /// Try form of the qualified field.
        /// </summary>
        bool TryAddField(string source, string field, string alias);
   }
}
