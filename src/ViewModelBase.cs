using System.ComponentModel;

namespace FentaTra
{
    /// <summary>
    /// All view models should derive from this class. Implements the INotifyPropertyChanged
    /// event.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler keeps a concurrent unsubscribe from nulling it between the check and
        /// the call.
        /// </summary>
        protected void RaisePropertyChangedEvent(string propertyName)
        {
            // take a copy to prevent thread issues
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
    }
}
