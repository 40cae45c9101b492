/*
 * Keeps one static list of target maps shared by every instance. The list is refilled whenever a
 * selected search result is not of type CommonName. GetTargetMaps hands out that same list
 * instance, so callers see later refills, and a Clear by a caller empties it for everyone. Info
 * text files found among the maps are merged into the additional-info text instead of being
 * listed.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model;
using DraraRia.Repository.TargetMaps;
using DraraRia.ViewModel.Message;
using System;
using System.Collections.Generic;
using System.IO;

namespace DraraRia.ViewModel.TargetMaps
{
    public class TargetMapsService : ITargetMapsService
    {
        private static readonly List<TargetMap> TargetMaps;
        private readonly IMessenger messenger;
        private readonly IAdditionalInfoViewModel additionalInfoViewModel;
        private readonly ITargetMapRepository targetMapRepository;

        static TargetMapsService()
        {
            TargetMaps = new List<TargetMap>();
        }

        public TargetMapsService(ITargetMapRepository targetMapRepository, IMessenger messenger, IAdditionalInfoViewModel additionalInfoViewModel)
        {
            this.targetMapRepository = targetMapRepository;
            this.messenger = messenger;
            this.additionalInfoViewModel = additionalInfoViewModel;

            this.RegisterForSearchResultSelectedMessage();
        }

        public IList<TargetMap> GetTargetMaps()
        {
            return TargetMaps;
        }

        private void HandleSearchResultSelected(SearchResultSelectedMessage message)
        {
            // CommonName results leave the previous maps and additional text unchanged.
            if (message.SearchResult.SearchResultType == "CommonName")
            {
                return;
            }

            SearchResult selectedItem = message.SearchResult;

            TargetMaps.Clear();

            IEnumerable<TargetMap> maps = this.targetMapRepository.GetTargetMaps(selectedItem.DisplayField1, selectedItem.DisplayField2);

            string additionalText = "";

            foreach (TargetMap map in maps)
            {
                // File names are compared in upper case, so the suffix match ignores case.
                if (map.FileName.ToUpper().EndsWith("THUMBS.DB"))
                {
                    continue;
                }

                if (map.FileName.ToUpper().EndsWith("INFO.TXT"))
                {
                    // Adds a separator line only when earlier text is non-blank. Leading and
                    // trailing CR/LF are trimmed from each file, so info files holding "A\r\n" and
                    // "B" give "A\n---------\nB".
                    additionalText = additionalText + (additionalText.Trim() == "" ? "" : "\n---------\n") + File.ReadAllText(map.FileName).Trim(new[] { '\r', '\n' });

                    continue;
                }

                TargetMaps.Add(map);
            }

            // Always set on a handled selection; it becomes empty when no info file was found.
            this.additionalInfoViewModel.CurrentAdditionalInfoText = additionalText.TrimEnd(new[] { '\r', '\n' });
        }

        private void RegisterForSearchResultSelectedMessage()
        {
            this.messenger.Register<SearchResultSelectedMessage>(this, this.HandleSearchResultSelected);
        }
    }
}
