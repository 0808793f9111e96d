/*
 * Behavior is a Treatment subclass stored in the treatment table under discriminator "B". It adds
 * a triggers text column and a list of interventions, each keyed by a sequence number.
 * Intervention1 to Intervention5 and InterventionLast expose slots 0 to 4 and 9 as DataInfo
 * values, and setting one adds, updates or removes the matching BehaviorIntervention. The
 * last-result properties read one treatment result from the past month, looked up once and then
 * cached. Saving needs at least one intervention: it saves the base treatment, stamps new
 * interventions with the treatment guid, then saves the list in the same session.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly;
using NHibernate.Mapping.Attributes;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using NHibernate;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [Subclass(NameType = typeof(Behavior), ExtendsType = typeof(Treatment), DiscriminatorValue = "B", Lazy = false, DynamicUpdate = true, SelectBeforeUpdate = true)]
    public class Behavior : Treatment
    {
        /// <summary>
        /// Mapped straight to the BehaviorTriggers column through field access, up to 500
        /// characters.
        /// </summary>
        [Property(Column = "BehaviorTriggers", Type = "String", Length = 500, Access = "field")]
        private String _triggers = string.Empty;
        /// <summary>
        /// Null until Interventions is first read or Init runs non-lazily; IsValid and IsDirty
        /// treat null as not loaded, so it counts as valid and clean.
        /// </summary>
        private BehaviorInterventions _interventions;
        private TreatmentResultInfo _lastResult;
        /// <summary>
        /// Set once the lookup has run, even when it found nothing, so an empty month is not
        /// queried again.
        /// </summary>
        private bool _lastResultLoaded;

        /// <summary>
        /// A value for one intervention slot, passed through the InterventionN properties; an empty
        /// Text means the slot has nothing in it.
        /// </summary>
        public class DataInfo
        {
            private String _displayText;

            public DataInfo(InterventionInfo info)
            {
                Text = info.Description;
                InterventionGUID = info.Guid;
                IsMed = info.IsMed;
            }

            /// <summary>
            /// With no display text given, DisplayText falls back to Text.
            /// </summary>
            public DataInfo(String displayText = null)
            {
                _displayText = displayText;
            }

            public DataInfo(BehaviorInterventionInfo info)
            {
                Text = info.Description;
                // For example, code "X1" with description "Redirect" gives the display text "X1 -
                // Redirect".
                _displayText = info.Code + " - " + Text;
                InterventionGUID = info.InterventionGUID;
                IsMed = info.IsMed;
                Prompt = info.Prompt;
            }

            public DataInfo(BehaviorTreatmentResultIntervention info)
            {
                Text = info.Description;
                InterventionGUID = info.InterventionGUID;
                IsMed = info.IsMed;
                MedicationName = info.MedicationName;
            }

            public String Text = String.Empty;
            public Guid? InterventionGUID;
            public bool? IsMed;
            public bool Prompt;
            public String MedicationName;
            public String DisplayText => _displayText ?? Text;

            public override int GetHashCode()
            {
                // If we've been assigned an intervention guid, use that for equality.
                if (InterventionGUID.HasValue)
                {
                    // Two values with the same guid get the same hash even if their texts differ;
                    // without a guid the text alone decides.
                    return InterventionGUID.Value.ToString().GetHashCode();
                }
                return Text.GetHashCode();
            }
        }

        private Behavior()
        {
            _interventions = null;
        }

        #region Common Properties
        public override int DataToRecordCount
        {
            get { return 0; }
        }

        public override String OrderTypeCode
        {
            get { return "B"; }
        }

        /// <summary>
        /// On first access this loads the interventions for this treatment's _GUID; later reads
        /// return the same list, including any unsaved edits.
        /// </summary>
        public BehaviorInterventions Interventions
        {
            get
            {
                if (_interventions == null)
                {
                    _interventions = BehaviorInterventions.Get(_GUID);
                }
                return _interventions;
            }
        }

        /// <summary>
        /// Valid when the base is valid and any loaded interventions are valid.
        /// </summary>
        public override Boolean IsValid => base.IsValid && (_interventions == null || _interventions.IsValid);

        /// <summary>
        /// An unloaded intervention list never makes the behavior dirty; only a loaded list with
        /// changes does.
        /// </summary>
        public override Boolean IsDirty => base.IsDirty || (_interventions != null && _interventions.IsDirty);

        public String Triggers
        {
            get { return GetPropertyValue<String>(_triggers); }
            set { SetPropertyValue(ref _triggers, value); }
        }

        public bool MED
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Slots 0 to 4 back Intervention1 to Intervention5 and slot 9 backs InterventionLast;
        /// slots 5 to 8 have no property here.
        /// </summary>
        public DataInfo Intervention1
        {
            get => getIntervention(0);
            set => setIntervention(0, value);
        }
        public bool Medication1
        {
            get => getMedication(0);
            set => setMedication(0, value);
        }

        public DataInfo Intervention2
        {
            get => getIntervention(1);
            set => setIntervention(1, value);
        }
        public bool Medication2
        {
            get => getMedication(1);
            set => setMedication(1, value);
        }

        public DataInfo Intervention3
        {
            get => getIntervention(2);
            set => setIntervention(2, value);
        }
        public bool Medication3
        {
            get => getMedication(2);
            set => setMedication(2, value);
        }

        public DataInfo Intervention4
        {
            get => getIntervention(3);
            set => setIntervention(3, value);
        }
        public bool Medication4
        {
            get => getMedication(3);
            set => setMedication(3, value);
        }

        public DataInfo Intervention5
        {
            get => getIntervention(4);
            set => setIntervention(4, value);
        }
        public bool Medication5
        {
            get => getMedication(4);
            set => setMedication(4, value);
        }

        public DataInfo InterventionLast
        {
            get => getIntervention(9);
            set => setIntervention(9, value);
        }
        public bool MedicationLast
        {
            get => getMedication(9);
            set => setMedication(9, value);
        }

        /// <summary>
        /// A DosesGiven of -1 shows as "C"; other values keep up to two decimals, so 2.5 gives
        /// "2.5" and 3 gives "3". Returns null when there is no result or no dose value.
        /// </summary>
        public String LastCountOrDuration
        {
            get
            {
                const int recordAsPRN = -1;
                TreatmentResultInfo result = GetLastResult();
                if (result == null)
                {
                    return null;
                }
                if (result.DosesGiven == null)
                {
                    return null;
                }
                return result.DosesGiven == recordAsPRN ? "C" : result.DosesGiven.Value.ToString("0.##");
            }
        }

        public String FullLastResult
        {
            get
            {
                const int recordAsPRN = -1;
                TreatmentResultInfo result = GetLastResult();
                if (result == null)
                {
                    return null;
                }
                if (result.DosesGiven == null)
                {
                    return null;
                }
                // For example, DosesGiven 4 gives "Episodes/Duration: 4; ".
                string episodes = $"Episodes/Duration: {(result.DosesGiven == recordAsPRN ? "C" : result.DosesGiven.Value.ToString("0.##"))}; ";
                string intervtions = String.Empty;
                // Interventions are listed only when a treatment result with a list is loaded.
                var interventionsList = result.GetTreatmentResult()?.InterventionsResultList;
                if (interventionsList != null)
                foreach (BehaviorTreatmentResultIntervention item in interventionsList)
                {
                    // Each intervention adds its own line ending in a newline, after the episodes
                    // part.
                    intervtions += $"Interventions Used: {item.Description}; Outcome: {item.Outcome};\n";
                }
                return $"{episodes}{intervtions}";
            }
        }

        public DateTime? LastRecordTime
        {
            get
            {
                TreatmentResultInfo result = GetLastResult();
                if (result == null)
                {
                    return null;
                }
                return result.AdministeredTime;
            }
        }

        /// <summary>
        /// Takes the final entry of the list fetched for the month up to now, and caches it.
        /// Returns null when that window holds no results.
        /// </summary>
        private TreatmentResultInfo GetLastResult()
        {
            if (!_lastResultLoaded)
            {
                // Use last month to get the results.
                TreatmentResultList results = TreatmentResultList.Get(GUID, DateTime.Now.AddMonths(-1), DateTime.Now);
                // The flag is set before the count check, so an empty result still counts as
                // loaded.
                _lastResultLoaded = true;
                if (results.Count > 0)
                {
                    _lastResult = results[results.Count - 1];
                }
            }
            return _lastResult;
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Looks for the intervention whose SeqNo equals index. A non-empty Text updates it and an
        /// empty Text removes it. If none is found, a non-empty Text adds a new one with that
        /// SeqNo, and an empty Text does nothing. The change is raised as "Intervention" plus index
        /// + 1, so slot 9 raises "Intervention10". The value must not be null, since Text is read
        /// directly.
        /// </summary>
        private void setIntervention(int index, DataInfo value)
        {
            foreach (BehaviorIntervention item in Interventions)
            {
                if (item.SeqNo == index)
                {
                    if (value.Text.Length > 0)
                    {
                        item.Description = value.Text;
                        item.InterventionGUID = value.InterventionGUID;
                        item.IsMedication = value.IsMed ?? false;
                    }
                    else
                    {
                        // The return right after the removal stops the loop, so it never continues
                        // over the changed collection.
                        Interventions.Remove(item);
                    }
                    PropertyHasChanged("Intervention" + (index + 1));
                    return;
                }
            }

            if (value.Text.Length > 0)
            {
                // A newly added slot starts with IsMedication false, whatever IsMed the value
                // carries.
                BehaviorIntervention item = Interventions.Add();
                item.SeqNo = index;
                item.Description = value.Text;
                item.InterventionGUID = value.InterventionGUID;
                item.IsMedication = false;
                base.PropertyHasChanged("Intervention" + (index + 1));
            }
        }

        /// <summary>
        /// Only changes a slot that already has an intervention; with no matching SeqNo the value
        /// is dropped.
        /// </summary>
        private void setMedication(int index, bool value)
        {
            foreach (BehaviorIntervention item in Interventions)
            {
                if (item.SeqNo == index)
                {
                    item.IsMedication = value;
                    PropertyHasChanged();
                    return;
                }
            }
        }

        /// <summary>
        /// An empty slot gives a DataInfo with empty Text and no guid; if several items share the
        /// SeqNo, the last one wins. IsMed is not filled in here.
        /// </summary>
        private DataInfo getIntervention(int index)
        {
            DataInfo result = new DataInfo();
            foreach (BehaviorIntervention item in Interventions)
            {
                if (item.SeqNo == index)
                {
                    result.Text = item.Description;
                    result.InterventionGUID = item.InterventionGUID;
                }
            }
            return result;
        }

        private bool getMedication(int index)
        {
            foreach (BehaviorIntervention item in Interventions)
            {
                if (item.SeqNo == index)
                {
                    return item.IsMedication;
                }
            }
            return false;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// A non-lazy init loads the interventions and the last result before the base init runs.
        /// </summary>
        internal void Init(Boolean lazyInit)
        {

            if (!lazyInit)
            {
                _interventions = BehaviorInterventions.Get(_GUID);
                GetLastResult();
            }
            base.Init(lazyInit);
        }

        /// <summary>
        /// After the base assignment, each intervention is marked new so that a later save treats
        /// it as a new row.
        /// </summary>
        public override void AssignTemplateToPatient(Guid patientGuid, TreatmentReview.ReviewScope reviewScope)
        {
            base.AssignTemplateToPatient(patientGuid, reviewScope);
            foreach (BehaviorIntervention intervention in Interventions)
            {
                intervention.MarkAsNew();
            }
        }

        protected void DataPortal_Fetch(IdentityCriteria criteria)
        {
            base.DataPortal_Fetch(criteria);
            // Fetch loads eagerly, so the interventions and last result are ready once the fetch
            // returns.
            Init(false);
        }

        public override void Save(ISession session)
        {
            // Reading Interventions here loads the list if needed, so an unloaded but stored list
            // still passes this check.
            if (Interventions.Count == 0)
            {
                throw new Exception("Cannot save a behavior without interventions.");
            }
            base.Save(session);
            // New interventions get the treatment guid only after the base save, then the whole
            // list is saved through the same session.
            foreach (BehaviorIntervention item in Interventions)
            {
                if (item.IsNew)
                {
                    item.TreatmentGuid = _GUID;
                }
            }
            Interventions.Save(session);
        }

        protected override void DataPortal_Create()
        {
        }
        #endregion

        #region Serialization

        /// <summary>
        /// One method serves both directions, chosen by getState. The cached last result and its
        /// loaded flag travel too, so a copy does not query again.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_interventions), ref _interventions, getState);
            GetOrSet(info, nameof(_triggers), ref _triggers, getState);
            GetOrSet(info, nameof(_lastResult), ref _lastResult, getState);
            GetOrSet(info, nameof(_lastResultLoaded), ref _lastResultLoaded, getState);
        }
        #endregion
    }
}
