using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;


namespace RemotePayrollEntryComponents.UI.Timesheet_Configuration
{
    public class NumericTextBox : TextBox
    {
        private int decimalPlaces = 2;
        private bool allowSpace = false;
        private double maxValue = 9999999.99;

        /// <summary>
        /// Pasted text goes in at the caret, over any selection, a character at a time, each
        /// checked as a typed key; if one fails the previous text and selection are restored.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                //Handle pasting any text
                case 0x0302: //WM_PASTE
                    {
                        var oldValue = this.Text;
                        var oldSelectionStart = this.SelectionStart;
                        var oldSelectionLength = this.SelectionLength;
                        // White space at the ends of pasted text (a copied cell's line break) is dropped; other line breaks become spaces.
                        foreach (var pastedKey in Clipboard.GetText().Trim().Replace(Environment.NewLine, " "))
                        {
                            //Check each character as the key it would be if typed (digits, decimal places, max value)
                            if (!this.ValidText(false, new KeyPressEventArgs(pastedKey)))
                            {
                                this.Text = oldValue;
                                this.Select(oldSelectionStart, oldSelectionLength);
                                return;
                            }
                            this.SelectedText = pastedKey.ToString();
                        }
                    }
                    break;


                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Validation runs after the base handler; setting Handled stops the character being
            // inserted.
            base.OnKeyPress(e);
            //Let the ValidText method handle validation
            if (!ValidText(false, e))
            {
                e.Handled = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            //Let the ValidText method handle validation
            if ((e.KeyCode == Keys.Delete) && !ValidText(true, null, true))
            {
                e.Handled = true;
            }
        }


        private bool ValidText(bool skipCheckingNewKey, KeyPressEventArgs e = null, bool deleteKeyPressed = false)
        {
            // The key is checked against a copy of the text with any selection taken out, as the
            // key will leave it; the box itself is changed by the key only once it is let through.
            var text = this.Text;
            var selectionStart = this.SelectionStart;
            // Key checks are skipped for Delete, where only the resulting number is checked.
            if (!skipCheckingNewKey)
            {
                // The separator check uses the current culture, while the digit rules below look
                // for a literal '.'.
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; //Get current machine separator (local)                
                var newKey = e.KeyChar.ToString(); //The new key pressed

                //Remove selection if there is any (from the copy).
                //***We don't deal with the HOME or END here since they put a selection***
                if (this.SelectionLength > 0)
                {
                    //Remove section
                    text = text.Remove(selectionStart, this.SelectionLength);

                    // Keeps the caret inside the text after the removal.
                    if (selectionStart > text.Length)
                    {
                        selectionStart = text.Length;
                    }
                }

                //Allow only numbers and not more than a single NumberDecimalSeparator                
                if (char.IsDigit(e.KeyChar) && (text.IndexOf('.') == -1))
                {
                    //Do nothing.
                }
                else if (char.IsDigit(e.KeyChar) && (text.IndexOf('.') > -1)
                            && (text.Insert(selectionStart, newKey).IndexOf('.') >= ((text + newKey).Length - (decimalPlaces+1)))) //Check that the decimal section doesnt go over the allowed decimal places
                {
                    //Do nothing.
                }
                else if (newKey.Equals(separator) && (text.IndexOf(separator) == -1))
                {
                    //Do nothing.
                }
                else if (e.KeyChar == (char)Keys.Back) //Must be a back space
                {
                    //Do nothing.
                }
                else if (allowSpace && (e.KeyChar == ' '))
                {
                    // No problem, we can leave
                }
                else
                {
                    return false;
                }
            }

            //Keep a variable around, to check if its comfortable.
            double dVal = 0;            
            //Get the new text, with the pressed key inserted in it.
            var resultingText = text;
            if (e != null)
            {
                if (e.KeyChar == (char)Keys.Back)
                {
                    if ((selectionStart - 1) > resultingText.Length)
                    {
                        resultingText = resultingText.Remove(selectionStart - 1, 1);
                    }
                }
                else
                {
                    resultingText = resultingText.Insert(selectionStart, e.KeyChar.ToString());
                }
            }
            else if (deleteKeyPressed)
            {
                if (this.SelectionLength > 0)
                {
                    //Remove section
                    resultingText = resultingText.Remove(this.SelectionStart, this.SelectionLength);
                }
                else if (this.SelectionStart < (resultingText.Length - 1))
                {
                    resultingText = resultingText.Remove(this.SelectionStart, 1);
                }
            }

            //Check if its empty, if so, give it the default value.
            if (string.IsNullOrWhiteSpace(resultingText))
            {
                resultingText = "0.00";
            }

            //Check if its comfortable with the default Convert method
            if (!double.TryParse(resultingText, out dVal))
            {
                return false;
            }
            //Check also if it will be within our max and min
            if (dVal > maxValue)
            {
                return false;
            }

            return true;

        }



        /// <summary>
        /// Throws if the text is empty or not a whole number, e.g. "1.50".
        /// </summary>
        public int IntValue
        {
            get
            {
                return int.Parse(this.Text);
            }
        }

        /// <summary>
        /// Throws on empty text, which the box allows.
        /// </summary>
        public decimal DecimalValue
        {
            get
            {
                return decimal.Parse(this.Text);
            }
        }

        public bool AllowSpace
        {
            get
            {
                return allowSpace;
            }
            set
            {
                allowSpace = value;
            }
        }



    }
}
