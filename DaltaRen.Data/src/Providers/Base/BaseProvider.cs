/*
 * Keeps a provider's connection properties and the connection string derived from them, leaving
 * the string format to the derived class. The constructor builds the string once, and
 * changeConnection merges new properties by key and rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace DaltaRen.Data.Providers.Base
{
    //Base Class for Database Providers
    public abstract class BaseProvider
    {

        protected KeyValuePair<string, object>[] connectionProperties { get; set; }
        protected string connectionString { get; set; }
        protected Exception lastException { get; set; }

        /// <summary>
        /// Private, so derived providers must pass connection properties through the public
        /// constructor.
        /// </summary>
        private BaseProvider() { }

        //Constructor calls buildConnectionString
        public BaseProvider(KeyValuePair<string, object>[] ConnectionProperties)
        {

            connectionProperties = ConnectionProperties;
            // This is a virtual call from the base constructor, so an override runs before the
            // derived constructor body and must rely only on its argument.
            connectionString = this.buildConnectionString(ConnectionProperties);
        }

        protected abstract string buildConnectionString(KeyValuePair<string, object>[] ConnectionProperties);


        /// <summary>
        /// Keys are matched with case-sensitive ordinal equality: a matching key is replaced in
        /// place and keeps its position, while a new key is appended. For existing [A=1, B=2] and
        /// new [B=3, C=4], the result is [A=1, B=3, C=4]. A key repeated within the new array ends
        /// with its last value.
        /// </summary>
        protected void changeConnection(KeyValuePair<string, object>[] NewConnectionProperties)
        {
            List<KeyValuePair<string, object>> currentConnectionProperties = this.connectionProperties.ToList();

            //Update DataCollection
            for (int y = 0; y < NewConnectionProperties.Length; y++)
            {
                bool exisitingConnectionPropertyFound = false;
                KeyValuePair<string, object> currentNewConnectionProperty = NewConnectionProperties[y];
                for (int x = 0; x < currentConnectionProperties.Count; x++)
                {
                    KeyValuePair<string, object> currentConnectionProperty = currentConnectionProperties[x];
                    if (currentNewConnectionProperty.Key == currentConnectionProperty.Key)
                    {
                        currentConnectionProperties[x] = currentNewConnectionProperty;
                        exisitingConnectionPropertyFound = true;
                        break;
                    }
                }
                if (!exisitingConnectionPropertyFound)
                {
                    currentConnectionProperties.Add(currentNewConnectionProperty);
                }
            }


            // The merged array replaces the old one before the string is rebuilt from it.
            this.connectionProperties = currentConnectionProperties.ToArray();
            this.connectionString = buildConnectionString(this.connectionProperties);
        }
    }
}
