/*
 * Holds an additional-info text and derives two visibility flags from it, each raising change
 * notifications for binding.
 */
using GalaSoft.MvvmLight;
using DraraRia.ViewModel.TargetMaps;

namespace GarteNor.ViewModel
{
    public class AdditionalInfoViewModel : ViewModelBase, IAdditionalInfoViewModel
    {
        /// <summary>
        /// Starts empty, which matches both flags starting false.
        /// </summary>
        private string currentAdditionalInfoText = "";

        public string CurrentAdditionalInfoText
        {
            get { return currentAdditionalInfoText; }
            set
            {
                currentAdditionalInfoText = value;
                // Null or "" hides both the text and the button, while whitespace such as " "
                // shows them. Both flags are set before the text change is raised.
                AdditionalInfoTextVisible = !string.IsNullOrEmpty(currentAdditionalInfoText);
                AdditionalInfoButtonVisible = !string.IsNullOrEmpty(currentAdditionalInfoText);
                RaisePropertyChanged(() => CurrentAdditionalInfoText);
            }
        }

        private bool additionalInfoTextVisible = false;
        public bool AdditionalInfoTextVisible
        {
            get
            {
                return additionalInfoTextVisible;
            }
            set
            {
                additionalInfoTextVisible = value;
                RaisePropertyChanged(() => AdditionalInfoTextVisible);
            }
        }

        private bool additionalInfoButtonVisible = false;
        /// <summary>
        /// Always set together with AdditionalInfoTextVisible by the text setter, so the two stay
        /// equal unless set directly.
        /// </summary>
        public bool AdditionalInfoButtonVisible
        {
            get
            {
                return additionalInfoButtonVisible;
            }
            set
            {
                additionalInfoButtonVisible = value;
                RaisePropertyChanged(() => AdditionalInfoButtonVisible);
            }
        }
    }
}
