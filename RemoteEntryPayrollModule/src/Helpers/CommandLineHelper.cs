/*
 * Parses dash-prefixed command-line switches into a process-wide table of lowercased names and
 * values. The nested Singleton is built eagerly by its static field, and its constructor parses
 * the process's own command line, so Instance is ready on first use. A later SetArguments call
 * with an explicit array replaces the whole table. Failures in parsing and lookup are caught and
 * appended to startUpErrors rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace RemoteEntryPayrollModule.Helpers
{
    public class CommandLineHelper
    {
        public CommandLineHelper()
        {

        }

        public sealed class Singleton
        {
            private System.Collections.Hashtable htArguments = new System.Collections.Hashtable();
            /// <summary>
            /// Collects exceptions caught below; the methods themselves report failure only as
            /// false or null.
            /// </summary>
            public List<Exception> startUpErrors = new List<Exception>();

            private Singleton()
            {
                SetArguments();
            }
            public static Singleton Instance
            {
                get
                {
                    return instance;
                }
            }

            private static readonly Singleton instance = new Singleton();

            #region methods
            /// <summary>
            /// Create a method to hold the values of the arguments passed in
            /// </summary>
            public bool SetArguments(string[] args = null)
            {
                try
                {
                    htArguments = new System.Collections.Hashtable();

                    string argName = "";
                    // With no array given, the process arguments are used; their first element,
                    // the executable path, is ignored since no switch name precedes it.
                    if (args == null || args.Count<string>() == 0)
                    {
                        string[] cmdLineArgs = System.Environment.GetCommandLineArgs();
                        if (cmdLineArgs == null || cmdLineArgs.Count<string>() == 0)
                        {
                            return false;
                        }
                        else
                        {
                            args = cmdLineArgs;
                        }
                    }

                    foreach (string arg in args)
                    {
                        // A dash token sets the current switch name and a following token becomes
                        // its value, both lowercased; a repeated switch keeps its last value and a
                        // switch with no value is not stored. Example: -Mode Test -x gives one
                        // entry, mode = test.
                        if (arg.StartsWith("-"))
                        {
                            argName = arg.Substring(1).ToLower();
                        }
                        else if (argName != "")
                        {
                            htArguments[argName] = arg.ToLower();
                        }
                    }
                }
                catch (Exception e)
                {
                    startUpErrors.Add(e);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Get the value of an argument
            /// </summary>
            public string GetArgumentValue(string argumentName)
            {
                string value = null;
                try
                {
                    // Keys are stored lowercased, so a name passed with capitals is not found and
                    // null is returned.
                    if (htArguments.ContainsKey(argumentName))
                    {
                        value = htArguments[argumentName].ToString();
                    }
                }
                catch (Exception e)
                {
                    startUpErrors.Add(e);
                    return null;
                }

                return value;
            }

            public Hashtable GetAllArguments()
            {
                try
                {
                    return htArguments;
                }
                catch (Exception e)
                {
                    startUpErrors.Add(e);
                    return null;
                }
            }
        }
        #endregion

    }
}
