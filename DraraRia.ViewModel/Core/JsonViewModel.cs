/*
 * Base for view models whose Data object is saved as a JSON settings file, with the folder and
 * file name supplied by each subclass.
 */
using GalaSoft.MvvmLight;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Settings;

namespace DraraRia.ViewModel.Core
{
    public abstract class JsonViewModel<T> : ViewModelBase, IJsonViewModel<T> where T : class, new()
    {
        private readonly IPath path;
        protected IJsonSettingsRepository JsonSettingsRepository;

        protected JsonViewModel(T data, IJsonSettingsRepository jsonSettingsRepository, IPath path)
        {
            Data = data;
            JsonSettingsRepository = jsonSettingsRepository;
            this.path = path;
        }

        protected abstract string SettingsFileLocation { get; }
        protected abstract string SettingsFileName { get; }

        /// <summary>
        /// Fixed at construction. Load returns the repository's result without assigning it here,
        /// while Save writes this instance.
        /// </summary>
        public T Data { get; }

        public T Load()
        {
            return JsonSettingsRepository.Load<T>(GetSettingsFile());
        }

        public virtual void Save()
        {
            JsonSettingsRepository.Save(Data, GetSettingsFile());
        }

        private string GetSettingsFile()
        {
            // Built on each call, so the subclass's abstract properties are read at that point
            // rather than during the base constructor.
            return path.Combine(SettingsFileLocation, SettingsFileName);
        }

        bool IJsonViewModel<T>.IsInDesignMode => IsInDesignMode;
    }
}
