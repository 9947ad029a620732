/*
 * Asks the user what to do when a client already has an item of a given kind. On Load it fills the
 * designer's <Client Name> and <Item> placeholders from Settings. Each button then writes an
 * OverwriteResult into Settings and closes the form, so the caller reads Settings.Result once the
 * dialog has ended.
 */
using System;
using System.Windows.Forms;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models.Enums;

namespace DaltaRen.UI.Forms
{
    public partial class GenericOverwriteForm : Form
    {
        private IOverwriteSettings Settings { get; set; }

        /// <summary>
        /// The passed settings object is stored before Load runs, because Load reads it and the
        /// click handlers write into it.
        /// </summary>
        public GenericOverwriteForm(ref DaltaRen.Data.Models.OverwriteSettings settings)
             {
                 InitializeComponent();
                 Settings = settings;
             }

        private void GenericOverwriteForm_Load(object sender, EventArgs e)
        {
            SetTitle();
            SetDescriptions();
        }

        private void SetDescriptions()
        {
            // Item must be non-null here because ToLower is called on it. For example, Item
            // "Template" turns the label into "Client ... already has a template".
            lblDescription.Text = lblDescription.Text.Replace("<Client Name>", Settings.ClientName);
            lblDescription.Text = lblDescription.Text.Replace("<Item>", Settings.Item.ToLower());

            cmdYes.Text = cmdYes.Text.Replace("<Item>", Settings.Item.ToLower());
            cmdNo.Text = cmdNo.Text.Replace("<Item>", Settings.Item.ToLower());
            chkAll.Text = chkAll.Text.Replace("<Item>", Settings.Item.ToLower());
        }

        private void SetTitle()
        {
            switch (Settings.Item)
            {
                // The match is case-sensitive. Only the exact string "Checklist" uses ItemName,
                // giving "Assign <ItemName> to clients". Any other Item, such as "Template", gives
                // "Apply Template" with its case unchanged.
                case "Checklist":
                    Text = "Assign " + Settings.ItemName + " to clients";
                    break;

                default:
                    Text = "Apply " + Settings.Item;
                    break;
            }
        }

        private void cmdYes_Click(object sender, EventArgs e)
        {
            // The checkbox widens the single choice to all items: checked gives YesToAll,
            // unchecked gives Yes.
            Settings.Result = chkAll.Checked ? OverwriteResult.YesToAll : OverwriteResult.Yes;
            Close();
        }

        private void cmdNo_Click(object sender, EventArgs e)
        {
            Settings.Result = chkAll.Checked ? OverwriteResult.NoToAll : OverwriteResult.No;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Settings.Result = OverwriteResult.Cancel;
            Close();
        }
    }
}
