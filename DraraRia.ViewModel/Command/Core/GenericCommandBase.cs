namespace DraraRia.ViewModel.Command.Core
{
    public abstract class GenericCommandBase<T> : CommandBase
    {
        protected abstract void ExecuteInternal(T parameter);

        public sealed override void Execute(object parameter)
        {
            object param = parameter;
            if (!CanExecute(param))
            {
                return;
            }

            if (param == null && typeof(T).IsValueType)
            {
                ExecuteInternal(default(T));
            }
            else
            {
                ExecuteInternal((T)param);
            }
        }
    }
}
