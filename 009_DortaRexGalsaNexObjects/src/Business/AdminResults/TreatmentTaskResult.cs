/*
 * Wraps a treatment task from the pick list item and tags it as a task with a completion result.
 * CompletionResults reads and writes straight through to the item's TreatmentTask. Setting
 * Exception also announces a CompletionResults change, and Save applies the pending edit on the
 * TreatmentTask after the base save.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    using System;
    using DortaRex.GalsaNex.Core;
    using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
    using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

    public class TreatmentTaskResult : TreatmentAdminResult
    {
        public TreatmentTaskResult(PickListItem pickListItem)
            : base(pickListItem)
        {
            Properties.Add(AdminResultTags.Task);
            Properties.Add(AdminResultTags.ComplitionResult);
        }

        public override AdminResultTypes Type
        {
            get
            {
                return AdminResultTypes.Task;
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public string CompletionResults
        {
            get
            {
                // No copy is kept; the value always reflects the item's TreatmentTask.
                return _pickListItem.TreatmentTask.CompletionResults;
            }

            set
            {
                _pickListItem.TreatmentTask.CompletionResults = value;
            }
        }

        public override TreatmentExceptionInfo Exception
        {
            get
            {
                return base.Exception;
            }

            set
            {
                base.Exception = value;

                // Listeners are told to re-read CompletionResults whenever the exception changes.
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(CompletionResults)));
            }
        }

        public override void Save()
        {
            // The base save runs first; the task's edit is applied afterwards.
            base.Save();
            _pickListItem.TreatmentTask.ApplyEdit();
        }
    }
}
