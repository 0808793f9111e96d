/*
 * Builds a medication administration result from a pick list item. The constructor turns the
 * item's flags into tags in Properties, and the getters lazily load and cache the drug class, the
 * drug image, the disposition result and the sliding-scale calculator. When a vital value is set
 * for the vital index the calculator watches, SetVitalValue finds the first matching rule, stores
 * the recommended units and a message, and raises a change for ScaleAmmount, which then returns
 * that message ahead of the PRN min/max text. Save runs the base save and then copies the doses
 * given onto the item's result when the tags and the exception allow it.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
	using System;
    using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
	using System.Collections.Generic;
	using System.Linq;
	using DortaRex.GalsaNex.Objects.Business.Enums;
	using DortaRex.GalsaNex.Objects.Business.Base;
    using System.Drawing;
    using DortaRex.GalsaNex.Objects.Properties;
    using DortaRex.GalsaNex.Objects.Commands;
    using DortaRex.GalsaNex.Objects.ReadOnly;

    public class MedTreatmentResult : TreatmentAdminResult
    {
		/// <summary>
		/// Loaded on the first read of DrugIamge and kept; null means not loaded yet.
		/// </summary>
		private Image _drugImage = null;
		/// <summary>
		/// Cache for DrugClass: null means not computed yet, while an empty string is a computed
		/// result.
		/// </summary>
		private string _drugClass;
		/// <summary>
		/// Parsed lazily by Calc from the item's calculator XML.
		/// </summary>
		private SlidingScaleCalculator _calc = null;
        /// <summary>
        /// Last sliding-scale message from UpdateSlidingScaleState; when it is not blank,
        /// ScaleAmmount returns it instead of the PRN range text.
        /// </summary>
        private string _scaleMsg;

        public bool MedDispositionEnabled { get; set; } = true;
        /// <summary>
        /// Created on the first qualifying read of DispositionResult and reused after that.
        /// </summary>
        private MedDispositionResult _dispositionResult = null;

		/// <summary>
		/// -1 means no recommended amount, the same value as EMPTY_AMOUNT_FOR_SLIDING_SCALE_ORDER;
		/// it is reset each time the calculator's vital is set.
		/// </summary>
		private decimal _recomendedValueForSlidingScale = -1;

        public static readonly decimal EMPTY_AMOUNT_FOR_SLIDING_SCALE_ORDER = -1;

        /// <summary>
        /// Derives the tag set from the pick list item, and later code reads these tags: for
        /// example, Save copies doses only when HasAmount is present.
        /// </summary>
        public MedTreatmentResult(PickListItem pickListItem) : base(pickListItem)
        {
            HazardLevel = _pickListItem.DrugHazardLevel;

            if (HazardLevel != HazardFlag.NotSelected)
            {
                Properties.Add(HazardLevel);
                Properties.Add(AdminResultTags.Hazard);
            }

            // The Route tag is added only for non-oral routes that have text to show.
            if (!_pickListItem.RouteIsOral && !string.IsNullOrWhiteSpace(_pickListItem.RouteText))
            {
                Properties.Add(AdminResultTags.Route);
            }

            if (_pickListItem.SelfAdminister)
            {
                Properties.Add(AdminResultTags.Self);
            }

            Properties.Add(AdminResultTags.EBoxAvailable);
            Properties.Add(AdminResultTags.Holdable);

            // Scheduled items always accept exceptions, and PRN items accept them only when the
            // current facility allows it.
            if(!_pickListItem.IsPRN || EnvironmentInfo.CurrentFacility.AllowExceptionForPRN)
            {
                Properties.Add(AdminResultTags.ExceptionAcceptable);
            }

            if (!string.IsNullOrWhiteSpace(_pickListItem.GiveUnits))
            {
                Properties.Add(AdminResultTags.HasGivenUnits);
            }

            if (_pickListItem.IsPRN)
            {
                Properties.Add(AdminResultTags.HasAmount);

                // A null min or max counts as 0, so a PRN item with Min null and Max 2 still gets
                // HasScaleAmount.
                if (_pickListItem.MaxPRNDosage.GetValueOrDefault() != 0 || _pickListItem.MinPRNDosage.GetValueOrDefault() != 0)
                {
                    Properties.Add(AdminResultTags.HasScaleAmount);
                }

                Properties.Add(AdminResultTags.AllowReasonAndFollowUp);

                if (_pickListItem.DisableReasonFollowup)
                {
                    Properties.Add(AdminResultTags.PromtFollowUpCreation);
                }

                if (_pickListItem.DisableReason)
                {
                    Properties.Add(AdminResultTags.DontShowReasonAtStart);
                    Properties.Add(AdminResultTags.ReasonIsOptional);
                }
            }
            else if (_pickListItem.IsFollowUpRequired)
            {
                // Reached only for non-PRN items that require follow-up; the reason is hidden at
                // the start.
                Properties.Add(AdminResultTags.AllowReasonAndFollowUp);
                Properties.Add(AdminResultTags.DontShowReasonAtStart);
            }

            if (_pickListItem.IsSlidingScale)
            {
                // Sliding-scale items get HasAmount whether or not they are PRN.
                Properties.Add(AdminResultTags.HasAmount);
                Properties.Add(AdminResultTags.HasSlidingScale);
                Properties.Add(AdminResultTags.HasScaleAmount);
            }

            if (_pickListItem.IsStockItem)
            {
                Properties.Add(AdminResultTags.StockItem);
            }

            Properties.Add(AdminResultTags.HasPrescriber);

            if (!string.IsNullOrWhiteSpace(_pickListItem.EquivalentName))
            {
                Properties.Add(AdminResultTags.EquivalentTo);
            }

            if (!string.IsNullOrWhiteSpace(_pickListItem.Diagnosis))
            {
                Properties.Add(AdminResultTags.Diagnosis);
            }

            if(_pickListItem.GetTreatment().ExpirationDate != null)
            {
                Properties.Add(AdminResultTags.PackageExpires);
            }
        }

        public bool IsExceptionRequireDisposition
        {
            get
            {
                // False when no exception is set.
                return Exception?.RecordDisposition ?? false;
            }
        }

        public MedDispositionResult DispositionResult
        {
            get
            {
                // Null while dispositions are off, the item is not an inventory item, or stock is
                // zero or below; an instance created earlier stays cached and is returned again
                // once these checks pass.
                if (!MedDispositionEnabled || !IsInventoryItem || _pickListItem.CurrentInventory <= 0)
                {
                    return null;
                }

                return _dispositionResult = _dispositionResult
                    ?? new MedDispositionResult(_pickListItem.PatientGUID, TreatmentId, _pickListItem.Description, 
                        IsInventoryItem, IsControlled, GiveUnits) { ParentResult = this };
            }
        }

        public string ScaleAmmount 
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_scaleMsg))
                {
                    return _scaleMsg;
                }

                // Example: Min 5 and Max null give "Min PRN Dosage is 5, Max PRN Dosage is 0".
                if (_pickListItem.MaxPRNDosage.GetValueOrDefault() != 0 || _pickListItem.MinPRNDosage.GetValueOrDefault() != 0)
                {
                    return string.Format("Min PRN Dosage is {0}, Max PRN Dosage is {1}", 
                        _pickListItem.MinPRNDosage ?? 0, _pickListItem.MaxPRNDosage ?? 0);
				}

				return string.Empty;
            }
        }

        public bool ScaleHasError { get; private set; }

		public string DrugClass
		{
			get
			{
				// This result is not cached, so with the drug database feature off every call
				// returns an empty string.
				if (!EnvironmentInfo.FeatureList.DrugDatabase)
				{
					return "";
				}

				if (_drugClass == null)
				{
					var treatment = _pickListItem.GetTreatment() as MedicationTreatment;
					long? drugCategoryMask = treatment?.DrugCategoryMask;

					// When the treatment has no mask, one is built from categories loaded by drug
					// id and NDC; an NDC that does not parse is passed as 0.
					if (drugCategoryMask == null && treatment != null)
					{
						// Looks like the drug data version is slightly out of sync.
						// Lets get our own drug category data
						int nationalDrugCode;
						int.TryParse(treatment.NDC, out nationalDrugCode);

						int[] loadedDrugCategories = GetDrugCategoriesCommand.GetDrugCategories(treatment.DrugId, nationalDrugCode);

						long tmpValue = 0;
						foreach (int cat in loadedDrugCategories)
						{
							// Each category id sets one bit: ids 1 and 3 give 2 + 8 = 10.
							tmpValue |= (long)Math.Pow(2, cat);
						}

						// An empty category set leaves the mask null, so the drug class becomes an
						// empty string.
						if (tmpValue != 0)
						{
							drugCategoryMask = tmpValue;
						}
					}

					if (drugCategoryMask != null)
					{
						var cats = new List<string>();
						// Categories are deduplicated by name, keeping the first entry of each,
						// and ordered by SortOrder, so the joined titles follow that order.
						foreach (var category in DrugCategoryList.Get().GroupBy(g => g.CategoryName).Select(c => c.First()).OrderBy(s => s.SortOrder).ToList())
						{
							// Uses the same bit test: a mask of 10 matches category ids 1 and 3.
							if ((drugCategoryMask.Value & (long)Math.Pow(2, category.Id)) != 0)
							{
								cats.Add(category.FullTitle);
							}
						}

						// "(none)" means a mask exists but matches no listed category, which
						// differs from "", meaning there is no category data.
						_drugClass = cats.Count > 0 ? string.Join(",", cats.ToArray()) : "(none)";
					}
					else
					{
						_drugClass = "";
					}
				}

				return _drugClass;
			}
		}
                  
        public Image DrugIamge
        {
            get
            {
                // Fetched once per instance; when the command returns no image, the stock
                // placeholder resource is used.
                if (_drugImage == null)
                {
                    GetDrugAdverseEffectsCommand cmd = GetDrugAdverseEffectsCommand.GetData(_pickListItem.TreatmentGUID);
                    _drugImage = cmd.DrugImage ?? Resources.NoImageAvailable3;
                }

                return _drugImage;
            }
        }

        public HazardFlag HazardLevel { get; }

        public override AdminResultTypes Type => AdminResultTypes.Medication;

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

        public string RouteText
        {
            get
            {
                return _pickListItem.RouteText;
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Save()
        {
            base.Save();

            if (_pickListItem.Result != null)
            {
                // A missing exception counts as affecting inventory, so doses are copied in the
                // normal case; HasAmount is present only for PRN or sliding-scale items.
                if (Exception?.AffectsInventory ?? true)
                {
                    if(Properties.Contains(AdminResultTags.HasAmount))
                    {
                        _pickListItem.Result.DosesGiven = _dosesGiven;
                    }
                }                
            }
        }

        public decimal RecomendedValueForSlidingScale => _recomendedValueForSlidingScale;

        protected override void SetVitalValue(int vitalIndex, string value)
        {
            base.SetVitalValue(vitalIndex, value);

            // Only the vital that the calculator is bound to updates the scale state; other vitals
            // leave the message and the recommendation unchanged.
            if (Calc == null) { return; }
            if (Calc.VitalIndex != vitalIndex) { return; }

            decimal res = 0m;
            // Reset before parsing, so every branch that finds no rule leaves the recommendation
            // at -1.
            _recomendedValueForSlidingScale = -1;

            if (!string.IsNullOrEmpty(value))
            {
                if (decimal.TryParse(value, out res))
                {
                    CalculatorRule rule = Calc.FindFirstRule(res);

                    if (rule != null)
                    {
                        // Example: a rule with GiveUnits 4 and message "Recheck in 1 hour" yields
                        // "Give 4 units\r\nRecheck in 1 hour" and a recommendation of 4; without
                        // GiveUnits only the message appears and the recommendation stays -1.
                        var msgAmount = rule.GiveUnits.HasValue ? $"Give {rule.GiveUnits.Value} units" : "";
                        _recomendedValueForSlidingScale = rule.GiveUnits ?? -1;

                        if (!string.IsNullOrEmpty(rule.Message))
                        {
                            msgAmount += (msgAmount.Length > 0 ? "\r\n" : "") + rule.Message;
                        }

                        UpdateSlidingScaleState(msgAmount, false);
                    }
                    else
                    {
                        // Only a parsed value with no matching rule is flagged as an error; input
                        // that does not parse is not.
                        UpdateSlidingScaleState("No Match Found", true);
                    }
                }
                else
                {
                    UpdateSlidingScaleState("Result not recognized", false);
                }
            }
            else
            {
                // Clearing the value empties the message, so ScaleAmmount falls back to the PRN
                // min/max text.
                UpdateSlidingScaleState(string.Empty, false);
            }
        }

        private void UpdateSlidingScaleState(string msg, bool error)
        {
            _scaleMsg = msg;
            ScaleHasError = error;
            // Only ScaleAmmount is announced as changed; ScaleHasError is updated in the same
            // call.
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(ScaleAmmount)));
        }

        private SlidingScaleCalculator Calc
        {
            get
            {
                // When the XML holds no sliding-scale calculator, _calc stays null and the XML is
                // parsed again on the next read.
                if (_calc != null) { return _calc; }
                if (string.IsNullOrEmpty(_pickListItem.CalculatorXml)) { return null; }

                CalculatorList calcList = new CalculatorList(_pickListItem.CalculatorXml);

                _calc = (SlidingScaleCalculator)calcList.GetCalculatorOfType(typeof(SlidingScaleCalculator).Name, false);
                return _calc;
            }
        }
    }
}
