/*
 * Holds a list of medication dispositions that only grows: new items can be added, but the list
 * does not allow editing or removing. The constructor is private, so Create is the way to get an
 * instance. Add goes through AddNewCore, which appends a fresh child at the end. Save first has
 * each child prepare its inventory command and then saves through the base class.
 */
using System;
using Core = DortaRex.GalsaNex.Core;
using Blaze = DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Util;
using Objects = DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [OfflineClass(CanFetch = false)]
    public class MedDispositions : Base.BusinessListBase<MedDispositions, MedDisposition>
    {

        #region Business Methods
        public MedDisposition Add()
        {
            return (MedDisposition)AddNewCore();
        }

        protected override object AddNewCore()
        {
            var newDisposition = MedDisposition.CreateChild();
            InsertItem(Items.Count, newDisposition);
            return newDisposition;
        }
        #endregion

        private MedDispositions()
        {
            AllowEdit = false;
            AllowNew = true;
            AllowRemove = false;
        }


        public static MedDispositions Create()
        {
            return new MedDispositions();
        }

        public override MedDispositions Save()
        {
            // This runs before base.Save so that every disposition's inventory command is ready
            // when the save happens.
            this.ForEach(x => x.PrepareMedInventoryCommand());
            return base.Save();
        }


        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
