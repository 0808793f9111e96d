/*
 * Keeps the import providers that belong to one import settings record, fetched sorted by provider
 * name. New providers are added by class name, which must be unique ignoring case, and each is
 * created as a child and appended to the end. Before saving, the list checks that no two providers
 * share a supported-method bit and throws if they do. GetAlreadySupportedMethods gives the union
 * of bits held by the other providers.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable()]
    public class ImportProviders : BusinessListBase<ImportProviders, ImportProvider>
    {
        #region Business Methods
        /// <summary>
        /// Throws ArgumentException when a provider whose name matches, ignoring case under the
        /// current culture, is already in the list; otherwise it appends a new child and sets its
        /// name.
        /// </summary>
        public ImportProvider Add(string className)
        {
            if (this.ContainsClass(className))
            {
                throw new ArgumentException("Class '" + className + "' already exists.");
            }
            else
            {
                ImportProvider args = (ImportProvider)AddNewCore();
                args.ProviderName = className;
                return args;
            }
        }

        /// <summary>
        /// Inserting at Items.Count appends, so new providers always go after the existing ones.
        /// </summary>
        protected override object AddNewCore()
        {
            ImportProvider provider = ImportProvider.CreateChild();
            this.InsertItem(Items.Count, provider);

            return provider;
        }

        public bool ContainsClass(string className)
        {
            foreach (ImportProvider info in this)
            {
                if (info.ProviderName.Equals(className, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ORs together the SupportedMethods of every provider other than excludeProvider. With
        /// providers holding 1, 4 and 8 and the 4 provider excluded, the result is 1 | 8 = 9.
        /// </summary>
        public int GetAlreadySupportedMethods(ImportProvider excludeProvider)
        {
            int alreadySupportedMethods = 0;
            foreach (ImportProvider info in this)
            {
                if (info != excludeProvider)
                {
                    alreadySupportedMethods |= info.SupportedMethods;
                }
            }

            return alreadySupportedMethods ;
        }
        #endregion

        #region Factory Methods
        private ImportProviders()
        {
            this.AllowEdit = true;
            this.AllowNew = true;
            this.AllowRemove = true;
        }

        internal static ImportProviders Create()
        {
            return new ImportProviders();
        }

        /// <summary>
        /// Fetches only providers whose ImportSettingsGuid equals the given value, sorted by
        /// ProviderName.
        /// </summary>
        internal static ImportProviders Get(Guid importSettingsGuid)
        {
            return DataPortal.Fetch<ImportProviders>(
                        new ListCriteria(typeof(ImportProviders))
                        {
                            Sorting = ExtraFilter.SortBy(Columns.ProviderName),
                            Filter = ExtraFilter.Equals("ImportSettingsGuid", importSettingsGuid)
                        });
        }
        #endregion

        public override void Save(NHibernate.ISession session)
        {
            // The overlap check runs first, so a list with a shared method bit never reaches
            // base.Save.
            if (this.CheckForDuplicateMethods())
            {
                throw new ArgumentException("The Same method is defined for multiple interfaces.");
            }

            base.Save(session);
        }

        /// <summary>
        /// Keeps a running OR of the bits seen so far and returns true at the first provider
        /// sharing any bit with it. With 3 followed by 6, 3 &amp; 6 = 2 is non-zero, so the result
        /// is true. Providers whose value is 0 never trigger it.
        /// </summary>
        public bool CheckForDuplicateMethods()
        {
            int supportedMethods = 0;
            foreach (ImportProvider info in this)
            {
                if ((info.SupportedMethods & supportedMethods) != 0)
                {
                    return true;
                }

                supportedMethods |= info.SupportedMethods;
            }
            return false;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
