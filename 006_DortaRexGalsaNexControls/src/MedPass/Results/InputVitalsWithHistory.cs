/*
 * Builds one input row per vital of the assigned TreatmentAdminResult: a name label, an editor
 * chosen by the vital sign specification's entry type, and a "Last:" label with the previously
 * entered value. It keeps the editors and the vital values in step in both directions. Setting
 * AdminResult subscribes to the result's PropertyChanged and builds the rows. Vitals whose
 * specification requires two values become fixed-height rows in tlpBase, and the rest are handed
 * to the base layout with column breakers. Three lists indexed by vital position hold each vital's
 * label, editor and state setter. RegisterTheControls reads those lists, so it must run after
 * AdminResult is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{

    public class InputVitalsWithHistory : FlexibleColumnLayout
    {

        /// <summary>
        /// Exception that carries the name of a vital with no match, exposed through VitalName so a
        /// handler need not parse the message.
        /// </summary>
        public class NonExistedVitalException : Exception
        {
            
            public string VitalName { get; }
            
            public NonExistedVitalException(string vitalName)
                : base("The Vital with name '" + vitalName + "' doesn't exist")
            {
                VitalName = vitalName;
            }
        }
        /// <summary>
        /// Result whose Vitals the rows edit; every editor handler writes back into
        /// _adminResult.Vitals[index] by position.
        /// </summary>
        private TreatmentAdminResult _adminResult;

        /// <summary>
        /// Row height in pixels. It sets each two-value row's absolute row style and each
        /// single-value row's height, and it is the unit for _oneColumnHeight.
        /// </summary>
        private int ROW_HEIGHT = 28;
        /// <summary>
        /// Fixed widths of the name column and the "Last:" column in each row's three-column child
        /// table; the input column takes the space left over.
        /// </summary>
        private int NAME_LABEL_WIDTH = 100;
        private int LAST_VALUE_LABEL_WIDTH = 60;

        /// <summary>
        /// When we are showing the controls in 1 column, we want to calculate
        /// the height of the layout so we can let the result screen know that
        /// the layout needs more space (1 column instead of 3 columns)
        /// </summary>
        private int _oneColumnHeight;
        /// <summary>
        /// Editor control per vital, in vital order, handed out by RegisterTheControls: the Y
        /// button for yes/no vitals and the first box for two-value numbers.
        /// </summary>
        private List<Control> _firstControlByIndex = new List<Control>();
        /// <summary>
        /// Name label per vital, in vital order. RegisterTheControls' actions raise its status to
        /// Warning and ResetControls puts it back to Normal.
        /// </summary>
        private List<MandatoryFieldLabel> _labelByIndex = new List<MandatoryFieldLabel>();
        /// <summary>
        /// Per vital, a callback that shows a stored value string in that vital's editor;
        /// UpdateUIFromData calls it by position.
        /// </summary>
        private List<Action<string>> _setUIState = new List<Action<string>>();
        

        public InputVitalsWithHistory()
        {
            InitializeComponent();

            IsHiddenFromView = false;
            MaxWidthForTwoColumn = 5000;
            MaxWidthForOneColumn = 450;
           
        }
        
        /// <summary>
        /// Maps Vital1 to Vital6 to the editor at the same position, each paired with an action
        /// that flags that vital's name label as a warning. Where fewer vitals were built,
        /// GetControlOnNthVital yields null for the missing positions. Calling this twice on one
        /// dictionary throws, because IDictionary.Add rejects keys that already exist.
        /// </summary>
        public void RegisterTheControls( IDictionary<Enums.MissedField, KeyValuePair<Control,Action>> typeToControl)
        {
            typeToControl.Add(Enums.MissedField.Vital1, new KeyValuePair<Control, Action>(
                GetControlOnNthVital(0)
                , () => _labelByIndex[0].Status = MandatoryFieldLabel.StatusType.Warning
                ));
            
            typeToControl.Add(Enums.MissedField.Vital2, new KeyValuePair<Control, Action>(
                GetControlOnNthVital(1)
                , () => _labelByIndex[1].Status = MandatoryFieldLabel.StatusType.Warning
            ));
            typeToControl.Add(Enums.MissedField.Vital3, new KeyValuePair<Control, Action>(
                GetControlOnNthVital(2)
                , () => _labelByIndex[2].Status = MandatoryFieldLabel.StatusType.Warning
            ));
            typeToControl.Add(Enums.MissedField.Vital4, new KeyValuePair<Control, Action>(
                GetControlOnNthVital(3)
                , () => _labelByIndex[3].Status = MandatoryFieldLabel.StatusType.Warning
            ));
            typeToControl.Add(Enums.MissedField.Vital5, new KeyValuePair<Control, Action>(
                GetControlOnNthVital(4)
                , () => _labelByIndex[4].Status = MandatoryFieldLabel.StatusType.Warning
            ));
            typeToControl.Add(Enums.MissedField.Vital6, new KeyValuePair<Control, Action>(
                GetControlOnNthVital(5)
                , () => _labelByIndex[5].Status = MandatoryFieldLabel.StatusType.Warning
            ));
        }

        /// <summary>
        /// Returns every name label to Normal, clearing warnings set through the actions from
        /// RegisterTheControls.
        /// </summary>
        public void ResetControls()
        {
            foreach (var label in _labelByIndex)
            {
                label.Status = MandatoryFieldLabel.StatusType.Normal;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when index is past the last built vital, e.g. index 4
        /// when only 3 vitals were built.
        /// </summary>
        private Control GetControlOnNthVital(int index)
        {
            if (index >= _firstControlByIndex.Count)
            {
                return null;
            }

            return _firstControlByIndex[index];

        }
        
        public TreatmentAdminResult AdminResult
        {
            get => _adminResult;
            // Re-assigning the same result does nothing, so the handler is never subscribed twice.
            // The old result is unsubscribed first so its later changes stop reaching this
            // control. A null result collapses the control to zero height without building rows; a
            // non-null result is subscribed before CreateControlsForVitals runs.
            set
            {
                if (_adminResult == value)
                {
                    return;
                }

                if (_adminResult != null)
                {
                    _adminResult.PropertyChanged -= OnAdminResultPropertyChanged;
                }
                
                _adminResult = value;
                if (_adminResult == null)
                {
                    this.Height = 0;
                    return;
                }
                
                _adminResult.PropertyChanged += OnAdminResultPropertyChanged;
                CreateControlsForVitals();
            }
        }

        private void OnAdminResultPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (sender != _adminResult)
            {
                return;
            }

            // Only a change reported for the whole Vitals property refreshes the editors.
            if (args.PropertyName == nameof(AdminResult.Vitals))
            {
                UpdateUIFromData();
            }
        }

        /// <summary>
        /// Walks Vitals in order and calls the setter at the same index, which relies on
        /// _setUIState having been filled in that same order. Setting an editor fires its change
        /// handler, which writes the editor's value back into the same vital.
        /// </summary>
        private void UpdateUIFromData()
        {
            int index = 0;
            foreach (var vitalNameAndValue in _adminResult.Vitals)
            {
                _setUIState[index].Invoke(vitalNameAndValue.Value);
                index += 1;
            }
        }

        private void CreateControlsForVitals()
        {
            // indexAmongRows counts only two-value vitals and gives each one its tlpBase row.
            // indexAmongVitals counts every vital and is the index the editors use into Vitals and
            // into the per-vital lists.
            int indexAmongRows = 0;
            int indexAmongVitals = 0;
            List<Control> forOnColumn = new List<Control>();
            
            foreach (var item in _adminResult.Vitals)
            {
                var specification = ClientVitalSignsProvider.Instance.LookupVitalSign(item.Name);
                // A vital with no specification, or one that does not require two values, becomes
                // a single-value row.
                if (specification?.RequireTwo == true)
                {
                    AddLongVital(indexAmongVitals, item.Name, item.LastEnteredValue, indexAmongRows++);
                }
                else
                {
                    var control = CreateShortVital(indexAmongVitals, item.Name, item.LastEnteredValue);
                    forOnColumn.Add(control);
                }

                indexAmongVitals++;
            }

            // Only the two-value rows in tlpBase count toward this height, e.g. two such vitals
            // give 2 * 28 = 56 pixels.
            _oneColumnHeight = indexAmongRows * ROW_HEIGHT;

            bool isBreakerAdded = false;
            if (forOnColumn.Any())
            {
                for (int i = 0; i < forOnColumn.Count; i++)
                {
                    RegisterCommonCtl(forOnColumn[i]);
                    RememberControlAvailability(forOnColumn[i], true);
                    // Places one two-column breaker after the first half of the single-value rows,
                    // rounded up. With 5 rows, (5 + 1) / 2 = 3, so the breaker follows the third
                    // row (i = 2); with 1 row it follows that row.
                    if ((forOnColumn.Count + 1) / 2 == i + 1)
                    {
                        AddBreaker(LayoutStyle.TwoColumn);
                        isBreakerAdded = true;
                    }
                }
            } 

            // With no single-value rows the loop never runs, so the breaker is added here. Either
            // way, exactly one two-column breaker precedes the two three-column ones.
            if (!isBreakerAdded)
            {
                AddBreaker(LayoutStyle.TwoColumn);    
            }
            
            AddBreaker(LayoutStyle.ThreeColumn);
            AddBreaker(LayoutStyle.ThreeColumn);

            ConvertPanelToFlowLayout();

            // WinForms docks children from the back of the z-order first, so sending the
            // top-docked tlpBase to the back makes it take the top edge ahead of the other
            // children.
            tlpBase.SendToBack();

            // Since we know how many rows we need: we don't want the 
            // layout to take up too much space at first (so we set the height accordingly)
            tlpBase.Height = _oneColumnHeight;
            // Zero margins let the rows stack without gaps that the computed heights do not
            // account for.
            foreach (Control child in Controls)
            {
                child.Margin = new Padding(0);
            }

            Margin = new Padding(0);
            // Adds the height of the two-value rows to the OptimalHeight reported by the base
            // layout.
            Height = _oneColumnHeight + OptimalHeight; 
        }

        private void AddLongVital(int indexAmongVitals, string name, string oldVitalValue, int addToRow)
        {
            // to add the layout with the long vital dynamically
            tlpBase.RowCount = addToRow + 2;
            // Each new fixed style is inserted in front of the trailing percent row from
            // InitializeComponent. After k two-value vitals, RowCount is k + 1, with the k
            // absolute rows first and the filler row last. For the first one, addToRow is 0:
            // RowCount becomes 2 and the 28-pixel style goes to index 0.
            tlpBase.RowStyles.Insert(addToRow,new RowStyle(SizeType.Absolute, ROW_HEIGHT));

            var child = CreateChildLayout();
            tlpBase.Controls.Add(child, 0, addToRow);
            AddVital(child, name, oldVitalValue, indexAmongVitals);
        }

        private Control CreateShortVital(int indexAmongVitals, string name, string oldVitalValue)
        {
            var child = CreateChildLayout();
            
            AddVital(child, name, oldVitalValue, indexAmongVitals);
            
            // Docked to the top at one row's height, overriding the Fill docking from
            // CreateChildLayout, because this row goes to RegisterCommonCtl rather than into a
            // tlpBase cell.
            child.Dock = DockStyle.Top;
            child.Height = ROW_HEIGHT;
            return child;
        }

        private TableLayoutPanel CreateChildLayout()
        {
            return new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0),
                RowCount = 1,
                RowStyles =
                {
                    new RowStyle(SizeType.Percent, 100)
                },
                ColumnCount = 3,
                ColumnStyles =
                {
                    new ColumnStyle(SizeType.Absolute, NAME_LABEL_WIDTH),
                    new ColumnStyle(SizeType.Percent, 100),
                    new ColumnStyle(SizeType.Absolute, LAST_VALUE_LABEL_WIDTH)
                }
            };
        }

        /// <summary>
        /// Fills the three cells of a row's child table. The label is appended to _labelByIndex
        /// before the editor factory appends to _firstControlByIndex and _setUIState, so each
        /// completed call adds one entry to each list at indexAmongVitals. A null or empty previous
        /// value leaves the history label blank; "98.6" shows as "Last: 98.6".
        /// </summary>
        private void AddVital(TableLayoutPanel childLayout, string name, string oldVitalValue, int indexAmongVitals)
        {// label#1
            var nameLabel = new MandatoryFieldLabel();
            nameLabel.Text = name + ":";
            nameLabel.Dock = DockStyle.Fill;
            nameLabel.TextAlign = ContentAlignment.MiddleRight;
            nameLabel.AutoSize = false;
            nameLabel.AutoEllipsis = true;
            
            childLayout.Controls.Add(nameLabel, 0, 0);
            _labelByIndex.Add(nameLabel);

            // Input Control#2
            var edt = GetInputControlByVitalName(name,indexAmongVitals);
            childLayout.Controls.Add(edt, 1, 0);
            nameLabel.RelatedControl = edt;

            // Original vital#3
            var oldValueLabel = new Label();
            oldValueLabel.Text = string.IsNullOrEmpty(oldVitalValue) ? "" : "Last: " + oldVitalValue;
            oldValueLabel.Dock = DockStyle.Fill;
            oldValueLabel.TextAlign = ContentAlignment.MiddleLeft;
            childLayout.Controls.Add(oldValueLabel, 2, 0);
        }

        /// <summary>
        /// A vital name the provider does not know gets a plain text box. An entry type outside the
        /// four handled cases throws NotImplementedException.
        /// </summary>
        private Control GetInputControlByVitalName(string name, int index)
        {
            var specification = ClientVitalSignsProvider.Instance.LookupVitalSign(name);
            if (specification == null)
            {
                return CreateInputForText(index);
            }

            switch (specification.EntryType)
            {
                case DortaRex.GalsaNex.Objects.VitalSign.VitalEntryType.List:
                    return CreateInputForList(specification,index);
                case DortaRex.GalsaNex.Objects.VitalSign.VitalEntryType.Number:
                    return CreateInputForNumber(specification,index);
                case DortaRex.GalsaNex.Objects.VitalSign.VitalEntryType.Text:
                    return CreateInputForText(index);
                case DortaRex.GalsaNex.Objects.VitalSign.VitalEntryType.YesNo:
                    return CreateInputForYesNo(index);
            }
            
            throw new NotImplementedException("Not implemented for the " + name);   
        }

        /// <summary>
        /// Builds a Y/N pair of toggle buttons that behave as exclusive choices but may both be
        /// off. Each toggle gives the button a new bold or regular font copy and disposes the
        /// previous copy only after the button holds the new one.
        /// </summary>
        private Control CreateInputForYesNo(int index)
        {
            var layout = new FlowLayoutPanel
            {
                Margin = new Padding(3, 0, 0, 0),
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight
            };
            
            var yesBtn = new RadToggleButton{Text = "Y",Width = 24,Height = 24}; 
            layout.Controls.Add(yesBtn);
            
            var noBtn = new RadToggleButton{Text = "N",Width = 24,Height = 24}; 
            layout.Controls.Add(noBtn);
            
            Font yesFont = null;
            Font noFont = null;
            
            yesBtn.ToggleStateChanged += (sender, arg) =>
            {
                if (yesBtn.IsChecked)
                {
                    // Unchecking N fires N's handler, which writes null. Writing "Y" afterward
                    // makes "Y" the final value; the order of these steps matters.
                    noBtn.IsChecked = false;
                    var oldYesFont = yesFont;
                    yesFont = new Font(yesBtn.Font,FontStyle.Bold);
                    yesBtn.Font = yesFont;
                    oldYesFont?.Dispose();
                    _adminResult.Vitals[index].Value = "Y";
                }
                else
                {
                    var oldYesFont = yesFont;
                    yesFont = new Font(yesBtn.Font,FontStyle.Regular);
                    yesBtn.Font = yesFont;
                    oldYesFont?.Dispose();
                    _adminResult.Vitals[index].Value = null;
                }
            };
            
            noBtn.ToggleStateChanged += (sender, arg) =>
            {
                if (noBtn.IsChecked)
                {
                    yesBtn.IsChecked = false;
                    var oldNoFont = noFont;
                    noFont = new Font(yesBtn.Font,FontStyle.Bold);
                    noBtn.Font = noFont;
                    oldNoFont?.Dispose();
                    _adminResult.Vitals[index].Value = "N";
                }
                else
                {
                    var oldNoFont = noFont;
                    noFont = new Font(yesBtn.Font,FontStyle.Regular);
                    noBtn.Font = noFont;
                    oldNoFont?.Dispose();
                    _adminResult.Vitals[index].Value = null;
                }
            };
            
            // The setter reacts only to "Y" or "N"; any other value, null included, leaves both
            // buttons as they are.
            _firstControlByIndex.Add(yesBtn);

            Action<string> setState = (value) =>
            {
                if (value == "Y")
                {
                    yesBtn.IsChecked = true;
                    return;
                }
                if (value == "N")
                {
                    noBtn.IsChecked = true;
                    return;
                }
            };
            _setUIState.Add(setState);
            
            return layout;
        } 
        
        private Control CreateInputForText(int index)
        {
            var edtText = new RadTextBox();
            edtText.Dock = DockStyle.Fill;
            edtText.Margin = new Padding(3, 6, 0, 0);
            // Every text change, whether typed or made by the state setter, is written straight
            // into the vital's Value.
            edtText.TextChanged += (sender, args) =>
            {
                _adminResult.Vitals[index].Value = edtText.Text;
            };
            
            _firstControlByIndex.Add(edtText);

            Action<string> setState = (value) =>
            {
                edtText.Text = value;
            };
            
            _setUIState.Add(setState);
            
            return edtText;
        } 
        
        private Control CreateInputForNumber(VitalSignDecorator specification, int index)
        {
            if (!specification.RequireTwo)
            {
                var numberBox = new RadTextBox();
                numberBox.Dock = DockStyle.Fill;
                numberBox.Margin = new Padding(3, 6, 0, 0);
                numberBox.TextChanged += (sender, args) =>
                {
                    _adminResult.Vitals[index].Value = numberBox.Text;
                };
                numberBox.TextChanging += (sender, e) =>
                {
                    // Cancels any edit whose resulting text IsValidDecimalOrInteger rejects, so
                    // the box only ever holds a partial or complete number.
                    e.Cancel = !IsValidDecimalOrInteger(e.NewValue);
                };
                _firstControlByIndex.Add(numberBox);

                Action<string> setState = (value) =>
                {
                    // A value that does not parse as a decimal is ignored and leaves the box
                    // unchanged.
                    if (decimal.TryParse(value,out _))
                    {
                        numberBox.Text = value;
                    }
                };
                _setUIState.Add(setState);
                
                return numberBox;
            }

            var layout = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 3,
                ColumnStyles =
                {
                    new ColumnStyle(SizeType.Percent, 50),
                    new ColumnStyle(SizeType.Absolute, 20),
                    new ColumnStyle(SizeType.Percent, 50)
                },
                Margin = new Padding(0, 3, 0, 0)
            };
            var firstNumberBox = new RadTextBox();
            firstNumberBox.Dock = DockStyle.Fill;
            
            layout.Controls.Add(firstNumberBox, 0, 0);

            var label = new Label();
            label.Text = "/";
            label.AutoSize = true;
            label.Margin = new Padding(5, 5, 0, 0);
            layout.Controls.Add(label, 1, 0);

            var secondNumberBox = new RadTextBox();
            secondNumberBox.Dock = DockStyle.Fill;
            secondNumberBox.Margin = new Padding(3, 3, 0, 0);
            layout.Controls.Add(secondNumberBox, 2, 0);

            // Stores "a/b" only when both boxes have text: "120" and "80" give "120/80", while
            // "120" with an empty second box gives string.Empty, not null.
            Action valueChanged = () =>
            {
                _adminResult.Vitals[index].Value =
                    string.IsNullOrWhiteSpace(firstNumberBox.Text) || string.IsNullOrWhiteSpace(secondNumberBox.Text)
                        ? string.Empty
                        : firstNumberBox.Text + "/" + secondNumberBox.Text;
            };

            firstNumberBox.TextChanged += (sender, arg) => { valueChanged(); };
            firstNumberBox.TextChanging += (sender, e) => { e.Cancel = !IsValidDecimalOrInteger(e.NewValue); };
            secondNumberBox.TextChanged += (sender, arg) => { valueChanged(); };
            secondNumberBox.TextChanging += (sender, e) => { e.Cancel = !IsValidDecimalOrInteger(e.NewValue); };
            _firstControlByIndex.Add(firstNumberBox);

            // Needs exactly one "/" and fills each box whose part parses as a decimal. "120/80"
            // sets both boxes, "120/x" sets only the first, and "120" or null changes nothing.
            Action<string> setUIState = (value) =>
            {
                if (value == null)
                {
                    return;
                }

                var values = value.Split('/');

                if (values.Length != 2)
                {
                    return;
                }

                if (decimal.TryParse(values[0],out _))
                {
                    firstNumberBox.Text = values[0];
                }
                if (decimal.TryParse(values[1],out _))
                {
                    secondNumberBox.Text = values[1];
                }
            };
            
            _setUIState.Add(setUIState);
            
            return layout;
        }

        private Control CreateInputForList(VitalSignDecorator specification, int index)
        {
            // DropDownList style limits input to the listed items. Each item shows the value's
            // text and carries its Code, which is stored into the vital on selection.
            var list = new RadDropDownList
                {DropDownStyle = RadDropDownStyle.DropDownList, DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown };
            
            specification.AvailableValues.ForEach((x =>
            {
                list.Items.Add(new RadListDataItem(x.ToString(), x.Code));
            }));
            list.Margin = new Padding(3, 6, 0, 0);
            list.Dock = DockStyle.Fill;

            list.SelectedValueChanged += (sender, args) =>  
            {
                _adminResult.Vitals[index].Value = (string) list.SelectedValue;
            };
            
            _firstControlByIndex.Add(list);

            Action<string> setState = (value) =>
            {
                // Selects the item whose value matches the stored string.
                list.SelectedValue = value;
            };
            _setUIState.Add(setState);
            
            return list;
        }

        /// <summary>
        /// Adds _oneColumnHeight to whatever the base layout computes, so the height includes the
        /// tlpBase rows.
        /// </summary>
        protected override int AdjustOptimalHeight(int optimaHeight)
        {
            return base.AdjustOptimalHeight(optimaHeight) + _oneColumnHeight;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// tlpBase starts as one top-docked column with a single percent row, which AddLongVital
        /// keeps last as it inserts fixed rows. Both SetChildIndex calls use index 0, so the panel
        /// ends up in front of tlpBase.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Location = new System.Drawing.Point(0, 32);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(404, 102);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 1;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Size = new System.Drawing.Size(404, 32);
            this.tlpBase.TabIndex = 0;
            // 
            // InputVitalsWithHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBase);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InputVitalsWithHistory";
            this.Size = new System.Drawing.Size(404, 134);
            this.Controls.SetChildIndex(this.tlpBase, 0);
            this.Controls.SetChildIndex(this.pnlForReplacingOnTheFlowLayaout, 0);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Accepts a complete number in the current culture, with the sign, decimal point,
        /// thousands separators and surrounding spaces that NumberStyles.Number allows. It also
        /// accepts null, the empty string and a lone "-", so a box can be cleared or a negative
        /// number begun. "12x" is refused.
        /// </summary>
        internal static bool IsValidDecimalOrInteger(string text)
        {
            if (string.IsNullOrEmpty(text) || text == "-")
            {
                return true;
            }

            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
    }
}
