/*
 * Wraps an employer user for a selectable list, with a flag marking whether the user is chosen.
 * Conversion from EmployerUser starts every item unselected. Clone copies an item so the flag can
 * change without touching the original.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    using JetBrains.Annotations;

    public class UserSelectionItem
    {
        public string UserUID
        {
            get; set;
        }

        public string FirstName
        {
            get; set;
        }

        public string LastName
        {
            get; set;
        }

        public Email Email
        {
            get; set;
        }

        public bool IsSelected
        {
            get; set;
        }

        /// <summary>
        /// UsedImplicitly stops the analyzer from flagging the operator, which is reached only
        /// through implicit conversions. A null employerUser throws NullReferenceException when its
        /// members are read.
        /// </summary>
        [UsedImplicitly]
        public static implicit operator UserSelectionItem(EmployerUser employerUser)
        {
            return new UserSelectionItem
            {
                UserUID = employerUser.UserUID,
                FirstName = employerUser.FirstName,
                LastName = employerUser.LastName,
                Email = employerUser.EmailAddress,
                IsSelected = false
            };
        }


        /// <summary>
        /// The copy is shallow. Email is shared by reference, so a change made through one item's
        /// Email object shows in the clone, while IsSelected stays independent.
        /// </summary>
        public UserSelectionItem Clone()
        {
            return new UserSelectionItem
            {
                UserUID = UserUID,
                FirstName = FirstName,
                LastName = LastName,
                Email = Email,
                IsSelected = IsSelected
            };
        }
    }
}
