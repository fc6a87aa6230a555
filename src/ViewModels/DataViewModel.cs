/*
 * Holds the grid's table; running LoadCommand replaces it with a newly generated random table and
 * raises DataTable change notification so bindings refresh.
 */
using System.Data;
using System.Windows.Input;
using DynamicColumns.Data;
using Microsoft.Practices.Prism.Commands;

namespace DynamicColumns.ViewModels
{
    public class DataViewModel : ViewModelBase
    {
        private ICommand loadCommand;
        private DataTable dataTable;

        public DataTable DataTable
        {
            get { return dataTable; }
            set
            {
                dataTable = value;
                RaisePropertyChanged(() => DataTable);
            }
        }

        public ICommand LoadCommand
        {
            // Created on first access and reused afterwards.
            get { return loadCommand ?? (loadCommand = new DelegateCommand(Load)); }
        }

        private void Load()
        {
            DataTable = DataCreator.Create();
        }
    }
}
