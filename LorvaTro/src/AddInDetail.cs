/*
 * Describes one add-in's settings for COM clients; AutoDual gives each class a dual interface.
 * AddInDetail pairs plain settable properties with three internal lists that only the internal Add
 * methods fill. Reason strings in "number|text" form are parsed into AddInReason objects, and any
 * malformed input is dropped without an error. The public list getters return read-only ArrayList
 * copies, so callers cannot change the internal lists.
 */
namespace LorvaTro
{
    using System;
    using System.AddIn.Hosting;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6FD49930-89A0-4E48-98D8-9616D5B94E29")]
    public class AddInDetail
    {
        /// <summary>
        /// The lists are created here so the Add methods and the getters never see a null list.
        /// </summary>
        public AddInDetail()
        {
            _providerAliases = new List<string>();
            _reasonForReducedPaymentsList = new List<AddInReason>();
            _reasonForLeaversList = new List<AddInReason>();
        }

        private List<AddInReason> _reasonForReducedPaymentsList;

        private List<AddInReason> _reasonForLeaversList;

        private List<string> _providerAliases;

        public string Provider { get; set; }

        public int AddInId { get; set; }

        public string Description { get; set; }

        public string Version { get; set; }

        public bool IsBespoke { get; set; }

        public bool FileOutputEnabled { get; set; }

        public bool WebEnabled { get; set; }

        public string FileExtensionType { get; set; }

        public bool ewEnabled { get; set; }

        public bool ucEnabled { get; set; }

        public bool LeaversEnabled { get; set; }

        public bool checkStatusEnabled { get; set; }

        public bool ShowRegardlessOfVersion { get; set; }

        public string AssemblyName { get; set; }

        public bool RetrieveServiceEnabled { get; set; }

        public bool Disabled { get; set; }

        public string LeaversSuffix { get; set; }

        public string CSSuffix { get; set; }

        public string EWSuffix { get; set; }

        public bool ReplaceProduct { get; set; }

        /// <summary>
        /// Returns a read-only copy made from the list's current contents, so reasons added
        /// afterwards do not appear in a copy already handed out. Any exception during copying
        /// gives null instead of an empty list.
        /// </summary>
        public ArrayList ReasonForReducedPayments
        {
            get
            {
                try
                {
                    return ArrayList.ReadOnly(new ArrayList(_reasonForReducedPaymentsList.ToArray()));
                }
                catch
                {
                    return null;
                }
            }
        }

        public ArrayList ReasonForLeavers
        {
            get
            {
                try
                {
                    return ArrayList.ReadOnly(new ArrayList(_reasonForLeaversList.ToArray()));
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns a read-only copy of the aliases; unlike the reason getters, it has no catch.
        /// </summary>
        public ArrayList ProviderAliases
        {
            get
            {
                return ArrayList.ReadOnly(new ArrayList(_providerAliases.ToArray()));
            }
        }

        /// <summary>
        /// Being internal, this property is not exposed to COM.
        /// </summary>
        internal AddInToken AddInToken { get; set; }

        internal void AddProviderAlias(string alias)
        {
            _providerAliases.Add(alias);
        }

        /// <summary>
        /// Only strings that parse are stored; any other input is skipped without an error.
        /// </summary>
        internal void AddReducedReason(string rawReason)
        {
            try
            {
                AddInReason reason = CreateReasonFromDelimitedString(rawReason);
                if (reason != null) _reasonForReducedPaymentsList.Add(reason);
            }
            catch
            { }
        }

        /// <summary>
        /// Returns null instead of throwing for blank text, text with no pipe, or a non-integer
        /// prefix. For example, "3|Part time" gives ReasonId 3 and Description "Part time", and
        /// "x|y" gives null.
        /// </summary>
        private AddInReason CreateReasonFromDelimitedString(string rawReason)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(rawReason)) return null;
                if (!rawReason.Contains('|')) return null;
                // Only the first pipe splits the string, so "12|a|b" gives ReasonId 12 and
                // Description "a|b".
                string reasonVal = rawReason.Substring(0, rawReason.IndexOf('|'));
                // The description may be empty, as with "5|".
                string reasonDesc = rawReason.Substring(rawReason.IndexOf('|') + 1);
                int reasonValInt = 0;
                if (!int.TryParse(reasonVal, out reasonValInt)) return null;
                return new AddInReason(reasonValInt, reasonDesc);
            }
            catch
            {
                return null;
            }
        }

        internal void AddLeaverReason(string rawReason)
        {
            try
            {
                AddInReason reason = CreateReasonFromDelimitedString(rawReason);
                if (reason != null) _reasonForLeaversList.Add(reason);
            }
            catch
            { }
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("C2077B49-3ED5-4FD3-970A-1E5B10001BD9")]
    public class AddInReason
    {
        /// <summary>
        /// The constructor is internal, so COM clients cannot create reasons, and the values cannot
        /// change after construction.
        /// </summary>
        internal AddInReason(int id, string desc)
        {
            ReasonId = id;
            Description = desc;
        }

        public int ReasonId { get; private set; }

        public string Description { get; private set; }
    }
}
