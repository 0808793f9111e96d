/*
 * Tracks the names of the properties changed on a business object since its last save or undo, and
 * carries that list through mobile serialization. OnPropertyChanged adds each distinct non-empty
 * name to a list that is created on first use. UndoChangesComplete and Save drop the list, and
 * RegisterState reads or writes it under a "vbb." prefix. The list base class adds a check that is
 * true only when the list is both valid and dirty.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.CSLACore;

namespace DortaRex.GalsaNex.Core
{
	/// <summary>
	/// This is a base class for VALMENEX style business objects with a simple identity property.
	/// </summary>
	/// <typeparam name="T">Type of the business object being defined.</typeparam>
	[Serializable]
	public abstract class ValmenexBusinessBase<T> : BusinessBase<T>, IValmenexBusinessBase
        where T : ValmenexBusinessBase<T>
    {
        #region Changed Properties
        /// <summary>
        /// Stays null until the first property change, so ChangedProperties returns an empty array
        /// for an unchanged object.
        /// </summary>
        private MobileList<string> _changedProperties = null;
        public string[] ChangedProperties
        {
            get
            {
                // ToArray builds a new array, so callers cannot change the tracked list through
                // it.
                if (_changedProperties != null)
                    return _changedProperties.ToArray();
                else
                    return new string[0];
            }
        }
        #endregion

        #region Events Handlers

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (this._changedProperties == null)
                this._changedProperties = new MobileList<string>();

            if (!this._changedProperties.Contains(propertyName) && !string.IsNullOrEmpty(propertyName))
                this._changedProperties.Add(propertyName);
        }

        #endregion

		#region Copy Overrides

		protected override void UndoChangesComplete()
		{
			base.UndoChangesComplete();
            this._changedProperties = null;
		}
		#endregion

        public override T Save()
        {
            // The list is dropped before base.Save runs, so it is empty even if the save then
            // throws.
            this._changedProperties = null;
            return base.Save();
        }

        #region IValmenexBusinessBase Members

		public object IdValue
		{
			get
			{
				return GetIdValue();
			}
		}

		void IValmenexBusinessBase.MarkOld()
		{
			MarkOld();
		}

		void IValmenexBusinessBase.MarkNew()
		{
			MarkNew();
		}

		#endregion

		#region Serialization EFTM

		protected override void RegisterState(Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			using (info.Prefix = new Serialization.Mobile.SerializationInfo.PrefixValue("vbb."))
			{
				GetOrSet(info, "_changedProperties", ref this._changedProperties, getState);
			}
		}

		#endregion

	}


    /// <summary>
    /// This is a base class for lists of VALMENEX style business objects.
    /// </summary>
    /// <typeparam name="T">Type of the business list being defined.</typeparam>
	[Serializable]
	public abstract class ValmenexBusinessListBase<T, C> : BusinessListBase<T, C>
		where T : ValmenexBusinessListBase<T, C>
        where C : ValmenexBusinessBase<C>
	{
		public bool IsSavable
		{
			// A valid list with no changes is not savable, and neither is a dirty list that is
			// invalid.
			get { return base.IsValid && IsDirty; }
		}


	}
}
