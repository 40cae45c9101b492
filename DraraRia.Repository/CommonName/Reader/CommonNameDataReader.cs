/*
 * Base for readers that fill one shared list: LoadCommonNames empties it, then the subclass parses
 * its source through CreateAndAddCommonName and returns that same list.
 */
using System.Collections.Generic;
using DraraRia.Model;

namespace DraraRia.Repository.CommonName.Reader
{
    public abstract class CommonNameDataReader
    {
        protected CommonNameDataReader()
        {
            CommonNames = new List<Model.CommonName>();
        }

        /// <summary>
        /// The returned list is the reader's own instance, so the next call empties it under any
        /// caller still holding it.
        /// </summary>
        public IList<Model.CommonName> LoadCommonNames()
        {
            CommonNames.Clear();
            return LoadCommonNamesInternal();
        }

        protected IList<Model.CommonName> CommonNames { get; }

        protected abstract IList<Model.CommonName> LoadCommonNamesInternal();
        protected abstract void CreateAndAddCommonName(string line);
    }
}
