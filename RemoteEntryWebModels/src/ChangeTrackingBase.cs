/*
 * Gives subclasses property-change notification and records which properties changed. Subclass
 * setters call SetField, which raises PropertyChanged only when the value differs. After
 * StartTrackingChanges, the class's own handler turns every notification except IsChanged into a
 * set IsChanged flag and a list of changed property names. A lock guards the flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [Guid("927459AF-336E-4D6A-B02F-7999110E283A"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class ChangeTrackingBase : IChangeTracking, INotifyPropertyChanged
    {
        private readonly object _notifyingObjectIsChangedSyncRoot = new Object();
        private bool _notifyingObjectIsChanged;
        private bool _notifyingObjectIsNull;
        /// <summary>
        /// The setter ignores false. Once a change is recorded, IsChanged stays true for the life
        /// of the object, because AcceptChanges throws NotSupportedException instead of resetting
        /// it.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                lock (_notifyingObjectIsChangedSyncRoot)
                {
                    return _notifyingObjectIsChanged;
                }
            }
            set
            {
                lock (_notifyingObjectIsChangedSyncRoot)
                {
                    if (value == true)
                    {
                        _notifyingObjectIsChanged = value;
                        // Raised while the lock is held. OnNotifiedOfPropertyChanged skips the
                        // "IsChanged" name, so this notification does not set the flag again or
                        // loop.
                        OnPropertyChanged("IsChanged");
                    }
                }
            }
        }
        /// <summary>
        /// Reports the result of the last SetNullAccessor call made by a subclass.
        /// </summary>
        public bool LastPropertyAccessorWasNull { get { return _notifyingObjectIsNull; } }
        public event PropertyChangedEventHandler PropertyChanged;
        public List<string> PropertiesThatHaveChanged { get; set; }
        public void AcceptChanges() { throw new System.NotSupportedException(); }
        protected ChangeTrackingBase() { }
        /// <summary>
        /// Subscribes the tracking handler only when the event has no subscribers yet. Calling this
        /// twice does not add a second handler, and if another handler subscribed first, tracking
        /// is not started.
        /// </summary>
        public void StartTrackingChanges() { if (PropertyChanged == null) { PropertyChanged += OnNotifiedOfPropertyChanged; } }

        private void OnNotifiedOfPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Excluding "IsChanged" keeps the flag's own notification from being recorded as a
            // changed property. Contains keeps each name once, even after repeated edits.
            if (e != null && !String.Equals(e.PropertyName, "IsChanged", StringComparison.Ordinal))
            {
                this.IsChanged = true;
                if (this.PropertiesThatHaveChanged == null) { this.PropertiesThatHaveChanged = new List<string>(); }
				if (!this.PropertiesThatHaveChanged.Contains(e.PropertyName)) { this.PropertiesThatHaveChanged.Add(e.PropertyName); }
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copies the delegate to a local variable so that a handler removed between the null
            // check and the call cannot leave a null delegate to invoke.
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, e);
            }
        }

        protected void SetNullAccessor<T>(T field) { _notifyingObjectIsNull = field == null; }
        /// <summary>
        /// Returns false and raises nothing when the default comparer finds the values equal.
        /// CallerMemberName fills in the calling property's name, so setters can call SetField(ref
        /// field, value) without naming themselves.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) { return false; }
            field = value; OnPropertyChanged(propertyName); return true;
        }

        protected void OnPropertyChanged(string propertyName) { OnPropertyChanged(new PropertyChangedEventArgs(propertyName)); }
         
        /// <summary>
        /// Raises one notification per name, in the order given. A null array throws
        /// ArgumentNullException.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertyNames)
        {
            if (propertyNames == null) { throw new ArgumentNullException("propertyNames"); }
            foreach (string pn in propertyNames) { OnPropertyChanged(pn); }
        }

    }
}
