using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaltaRen.UI.Components
{
    /// <summary>
    /// Flat button with a white border and text. It swaps images by enabled state: index 0 when
    /// enabled, 1 when disabled.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class BureauSimpleButton : SimpleButton
    {
        /// <summary>
        /// Remembers the image list last applied, so SetImage only does work when it changes.
        /// </summary>
        private object currentImageList;

        /// <summary>
        /// OnEnabledChanged
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Swaps the image as soon as the state changes, without waiting for a repaint.
            base.OnEnabledChanged(e);
            SetImage();
        }

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Checked on every paint; NothingHasChanged keeps this cheap when nothing differs.
            SetImage();
        }

        /// <summary>
        /// OnMouseEnter
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Base is not called, so the default enter/leave handling is skipped.
            MouseEnterAndLeaveAppearance();
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// OnMouseLeave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            MouseEnterAndLeaveAppearance();
            Cursor = Cursors.Arrow;
        }

        public BureauSimpleButton() : base()
        {
            // Setup appearance for the Enabled/Disabled states
            AppearanceDisabled.Options.UseForeColor = true;
            AppearanceDisabled.Options.UseBorderColor = true;
            Appearance.ForeColor = Color.White;
            AppearanceDisabled.ForeColor = Color.White;
            Appearance.BorderColor = Color.White;

            currentImageList = null;
            
            // Clearing the style controller lets the local Appearance settings take effect.
            StyleController = null;
            ButtonStyle = BorderStyles.NoBorder;
        }

        /// <summary>
        /// MouseEnterAndLeaveAppearance
        /// </summary>
        private void MouseEnterAndLeaveAppearance()
        {
            // Get current border style and foreclour for RE-APPLYING

            BorderStyles buttonStyle = ButtonStyle;
            // Saved so the colours can be restored after the temporary change below.
            Color foreColor = Appearance.ForeColor;

            // Uses Parent, so the button must be sited on a control before the mouse enters.
            Appearance.ForeColor = Parent.BackColor;
            AppearanceHovered.ForeColor = Parent.BackColor;
            // go for 'NoBorder' before re-applying the button style
            BorderStyle = BorderStyles.NoBorder;

            // Re-apply border styles
            this.ButtonStyle = buttonStyle;

            // Re-apply foreclours
            Appearance.ForeColor = foreColor;
            AppearanceHovered.ForeColor = foreColor;
        }

        /// <summary>
        /// SetImage
        /// </summary>
        public void SetImage()
        {
            // If image list is empty, get out
            if (ImageList == null)
                return;

            // Get out if nothing has changed
            if (NothingHasChanged())
                return;

            // Assumes ImageList is a WinForms ImageList; any other type throws on this cast.
            System.Windows.Forms.ImageList imageListTemp = (System.Windows.Forms.ImageList)ImageList;

            // Set image
            if (imageListTemp.Images.Count > 1)
                Image = imageListTemp.Images[ImageIndex];

            // Set the colour of the button Text for 'Disabled' buttons. This is limited by the dev-express library version we're using
            SetTextColour();
        }

        /// <summary>
        /// NothingHasChanged
        /// </summary>
        /// <returns></returns>
        private bool NothingHasChanged()
        {
            // Target image index: 0 when enabled, 1 when disabled.
            int temp = 0;
            

            if (Enabled == false)
                temp = 1;

            
            // Setting ImageIndex here is a side effect that SetImage relies on when it picks the
            // image.
            if (ImageIndex != temp)
            {
                ImageIndex = temp;
                return false;
            }
            
            // Reference comparison, so only a different list object counts as a change.
            if (ImageList != currentImageList)
            {
                currentImageList = ImageList;
                return false;
            }

            return true;
        }

        /// <summary>
        /// SetTextColour
        /// </summary>
        private void SetTextColour()
        {
            if (Enabled == false)
            {                
                // Grey text with the border matched to the parent hides the border while disabled.
                // This needs a parent control.
                AppearanceDisabled.ForeColor = ColorTranslator.FromHtml("#595959");
                AppearanceDisabled.BorderColor = Parent.BackColor;
            }
        }
    }
}
