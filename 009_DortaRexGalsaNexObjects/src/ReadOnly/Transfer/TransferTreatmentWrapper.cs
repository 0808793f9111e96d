/*
 * Gives a transfer screen a bindable row for either a real transfer treatment or a stub with no
 * treatment. Display properties pass through to the wrapped TransferTreatmentInfo and fall back to
 * empty strings or false for stubs. The reconciled, discontinued and action settings live only on
 * the wrapper and raise PropertyChanged on each set. UpdateTreatment and SaveFlag push changes
 * into the wrapped treatment and then notify bindings so the row refreshes.
 */
using System;
using System.ComponentModel;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Transfer;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Transfer
{
    [Serializable]
    public class TransferTreatmentWrapper : INotifyPropertyChanged
    {

        public bool _isReconciled;
        public bool _isDiscontinued;
        public PharmacyTransferTreatmentAction _action = PharmacyTransferTreatmentAction.Undefined;
        private readonly Guid _id;
        private readonly Guid _pharmacyId;

        /// <summary>
        /// A stub has no treatment, so it gets its own new Guid for Id.
        /// </summary>
        public TransferTreatmentWrapper(Guid pharmacyId)
        {
            _id = Guid.NewGuid();
            _pharmacyId = pharmacyId;
        }

        /// <summary>
        /// In this case Id comes from the wrapped treatment, and _id stays empty.
        /// </summary>
        public TransferTreatmentWrapper(TransferTreatmentInfo transferTreatmentInfo)
        {
            TransferTreatment = transferTreatmentInfo;
        }

        /// <summary>
        /// This is Guid.Empty when a wrapped entry holds no treatment.
        /// </summary>
        public Guid Id => TransferTreatment?.Id ?? _id;

        #region Delegated Properties

        public TransferTreatmentInfo TransferTreatment { get; }

        public bool IsStub => TransferTreatment == null;

        public string Description => TransferTreatment?.Description ?? "";
        public string Schedule => TransferTreatment?.Schedule ?? "";
        public bool HasNote => TransferTreatment?.HasNote ?? false;
        public bool HasRedFlag => ReviewNeeded;
        public string SortValue => TransferTreatment?.SortValue ?? "";
        public string NoteText => TransferTreatment?.Note ?? "";
        public TreatmentInfo Treatment => TransferTreatment?.Treatment;
        public string ShortDescription => TransferTreatment?.ShortDescription ?? "";
        public string DrugStrength => TransferTreatment?.DrugStrength ?? "";
        public string DrugForm => TransferTreatment?.DrugForm ?? "";
        public string Instructions => TransferTreatment?.Instructions ?? "";

        public string ImportNotes => TransferTreatment?.Treatment?.ImportNotes ?? "";

        /// <summary>
        /// An unknown value (no treatment) counts as not needed, and HasRedFlag follows this same
        /// value.
        /// </summary>
        public bool ReviewNeeded => TransferTreatment?.Treatment?.ReviewNeeded == true;

        public Guid? CreatedByContactGuid => TransferTreatment?.Treatment?.CreatedByContactGuid;

        #endregion //end Delegated Properties

        #region Flagging

        public bool IsReconciled
        {
            get { return _isReconciled; }
            set
            {
                _isReconciled = value;
                OnPropertyChanged("IsReconciled");
            }
        }

        public bool IsDiscontinued
        {
            get { return _isDiscontinued; }
            set
            {
                _isDiscontinued = value;
                OnPropertyChanged("IsDiscontinued");
            }
        }

        public PharmacyTransferTreatmentAction Action
        {
            get { return _action; }
            set
            {
                _action = value;
                OnPropertyChanged("Action");
            }
        }

        #endregion //end Flagging

        #region notification event

        /// <summary>
        /// The event field is excluded from serialization, so subscribers are not carried along
        /// with the wrapper.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// This needs a wrapper that holds a treatment; on a stub Treatment is null.
        /// </summary>
        public void UpdateTreatment(Treatment savedTreatment)
        {
            Treatment.SetItem(savedTreatment);
            // Passing null as the property name tells bindings that every property may have
            // changed.
            OnPropertyChanged(null);
        }

        public void SaveFlag(string reason, bool isCleared)
        {
            // On a stub nothing is saved, but the two notifications still fire.
            TransferTreatment?.SaveFlag(reason, isCleared);

            OnPropertyChanged("HasNote");
            OnPropertyChanged("NoteText");
        }
    }
}
