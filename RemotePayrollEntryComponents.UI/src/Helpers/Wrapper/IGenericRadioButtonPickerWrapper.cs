/*
 * COM dispatch interface for a generic radio button picker. Initialise receives the item list with
 * a multiselect flag. The form can be shown alone or attached to a parent handle, sized and titled
 * through the display members, and read back through the single or multiple selection getters. Two
 * parameterless calls switch the icon between none and question.
 */
using System;
using System.Runtime.InteropServices;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    [ComVisible(true)]
    [Guid("6fc37df1-b8b3-40c9-a343-7d7972bf3c85")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IGenericRadioButtonPickerWrapper
    {
        /// <summary>
        /// The list arrives as one string rather than an array, so the implementation decides how
        /// it is split into items.
        /// </summary>
        [DispId(1)]
        void Initialise(string list, bool multiselect);

        [DispId(2)]
        void ShowForm(Boolean model);

        [DispId(3)]
        void ShowFormAttached(Boolean model, Int32 winhan);

        [DispId(4)]
        void Dispose();

        [DispId(5)]
        void SetMinSize(int minWidth, int minHeight);

        #region Form Display
        [DispId(6)]
        Int32 Height { get; set; }

        [DispId(7)]
        Int32 Width { get; set; }

        [DispId(8)]
        Int32 Left { get; set; }

        [DispId(9)]
        Int32 Top { get; set; }

        [DispId(10)]
        String Title { get; set; }
        [DispId(11)]
        void SetMaxSize(int maxWidth, int maxHeight);
        #endregion

        [DispId(12)]
        string Caption { get; set; }

        [DispId(13)]
        string SelectButtonText { get; set; }

        [DispId(14)]
        bool SetSelectedItems(string[] items);

        [DispId(15)]
        bool SetSelectedItem(string item);

        [DispId(16)]
        string FormTitle { get; set; }
        [DispId(17)]
        string GetSelectedItem();

        [DispId(18)]
        string[] GetSelectedItems();

        [DispId(19)]
        void DisplayNoIcon();

        [DispId(20)]
        void DisplayQuestionIcon();
    }
}
