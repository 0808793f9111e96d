/*
 * A user control that edits a tracking option's data type and its settings and exposes them as one
 * string through Value. The combo box holds every OrgTaskRecordTypes value, shown through
 * Description(). Choosing Number shows the min/max editors, choosing List shows the multi-line
 * list box, and any other type shows neither; each choice also resizes the control and raises
 * change notifications. The Value getter builds "Type;opt;opt" from the editors, and the setter
 * parses such a string back into them. Edits to min, max, the list text or the type all pass
 * through onValueIsChanged, and the Validating handlers keep min below max.
 */
using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    public partial class TypeSelectorForTrackingOption : UserControl
    {
        public event EventHandler ValueChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public TypeSelectorForTrackingOption()
        {
            InitializeComponent();
            // Hooked before the items are added, so every item is displayed through Description
            // rather than its enum name.
            cbDataType.Format += cbDataType_Format;
            cbDataType.Items.AddRange(Enum.GetValues(typeof(OrgTaskRecordTypes)).Cast<object>().ToArray());
            // Setting SelectedItem raises SelectedIndexChanged, which shows the Number editors and
            // sets the height; nobody has subscribed to ValueChanged yet, so no notification goes
            // out.
            cbDataType.SelectedItem = OrgTaskRecordTypes.Number;
        }

        /// <summary>
        /// Binding can follow this property because PropertyChanged is raised with the name Value.
        /// </summary>
        [Bindable(true)]
        public string Value
        {
            get
            {
                // Serialized as the type name followed by ';'-separated options. For example, list
                // lines A and B give "List;A;B", and Number gives its range, "Number;0;100".
                var curDataType = (OrgTaskRecordTypes)cbDataType.SelectedItem;
                // Types other than List and Number have no options, so the result is just the type
                // name with no ';'.
                var valueOptions = "";
                switch (curDataType)
                {
                    case OrgTaskRecordTypes.List:
                        // A trailing line break in the box leaves an empty last entry: "A", "B"
                        // and a final newline give "List;A;B;".
                        valueOptions = ";" + edtListOptions.Text.Replace(Environment.NewLine, ";");
                        break;
                    case OrgTaskRecordTypes.Number:
                        valueOptions = ";" + nudMin.Value.ToString()
                                       + ";" + nudMax.Value.ToString();
                        break;
                }
                return curDataType.ToString() + valueOptions;
            }

            set
            {
                // invalid options - reset back to default
                if (value == null)
                {
                    cbDataType.SelectedItem = OrgTaskRecordTypes.Number;
                    return;
                }

                var valueOptions = value.Split(';');
                // invalid options - reset back to default
                if (valueOptions.Count() == 0)
                {
                    cbDataType.SelectedItem = OrgTaskRecordTypes.Number;
                    return;
                }

                // trying to set the picker options to what was previously saved.
                var valueOptionDataType = valueOptions[0].TryParse(OrgTaskRecordTypes.Number);
                // When this changes the selection, SelectedIndexChanged fires before the editors
                // below are filled, so listeners first see the old options; each editor assignment
                // then raises another change.
                cbDataType.SelectedItem = valueOptionDataType;

                // put the options in the control for the data type and format them properly/completely.
                switch (valueOptionDataType)
                {
                    case OrgTaskRecordTypes.Number:
                        decimal min = 0;
                        decimal max = 100;
                        // Only a string with exactly three parts is read, so "Number;5" keeps
                        // 0..100. A part that fails to parse becomes 0, and a max of 0 becomes
                        // 100: "Number;abc;0" gives 0..100.
                        if (valueOptions.Count() == 3)
                        {
                            decimal.TryParse(valueOptions[1], out min);
                            decimal.TryParse(valueOptions[2], out max);
                            if (max == 0)
                            {
                                max = 100;
                            }
                        }
                        // Validating does not run on assignment in code, so a saved min that is
                        // not below max is kept as it is.
                        nudMin.Value = min;
                        nudMax.Value = max;
                        break;
                    case OrgTaskRecordTypes.List:
                        var sb = new System.Text.StringBuilder();
                        // Every entry after the type becomes one line, separated by newlines.
                        for (int i = 1; i < valueOptions.Count(); i++)
                        {
                            if (i > 1)
                            {
                                sb.Append(Environment.NewLine);
                            }
                            sb.Append(valueOptions[i]);
                        }
                        // Setting Text moves the caret to the start, so a positive caret position
                        // is saved and restored; this keeps the caret in place when the value is
                        // written back while the user types.
                        var currentSelectedStart = edtListOptions.SelectionStart;
                        edtListOptions.Text = sb.ToString();
                        if (currentSelectedStart > 0)
                        {
                            edtListOptions.SelectionStart = currentSelectedStart;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Both events are raised only when ValueChanged has a subscriber, so a listener that
        /// subscribes only to PropertyChanged is notified only if ValueChanged also has one.
        /// </summary>
        private void onValueIsChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        /// <summary>
        /// List gets a fixed height of 54 and every other type 25, whichever panel is visible.
        /// </summary>
        private void cbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var curDataType = (OrgTaskRecordTypes)cbDataType.SelectedItem;
            tlListOptions.Visible = curDataType == OrgTaskRecordTypes.List;
            tlMinMax.Visible = curDataType == OrgTaskRecordTypes.Number;
            if (curDataType == OrgTaskRecordTypes.List)
            {
                Height = 54;
            }
            else
            {
                Height = 25;
            }
            // A type change counts as a value change, because the getter's output depends on the
            // type.
            onValueIsChanged(sender, e);
        }

        private void cbDataType_Format(object sender, ListControlConvertEventArgs e)
        {
            // e.Value arrives as the enum item and is replaced by its Description text for display
            // only; SelectedItem stays the enum.
            e.Value = ((OrgTaskRecordTypes)e.Value).Description();
        }

        private void nudMin_Validating(object sender, CancelEventArgs e)
        {
            // Keeps min strictly below max. Cancelling keeps focus here, and min is pulled to one
            // below max, so a max of 10 gives a min of 9. Min never drops below its minimum; max
            // is raised instead when needed.
            if (nudMin.Value >= nudMax.Value)
            {
                e.Cancel = true;
                nudMin.Value = Math.Max(nudMin.Minimum, nudMax.Value - 1);
                if (nudMin.Value >= nudMax.Value)
                {
                    nudMax.Value = nudMin.Value + 1;
                }
            }
        }

        /// <summary>
        /// Cancelling keeps focus on max, and max is pushed to one above min, so a min of 10 gives
        /// a max of 11.
        /// </summary>
        private void nudMax_Validating(object sender, CancelEventArgs e)
        {
            if (nudMin.Value >= nudMax.Value)
            {
                e.Cancel = true;
                nudMax.Value = nudMin.Value + 1;
            }
        }
    }
}
