/*
 * Carries the subject of an overwrite question, fixed at construction, and a Result the answerer
 * sets afterwards.
 */
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models.Enums;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// What the overwrite question is about, and the answer given.
    /// </summary>
    public class OverwriteSettings : IOverwriteSettings
    {
        /// <summary>
        /// Arguments come in the order item, client name, item name, which differs from the
        /// property order below.
        /// </summary>
        public OverwriteSettings(string item, string clientName, string itemName)
        {
            Item = item;
            ClientName = clientName;
            ItemName = itemName;
        }

        public string Item { get; private set; }
        public string ItemName { get; private set; }
        public string ClientName { get; private set; }
        public OverwriteResult Result { get; set; }
    }
}
