/*
 * Adapts one MedCheckEntry into a grid row. It keeps the entry, its position and a flag that
 * chooses between an "n of expected" package display and a plain count. Most properties pass
 * through to the entry. Flag and FlagName write back to the entry, and the colour, flag picture
 * and button text are derived from the entry's controlled-drug and flag state.
 */
using System;

using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Properties;
using QDrawing = System.Drawing;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    public class MedCheckEntryInfo
    {
        private readonly int _index;
        private readonly MedCheckEntry _entry;
        private readonly bool _displayExpected;

        public MedCheckEntryInfo(int index, MedCheckEntry item, bool displayExpectedCount)
        {
            _index = index;
            _entry = item;
            _displayExpected = displayExpectedCount;
        }

        public MedCheckEntry GetEntry()
        {
            return _entry;
        }

        public int Index => _index;

        public System.Drawing.Color GetRowColor()
        {
            // Rows for controlled drugs are drawn in red and all other rows in black.
            return _entry.ControlledDrug ? QDrawing.Color.Red : QDrawing.Color.Black;
        }

        public Guid TreatmentGUID => _entry.TreatmentGuid;

        public string N
        {
            get
            {
                var checkmark = new string('\u221A', 1); // '√' checkmark
                // The "of" form is used only when the caller asked for expected counts and the
                // entry has one. Otherwise the plain form below is used.
                if (_displayExpected && _entry.ExpectedPackageCount.HasValue)
                {
                    // A negative expected count marks a split package. For example, 3 packages
                    // with an expected count of -1 show "3(split)", and with an expected count of
                    // 5 they show "3 of 5".
                    return _entry.ExpectedPackageCount < 0 ? _entry.PackageCount + "(split)" :
                        $"{_entry.PackageCount} of {_entry.ExpectedPackageCount}";
                }
                else
                {
                    // A single package is shown as the checkmark. Any other count, including 0, is
                    // shown as its number, so 2 becomes "2".
                    return _entry.PackageCount == 1 ? checkmark : _entry.PackageCount + "";
                }
            }
        }

        public string ExpectedPackageCountDisplay => _entry.ExpectedPackageCountDisplay;

        public string ReferenceNo => _entry.ReferenceNo;

        public string MedicationTitle => _entry.MedicationTitle;

        public string PatientName => _entry.PatientName;

        public string Quantity => _entry.QuantityName;

        public bool Flag
        {
            get => _entry.Flag;
            set => _entry.Flag = value;
        }

        public string FlagNotes => _entry.FlagNotes;

        public string FlagStatus
        {
            get
            {
                // The text names the action a click would take, "Remove" when flagged and "Add"
                // otherwise, and is looked up by that key in the resources.
                string key = Flag ? "Remove" : "Add";
                return Resources.ResourceManager.GetString(key);
            }
        }

        public System.Drawing.Image FlagPicture => Flag ? Resources.Flag : null;

        public string FlagName
        {
            get => _entry.FlagNotes;
            set
            {
                _entry.FlagNotes = value;
                // Notes that are set to null, empty or whitespace also clear the flag, so a flag
                // always comes with notes when it is set through this property.
                Flag = !string.IsNullOrWhiteSpace(_entry.FlagNotes);
            }
        }
        public System.Drawing.Image RemoveButtonImage => Resources.delete;

        public string DrugStrength => _entry.DrugStrength;

        public string GiveUnits => _entry.GiveUnits;

        public DateTime? LastOrderedDate => _entry.LastOrderedDate;

        public string LastOrderedQtyString => _entry.LastOrderedQtyString;
    }
}
