/*
 * Root view model that creates a DataViewModel in its constructor and notifies bindings whenever
 * Data is replaced.
 */
namespace DynamicColumns.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        private DataViewModel data;

        public MainViewModel()
        {
            Data = new DataViewModel();
        }

        public DataViewModel Data
        {
            get { return data; }
            set
            {
                data = value;
                RaisePropertyChanged(() => Data);
            }
        }
    }
}
