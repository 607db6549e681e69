// Stand-in for the maker's WPF helpers (WELNEVEL.SystemEx.WPF): RelayCommand, and the PropertyChanged.Raise
// extension, which lives in System.ComponentModel so that every INotifyPropertyChanged file sees it.
using System;
using System.Linq.Expressions;
using System.Windows.Input;

namespace WELNEVEL.SystemEx.WPF
{
    /// <summary>
    /// A command that runs the given action; it can always run.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}

namespace System.ComponentModel
{
    public static class PropertyChangedExtensions
    {
        /// <summary>
        /// Raises PropertyChanged for the property of <c>() =&gt; this.Property</c>, with that property's object as
        /// the sender; does nothing when there is no handler.
        /// </summary>
        public static void Raise<T>(this PropertyChangedEventHandler handler, Expression<Func<T>> property)
        {
            if (handler == null)
                return;
            var member = (MemberExpression)property.Body;
            var sender = ((ConstantExpression)member.Expression).Value;
            handler(sender, new PropertyChangedEventArgs(member.Member.Name));
        }
    }
}
