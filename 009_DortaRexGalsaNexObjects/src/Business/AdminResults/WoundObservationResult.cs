/*
 * Charting result that records one observation against a wound, built with the wound id and title,
 * for example by TreatmentAdminResult.ChartingResult. It is tagged Deletable. Save creates a
 * PatientWoundObservation for the wound, copies the chosen code, notes and observed time, stamps
 * the entered time and saves it.
 */
using System;

using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    public class WoundObservationResult : BaseAdminResult
    {
        public WoundObservationResult(Guid patientId, Guid woundId, string woundTitle) : base(patientId)
        {
            WoundId = woundId;
            // Defaults to construction time and can be changed before Save. EnteredDateTime is
            // instead stamped when Save runs.
            ObservedDateTime = DateTime.Now;
            Properties.Add(AdminResultTags.Deletable);
            Title = "Wound Observation - " + woundTitle;
        }

        public override string Title { get; protected set; }
        public Guid WoundId { get; set; }
        public DateTime ObservedDateTime { get; set; }

        public WoundObservationCode ObservationCode { get; set; }

        public override AdminResultTypes Type => AdminResultTypes.WoundObservation;

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Each call creates a new observation object from Create and saves it, so calling Save
        /// twice saves two observations.
        /// </summary>
        public override void Save()
        {
            PatientWoundObservation observation = PatientWoundObservation.Create(WoundId);
            observation.Code = ObservationCode;
            observation.EnteredDateTime = DateTime.Now;
            observation.ObservedDateTime = ObservedDateTime;
            observation.Notes = Notes;
            observation.Save();
        }
    }
}
