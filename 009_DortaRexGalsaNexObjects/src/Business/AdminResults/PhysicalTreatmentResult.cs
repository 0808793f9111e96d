/*
 * Builds a physical treatment result whose tags come from the pick list item. PRN and scheduled
 * items get different reason, follow-up and exception tags. Stock, self-administration,
 * prescriber, equivalent name, diagnosis and package expiry are tagged the same way as for
 * medications. The responsible-party getters read through to the item.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
    using DortaRex.GalsaNex.Objects.Business.Enums;

    public class PhysicalTreatmentResult : TreatmentAdminResult
    {
        public PhysicalTreatmentResult(PickListItem pickListItem)
            : base(pickListItem)
        {
            if (_pickListItem.IsPRN)
            {
                Properties.Add(AdminResultTags.AllowReasonAndFollowUp);

                // The follow-up creation prompt is added for PRN items unless the item disables
                // reason follow-up.
                if(!_pickListItem.DisableReasonFollowup)
                {
                    Properties.Add(AdminResultTags.PromtFollowUpCreation);
                }
            }
            else
            {
                // Scheduled items always accept exceptions; follow-up tags are added only when
                // follow-up is required, with the reason hidden at the start.
                Properties.Add(AdminResultTags.ExceptionAcceptable);

                if (_pickListItem.IsFollowUpRequired)
                {
                    Properties.Add(AdminResultTags.AllowReasonAndFollowUp);
                    Properties.Add(AdminResultTags.DontShowReasonAtStart);
                }
            }

            if (_pickListItem.IsStockItem)
            {
                Properties.Add(AdminResultTags.StockItem);
            }

            if (_pickListItem.SelfAdminister)
            {
                Properties.Add(AdminResultTags.Self);
            } 

            Properties.Add(AdminResultTags.HasPrescriber);

            if(!string.IsNullOrWhiteSpace(_pickListItem.EquivalentName))
            {
                Properties.Add(AdminResultTags.EquivalentTo);
            }

            if (!string.IsNullOrWhiteSpace(_pickListItem.Diagnosis))
            {
                Properties.Add(AdminResultTags.Diagnosis);
            }

            // PackageExpires is set whenever the underlying treatment has an expiration date.
            if(_pickListItem.GetTreatment().ExpirationDate != null)
            {
                Properties.Add(AdminResultTags.PackageExpires);
            }
        }

        public override AdminResultTypes Type => AdminResultTypes.Physical;

        public string ResponsiblePartyType
        {
            get
            {
                // Falls back to the SelfOrHH description when the item has no party type.
                return _pickListItem.ResponsiblePartyType?.Description()
                    ?? Enums.ResponsiblePartyType.SelfOrHH.Description();
            }
        }

        public string ResponsiblePartyName
        {
            get
            {
                return _pickListItem.ResponsiblePartyName;
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
