/*
 * Holds the string settings that describe one entity-based query, keyed by repository name. Every
 * setter returns the same instance so calls can be chained, for example `SetValues(...).Schema =
 * ...`.
 */
using System;

namespace DaltaRen.Data.QueryBuilders.Base
{
    /// <summary>
    /// Defines the Specification needed to build an entity based query
    /// </summary>
    public class EntitySpecification
    {
        /// <summary>
        /// Only Repository is set here. The other properties stay null until SetValue or SetValues
        /// assigns them.
        /// </summary>
        public EntitySpecification(string repository)
        {
            Repository = repository;
        }

        public string Repository { get; set; }
        public string Entity { get; set; }
        public string Fields { get; set; }
        public string ObjectMappings { get; set; }
        public string Schema { get; set; }
        public string Key { get; set; }
        public string BusinessKey { get; set; }
        public string SortOrder { get; set; }

        public EntitySpecification SetValue(string property, Object value)
        {
            // Matching is case-insensitive because the name is lowercased first, so "Schema" and
            // "SCHEMA" both hit the schema case. A null property name throws at ToLower. Names
            // with no case, including "sortorder", change nothing. A non-string value throws
            // InvalidCastException on the cast, while a null value is stored as null.
            switch (property.ToLower())
            {
                case "repository":
                    Repository = (string)value;
                    break;
                case "entity":
                    Entity = (string)value;
                    break;
                case "fields":
                    Fields = (string)value;
                    break;
                // The key "fieldmappings" fills ObjectMappings; the key "objectmappings" matches
                // nothing.
                case "fieldmappings":
                    ObjectMappings = (string)value;
                    break;
                case "schema":
                    Schema = (string)value;
                    break;
                case "key":
                    Key = (string)value;
                    break;
                case "businesskey":
                    BusinessKey = (string)value;
                    break;
            }
            return this;
        }

        /// <summary>
        /// Blanks ObjectMappings and BusinessKey to empty strings, and leaves Schema and SortOrder
        /// as they were.
        /// </summary>
        public EntitySpecification SetValues(string entity,
                                             string fields,
                                             string key)
        {
            Entity = entity;
            Fields = fields;
            ObjectMappings = "";
            Key = key;
            BusinessKey = "";
            return this;
        }

        public EntitySpecification SetValues(string entity,
                                             string fields,
                                             string objectMappings,
                                             string key,
                                             string businesskey)
        {
            Entity = entity;
            Fields = fields;
            ObjectMappings = objectMappings;
            Key = key;
            BusinessKey = businesskey;
            return this;
        }
    }
}
