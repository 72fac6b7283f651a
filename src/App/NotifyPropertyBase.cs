/*
 * Lets derived classes tell bound listeners that a property changed, through the
 * INotifyPropertyChanged event raised by a protected helper.
 */
using System.ComponentModel;

namespace App {
    public class NotifyPropertyBase : INotifyPropertyChanged {

        public NotifyPropertyBase() { }

        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propName) {
            // Skips raising when nothing has subscribed, because invoking a null event delegate
            // would throw.
            if (PropertyChanged != null)
                PropertyChanged( this, new PropertyChangedEventArgs( propName ) );
        }

    }
}
