/*
 * Creates every folder that the runtime settings mark as an application folder. GetFolderList
 * finds the IRuntimeSettings properties that carry ApplicationFolderAttribute and reads each one
 * from the injected settings object as a path string. CreateApplicationFolders then creates each
 * path not yet present and leaves existing ones alone.
 */
using DraraRia.Common;
using DraraRia.Common.CustomAttributes;
using DraraRia.Common.FrameworkWrappers;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DraraRia.ViewModel.Application
{
    public class ApplicationFolderCreator : IApplicationFolderCreator
    {
        private readonly IDirectory directory;
        private readonly IRuntimeSettings runtimeSettings;

        public ApplicationFolderCreator(IDirectory directory, IRuntimeSettings runtimeSettings)
        {
            this.directory = directory;
            this.runtimeSettings = runtimeSettings;
        }

        public void CreateApplicationFolders()
        {
            foreach (var folder in GetFolderList())
                CreateFolderIfNotExists(folder);
        }

        private void CreateFolderIfNotExists(string folderName)
        {
            if (directory.Exists(folderName))
            {
                return;
            }

            directory.CreateDirectory(folderName);
        }

        private IList<string> GetFolderList()
        {
            // Only properties declared directly on IRuntimeSettings are found, because
            // GetProperties on an interface type leaves out the members of interfaces it inherits.
            // A marked property holding null throws on ToString.
            return typeof(IRuntimeSettings).GetProperties()
                .Where(IsApplicationFolder)
                .Select(p => p.GetValue(runtimeSettings).ToString())
                .ToList();
        }

        private bool IsApplicationFolder(PropertyInfo propertyInfo)
        {
            return (propertyInfo.IsDefined(typeof (ApplicationFolderAttribute)));
        }
    }
}
