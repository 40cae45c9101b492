/*
 * Typed command base: Execute checks CanExecute, then casts the parameter to T and hands it to
 * ExecuteInternal.
 */
namespace DraraRia.ViewModel.Command.Core
{
    public abstract class GenericCommandBase<T> : CommandBase
    {
        protected abstract void ExecuteInternal(T parameter);

        public sealed override void Execute(object parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            // A null parameter for a value type becomes default(T), such as false for bool,
            // because unboxing null would throw. Any other parameter not of type T throws
            // InvalidCastException on the cast.
            if (parameter == null && typeof(T).IsValueType)
            {
                ExecuteInternal(default(T));
            }
            else
            {
                ExecuteInternal((T)parameter);
            }
        }
    }
}
