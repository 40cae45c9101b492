/*
 * List entry for one available profile. It is built from a key/value pair whose key is the display
 * name and whose value is the file name.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile
{
    public class ProfileListItemViewModel : ViewModelBase, IProfileListItemViewModel
    {
        /// <summary>
        /// Both properties read from this pair, which never changes, so no change notifications are
        /// needed.
        /// </summary>
        private readonly KeyValuePair<string, string> profileData;

        public ProfileListItemViewModel(KeyValuePair<string, string> profileData)
        {
            this.profileData = profileData;
        }

        public string FileName
        {
            get { return profileData.Value; }
        }

        public string Name
        {
            get { return profileData.Key; }
        }
    }
}
