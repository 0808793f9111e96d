/*
 * Shows one check box per key/value pair of a KeyValueProvider state and converts between the
 * ticked boxes and the provider's code string. SetProvider must be called first. Until then, and
 * in design mode, SelectedObjects reads as an empty string and ignores writes. Writing a code
 * rebuilds the boxes from the derived state. Reading copies each box's tick back into that state
 * before asking it for the code.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class ManageKeyValueOptionsControl : DortaRex.GalsaNex.Controls.BaseControls.Base
    {
        public ManageKeyValueOptionsControl()
        {
            InitializeComponent();
        }

        KeyValueProvider _currentState;
        /// <summary>
        /// Check boxes in row order, reused across rebuilds; each Tag holds its pair's key.
        /// </summary>
        List<CheckBox> _controlList = new List<CheckBox>();
        public void SetProvider(KeyValueProvider provider)
        {
            _currentState = provider.GetStateFrom("");
        }

        private void CheckProvider()
        {
        }

        public string SelectedObjects
        {
            get
            {
                if (!InDesignMode(this))
                {
                    if (_currentState != null)
                    {
                        CheckProvider();
                        foreach (var cb in _controlList)
                        {
                            var key = (string)cb.Tag;
                            if (_currentState.GetObjectVisibility(key) != cb.Checked)
                            {
                                _currentState.SetObjectVisibility(key, cb.Checked);
                            }
                        }
                        return _currentState.GetCodeForSelectedObjects();
                    }
                }
                return "";
            }
            set
            {
                if (!InDesignMode(this))
                {
                    if (_currentState != null)
                    {
                        // Each write replaces the state with one derived from the previous state
                        // and the new code.
                        _currentState = _currentState.GetStateFrom(value);
                        CreateControls(_currentState);
                    }
                }
            }
        }

        private void CreateControls(KeyValueProvider state)
        {
            CheckProvider();
            var keyValuePairs = state.GetKeyValuesPairs();
            var newCount = keyValuePairs.Count;
            var controlCount = _controlList.Count;
            this.tlpBase.RowStyles.Clear();
            int i = 0;
            foreach (var pair in keyValuePairs)
            {
                // Existing boxes are reused by index and only missing ones are created. For
                // example, with 5 boxes and 3 pairs, 3 are reused, boxes 4 and 5 are removed and
                // disposed, and the panel becomes 75 pixels high.
                var cb = (i < controlCount) ? _controlList[i] : new CheckBox();
                if (i >= controlCount) _controlList.Add(cb);
                cb.Tag = pair.Key;
                cb.Text = pair.Value;
                cb.Checked = state.GetObjectVisibility(pair.Key);
                this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
                this.tlpBase.Controls.Add(cb, 0, i);
                cb.Dock = DockStyle.Top;
                i++;
            }
            for (int j = newCount; j < controlCount; j++) { this.tlpBase.Controls.Remove(_controlList[j]); _controlList[j].Dispose(); }
            if (controlCount > newCount) _controlList.RemoveRange(newCount, (controlCount - newCount));
            // A trailing percentage row takes the remaining space below the fixed 25-pixel rows.
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tlpBase.Height = newCount * 25;
        }
    }
}
