/*
 * Abstract base for administration results. Each instance gets a new Guid at construction and
 * holds a patient id, a mutable tag set and notes. Most members are virtual and default to empty,
 * false or true, so a subclass overrides only what applies to it. Equality and hashing use Id
 * alone. Subclasses must supply Save, Type and Accept, the visitor dispatch. Change notifications
 * go through OnPropertyChanged, which does nothing when there are no subscribers.
 */
using System;
using System.Collections.Generic;

using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
using DortaRex.GalsaNex.Objects.Business.Security;
using Enums_ChartingType = DortaRex.GalsaNex.Objects.Business.Enums.ChartingType;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    [Serializable]
    public abstract class BaseAdminResult : IAdminResult, IVisitorAcceptor, System.ComponentModel.INotifyPropertyChanged, IEquatable<BaseAdminResult>
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Tag set typed as Enum, so tags from any enum can share it. Subclasses fill it, and
        /// members such as IsDeletable test membership.
        /// </summary>
        private readonly HashSet<Enum> _properties = new HashSet<Enum>();
        
        protected string _notes = string.Empty;

        
        /// <summary>
        /// Set once per instance by the initializer, so two results built from the same data never
        /// compare equal.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        public virtual string Schedule { get; } = string.Empty;
        public virtual bool IsValid { get; } = true;
        /// <summary>
        /// The initializer runs at construction, so this is the creation time, not the time it is
        /// read, unless a subclass overrides it.
        /// </summary>
        public virtual DateTime AdministeredTime { get; } = DateTime.Now;
        public virtual bool ChartingEnabled { get; set; } = true;

        public BaseAdminResult(Guid patientId)
        {
            PatientId = patientId;
        }

        public Guid PatientId { get; private set; }
        public virtual string Title { get; protected set; }

        public virtual string Notes
        {
            get => _notes;
            set => _notes = value;
        }

        public virtual bool RequireNotes { get; }
        public virtual bool TakeFromEBox { get; set; }
        public virtual bool IsPRN { get; }
        public virtual bool IsPreSelectionActive { get; }
        public virtual bool IsPreSelectedExpired { get; }
        public virtual bool SelfAdminister { get; }
        public virtual bool TrackInventory { get; }
        public virtual decimal? RemainingInventory { get; }
        public virtual BrokenRulesCollection BrokenRulesCollection { get; }
        public virtual bool IsScanned { get; }
        public virtual UserIdentity Witness { get; set; }
        public virtual bool RequireWitness { get; }
        public virtual void ResetWitness()
        {
            Witness = null;
        }

        /// <summary>
        /// Protected so subclasses can raise notifications from their overridden setters. The
        /// null-conditional makes it a no-op when nobody listens, for example during construction.
        /// </summary>
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }

        public System.Collections.Generic.ISet<Enum> Properties => _properties;

        public virtual bool Cancelled { get; }
        public virtual Enums_ChartingType ChartingType { get; }
        public virtual BaseAdminResult ParentResult { get; set; }
        public virtual BaseAdminResult ChartingResult { get; }

        /// <summary>
        /// True only when a subclass has added the Deletable tag, as WoundObservationResult does.
        /// </summary>
        public bool IsDeletable => Properties.Contains(AdminResultTags.Deletable);

        public abstract void Save();

        public abstract AdminResultTypes Type { get; }

        public virtual string DueTime
        {
            get { return ""; }
        }

        public abstract void Accept(IVisitor visitor);

        /// <summary>
        /// Hashes Id so that it stays consistent with Equals, which also compares only Id.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public bool Equals(BaseAdminResult other)
        {
            return Id == other.Id;
        }
    }
}
