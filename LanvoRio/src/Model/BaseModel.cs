/*
 * Shared view-model base: OnPropertyChanged raises PropertyChanged with the given name so bound
 * views refresh, and does nothing when no handler is attached; IsBusy notifies on every
 * assignment, even when the value does not change.
 */
using System.ComponentModel;

namespace LanvoRio.Model
{
    class BaseModel : INotifyPropertyChanged
    {
        bool _isBusy = false;

        public event PropertyChangedEventHandler PropertyChanged;

        public BaseModel()
        {

        }

        public bool IsBusy
        {
            get
            {
                    return _isBusy;
            }

            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public void OnPropertyChanged(string change)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(change));
            }

        }
    }
}
