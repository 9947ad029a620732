/*
 * Shows a dialog where the user ticks which employer users should receive documents, or a notice
 * when none exist. The constructor keeps the caller's list and a cloned working copy. Checkbox
 * changes edit only the copy, and OK swaps the copy into UserSelectionList, so Cancel leaves the
 * caller's list untouched. Load fills the list view, and Shown then chooses between the list and
 * the info panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.Properties;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    public class UserSelectorForm : Form
    {
        private const int MinimumColumnWidth = 20;        
        /// <summary>
        /// The clones are in the same order as UserSelectionList, so a list view row index
        /// addresses the matching clone.
        /// </summary>
        private readonly List<UserSelectionItem> updatedUserSelection;
        /// <summary>
        /// Stays false while RenderListView adds pre-checked rows, because adding a checked item
        /// raises ItemChecked; the handler ignores those events until loading ends.
        /// </summary>
        private bool isLoaded;

        public UserSelectorForm(List<UserSelectionItem> userSelectionList)
        {
            InitializeComponent();
            UserSelectionList = userSelectionList;
            updatedUserSelection = userSelectionList?.Select(item => item.Clone()).ToList();
            // A null or empty list selects ShowMessage; one or more items selects ShowList.
            DialogMode = userSelectionList?.Count > 0 ? DialogMode.ShowList : DialogMode.ShowMessage;
        }

        public List<UserSelectionItem> UserSelectionList { get; set; }

        public DialogMode DialogMode { get; private set; }

        /// <summary>
        /// A flag to determine whether to see or not to show 'press Create Users button to add users' 
        /// instruction when ShowMessage mode selected when user selection is performed in EmployerRegistration dialog. 
        /// </summary>
        public bool ShowCreateUsersPrompt { get; internal set; }

        private void UserSelectorForm_Load(object sender, EventArgs e)
        {
            RenderListView();
        }

        private void RenderListView()
        {
            userListView.Items.Clear();
            // The untitled first column holds only the checkbox, so it starts at the minimum
            // width.
            userListView.Columns.Add(string.Empty, 
                MinimumColumnWidth, HorizontalAlignment.Center);
            
            userListView.Columns.Add("First Name", 100);
            userListView.Columns.Add("Last Name", 100);
            userListView.Columns.Add("Email", 150);
            
            foreach (var item in UserSelectionList ?? new List<UserSelectionItem>())
            {
                var listViewItem = new ListViewItem(new[] {string.Empty, item.FirstName, item.LastName, (string)item.Email})
                {
                    Checked = item.IsSelected
                };
               
                userListView.Items.Add(listViewItem);
            }

            isLoaded = true;
        }        

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The check applies only in ShowList mode; an empty list passes because its mode is
            // ShowMessage. Resetting DialogResult to None keeps the form open despite the OK
            // button's own DialogResult.
            if (updatedUserSelection != null && updatedUserSelection.All(items => items.IsSelected == false) && DialogMode == DialogMode.ShowList)
            {
                MessageBox.Show("Please select at least one User.", @"myePayWindow User Selection",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }

            UserSelectionList = updatedUserSelection;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }        

        #region Event Handling

        private void UserListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (isLoaded)
            {
                updatedUserSelection[e.Item.Index].IsSelected = e.Item.Checked;
            }
        }

        private void UserListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Applies to every column, so no header can be dragged narrower than 20 pixels.
            if (userListView.Columns[e.ColumnIndex].Width < MinimumColumnWidth)
            {
                userListView.Columns[e.ColumnIndex].Width = MinimumColumnWidth;
            }
        }

        private void UserSelectorForm_Shown(object sender, EventArgs e)
        {
            //If form is shown without any user selection items available then remove 'CancelButton' and 
            // move 'OKButton' into its place so the message can be shown below headings
            if ((UserSelectionList?.Count ?? 0) == 0)
            {
                // OK takes Cancel's horizontal position and the title-bar controls are hidden,
                // leaving OK as the only way to close.
                OKButton.Left = CancelButton.Location.X;                
                CancelButton.Visible = false;
                ControlBox = false;
            }
            
            // Headers are suppressed when the list is hidden, and the info panel takes its place.
            userListView.Visible = DialogMode == UI.DialogMode.ShowList;
            userListView.HeaderStyle = userListView.Visible ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;            
            infoPanel.Visible = !userListView.Visible;            
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSelectorForm));
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.userListView = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.brarozoPictureBox = new System.Windows.Forms.PictureBox();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brarozoPictureBox)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(299, 289);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(83, 33);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "&Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(210, 289);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(83, 33);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // userListView
            // 
            this.userListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userListView.CheckBoxes = true;
            this.userListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userListView.FullRowSelect = true;
            this.userListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.userListView.HideSelection = false;
            this.userListView.Location = new System.Drawing.Point(12, 45);
            this.userListView.Name = "userListView";
            this.userListView.Size = new System.Drawing.Size(370, 238);
            this.userListView.TabIndex = 4;
            this.userListView.UseCompatibleStateImageBehavior = false;
            this.userListView.View = System.Windows.Forms.View.Details;
            this.userListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.UserListView_ColumnWidthChanged);
            this.userListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.UserListView_ItemChecked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Select the user(s) to send documents to:";
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.logoPictureBox.Image = global::Brarozo.Payroll.Components.MyePayWindowPublisher.UI.Properties.Resources.EPWTitleSmall;
            this.logoPictureBox.Location = new System.Drawing.Point(185, 341);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(197, 25);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logoPictureBox.TabIndex = 6;
            this.logoPictureBox.TabStop = false;
            // 
            // brarozoPictureBox
            // 
            this.brarozoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.brarozoPictureBox.Image = global::Brarozo.Payroll.Components.MyePayWindowPublisher.UI.Properties.Resources.EPWIRIS;
            this.brarozoPictureBox.Location = new System.Drawing.Point(15, 340);
            this.brarozoPictureBox.Name = "brarozoPictureBox";
            this.brarozoPictureBox.Size = new System.Drawing.Size(74, 26);
            this.brarozoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.brarozoPictureBox.TabIndex = 7;
            this.brarozoPictureBox.TabStop = false;
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.label3);
            this.infoPanel.Controls.Add(this.label2);
            this.infoPanel.Location = new System.Drawing.Point(77, 107);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(252, 110);
            this.infoPanel.TabIndex = 8;
            this.infoPanel.Visible = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(219, 43);
            this.label3.TabIndex = 1;
            this.label3.Text = "Please go to myePayWindow and setup a user.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(14, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(216, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "No employer users available to select. ";
            // 
            // UserSelectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(395, 378);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.brarozoPictureBox);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.userListView);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserSelectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "myePayWindow User Selection";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.UserSelectorForm_Load);
            this.Shown += new System.EventHandler(this.UserSelectorForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brarozoPictureBox)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ListView userListView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.PictureBox brarozoPictureBox;
        private System.Windows.Forms.Panel infoPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;        
    }
}
