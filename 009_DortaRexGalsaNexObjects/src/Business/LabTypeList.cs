/*
 * Loads the lab types of one organization together with the rows that have no organization, and
 * turns them into an ordered dropdown source for a single specimen type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class LabTypeList : BusinessListBase<LabTypeList, LabType>
    {
        public static LabTypeList GetForAlcAndDefault(Guid alcGuid)
        {
            //We pass default values of PC level ordeingSite
            var criteria = new ListCriteria(typeof(LabTypeList));
            // A row qualifies if it belongs to alcGuid or if its OrganizationId is null; both sets
            // come back in one fetch through the data portal.
            criteria.Filter = ExtraFilter.Or(
                        ExtraFilter.Equals<Guid>("OrganizationId", alcGuid),
                        ExtraFilter.IsNull("OrganizationId")
                );
            return DataPortal.Fetch<LabTypeList>(criteria);
            
        }

        public List<LabType> GetSortedAndReadyToShowListFor(SpecimenTypes specimenType, Guid optionalyForceToShowLabType)
        {
            // Both queries keep only rows of the requested specimen type that are active, or whose
            // id equals optionalyForceToShowLabType, which lets a deleted but selected type stay
            // visible. A title of exactly OTHER sorts under a replacement key so it lands after
            // the other titles; for example, B, OTHER, A sorts to A, B, OTHER.
            var mostUsed = this.Where(x => x.SpecimenType==specimenType  && x.IsMostUsed==true && (x.IsActive || x.Id==optionalyForceToShowLabType)).OrderBy(x => (x.Title=="OTHER")?"ZZZZZZZZZZ-move-OTHER-to-the-end-of-list": x.Title).ToList();
            var lessUsed = this.Where(x => x.SpecimenType == specimenType && x.IsMostUsed!=true && (x.IsActive || x.Id==optionalyForceToShowLabType)).OrderBy(x => (x.Title=="OTHER")? "ZZZZZZZZZZ-move-OTHER-to-the-end-of-list" : x.Title).ToList();

            var sortedList = mostUsed;

            if (lessUsed.Count > 0)
            {
                sortedList.Add(LabType.GetStubForOtherTypesDelimiter());
                sortedList.AddRange(lessUsed);
            }

            // The final shape is SELECT, the most-used titles, then OTHER TYPES followed by the
            // less-used titles; the delimiter appears only when lessUsed has entries.
            sortedList.Insert(0, LabType.GetStubForSelectRecord());

            return sortedList;

        }

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
