/*
 * Wraps an XML category node, reading and writing its settings as string and flag properties
 * through the base class helpers. ApplyCategoryConfig copies those settings onto a TreatmentData.
 * The ImportType letter picks which treatment flags change, and then TitleFromInstructions may
 * replace the treatment's title.
 */
using GalsaNex.Pharmacy.DataInterface;
using System;
using System.Xml;

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
    class CategoryCode : DataItemBase
    {
        internal CategoryCode(XmlNode node) : base(node, "Code")
        {
            // Validation is turned off for these items, and the OnValidate override below is
            // empty.
            _validationDisabled = true;
        }

        public override string ToString()
        {
            return Code;
        }

        public string Code
        {
            get { return GetPropertyString("Code", ""); }
            set { SetProperty("Code", value); }
        }

        public bool GroupAsOne
        {
            get { return GetPropertyBool("Group", false); }
            set { SetPropertyBool("Group", value, false); }
        }

        public bool PrintOnMAR
        {
            get { return GetPropertyBool("OnMAR", false); }
            set { SetPropertyBool("OnMAR", value, false); }
        }

        public bool ShowInMedPass
        {
            get { return GetPropertyBool("MedPass", false); }
            set { SetPropertyBool("MedPass", value, false); }
        }

        public bool TitleFromInstructions
        {
            get { return GetPropertyBool("TitleFromInst", false); }
            set { SetPropertyBool("TitleFromInst", value, false); }
        }

        public string ImportType
        {
            get { return GetPropertyString("ImportType", ""); }
            set { SetProperty("ImportType", value, ""); }
        }

        public string Title
        {
            get { return GetPropertyString("Title", ""); }
            set { SetProperty("Title", value); }
        }

        public void ApplyCategoryConfig(TreatmentData treat)
        {
            switch (ImportType)
            {
                case "V":
                    treat.IsVitalSign = true;
                    treat.PrintOnMAR = PrintOnMAR;
                    break;
                case "T":
                    treat.IsVitalSign = false;
                    treat.IsTreatment = true;
                    break;
                case "M":
                    treat.IsTreatment = treat.IsStandingOrder = treat.IsVitalSign = false;
                    break;
                case "I":
                    treat.IsStandingOrder = true;
                    treat.IsTreatment = treat.IsVitalSign = false;
                    treat.PrintOnMAR = PrintOnMAR;
                    //only standing orders have ShowInMedPass configuration
                    treat.ShowInMedPass = ShowInMedPass;
                    break;
                case "":
                    treat.PrintOnMAR = PrintOnMAR;
                    break;
            }
            // This runs after the switch for every ImportType, so a title built from the
            // instructions overwrites the treatment's title; with null or empty instructions the
            // title stays as it was.
            if (TitleFromInstructions && !String.IsNullOrEmpty(treat.Instructions))
            {
                treat.Title = ProviderUtils.GetTitleFromInstructions(treat.Instructions);
            }
        }

        protected override void OnValidate()
        {
        }
    }
}
