/*
 * Base for view models that raises PropertyChanged and PropertyChanging, either from a name string
 * or from a lambda such as () => DataTable, whose member name becomes the property name. The
 * Register helpers subscribe or unsubscribe a handler on child view models, including the items
 * added or removed in a collection change.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;

namespace DynamicColumns.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged<T>(Expression<Func<T>> expression)
        {
            // The cast throws InvalidCastException if the lambda body isn't a member access, as in
            // () => a + b; () => DataTable yields "DataTable".
            var memberExpression = (MemberExpression) expression.Body;
            OnPropertyChanged(memberExpression.Member.Name);
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> expression)
        {
            OnPropertyChanged(expression);
        }

        /// <summary>
        /// Virtual so subclasses can react to every notification, including those raised through
        /// the lambda overloads.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaisePropertyChanging(string propertyName)
        {
            OnPropertyChanging(propertyName);
        }

        protected void RaisePropertyChanging<T>(Expression<Func<T>> expression)
        {
            var memberExpression = (MemberExpression) expression.Body;
            OnPropertyChanging(memberExpression.Member.Name);
        }

        protected virtual void OnPropertyChanging(string propertyName)
        {
            if (PropertyChanging != null) {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A null view model is ignored, so callers need not check for null.
        /// </summary>
        protected void Register<V>(V viewModel, PropertyChangedEventHandler handler)
            where V : class, INotifyPropertyChanged
        {
            if (viewModel != null) {
                viewModel.PropertyChanged += handler;
            }
        }

        protected void Unregister<V>(V viewModel, PropertyChangedEventHandler handler)
            where V : class, INotifyPropertyChanged
        {
            if (viewModel != null) {
                viewModel.PropertyChanged -= handler;
            }
        }

        /// <summary>
        /// Subscribes the handler to each added item and unsubscribes it from each removed one;
        /// items that aren't of type V are skipped, and a Replace change does both.
        /// </summary>
        protected void Register<V>(NotifyCollectionChangedEventArgs e, PropertyChangedEventHandler handler)
            where V : class, INotifyPropertyChanged
        {
            if (e.NewItems != null && e.NewItems.Count > 0) {
                foreach (var newItem in e.NewItems) {
                    if (newItem is V) {
                        var viewModel = (V) newItem;
                        Register(viewModel, handler);
                    }
                }
            }

            if (e.OldItems != null && e.OldItems.Count > 0) {
                foreach (var oldItem in e.OldItems) {
                    if (oldItem is V) {
                        var viewModel = (V) oldItem;
                        Unregister(viewModel, handler);
                    }
                }
            }
        }
    }
}
