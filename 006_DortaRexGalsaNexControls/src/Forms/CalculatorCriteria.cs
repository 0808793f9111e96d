/*
 * Binds one CalculatorRule to a row of controls. The comparison drop-down lists every
 * ComparisonType value. numMin is used only for Between, and numMax carries the single bound
 * otherwise. Any change event passes through OnValueChanged, which writes the row back to the rule
 * and hands the rule to its calculator's UpdateRules. RefreshRule works the other way, and the
 * _refreshing flag keeps its writes from echoing back into the rule. The + and - buttons act on
 * the calculator's rule list rather than on this rule.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Editor of one calculator rule: its comparison, its bound(s) (a Between rule has a lower and an
    /// upper one, any other rule one value), the units to give and the message. An edit is written
    /// to the rule at once and the calculator is told, so it can adjust the neighbouring rules;
    /// RefreshRule reads the rule back. The catch-all rule can add a range before it or remove the
    /// last one.
    /// </summary>
    public class CalculatorCriteria : UserControl
    {
        private ComboBox cboComparison;
        private NumericUpDown numMin;
        private NumericUpDown numMax;
        private NumericUpDown numGive;
        private TextBox txtMessage;
        private Button btnAdd;
        private Button btnRemove;
        private CalculatorRule _rule;
        /// <summary>
        /// True only while RefreshRule fills the controls, so the change events it raises do not
        /// write half-set values into the rule.
        /// </summary>
        private bool _refreshing;

        public CalculatorCriteria()
        {
            InitializeComponent();
            // Setting the source can raise SelectedIndexChanged before any rule exists;
            // OnValueChanged ignores that because _rule is null.
            cboComparison.DataSource = Enum.GetValues(typeof(ComparisonType));
        }

        public CalculatorRule Rule
        {
            get { return _rule; }
            set
            {
                _rule = value;
                RefreshRule();
            }
        }

        /// <summary>
        /// These only enable or disable the box. OnValueChanged still writes both bounds for a
        /// Between rule.
        /// </summary>
        public bool EnableMinValue
        {
            get { return numMin.Enabled; }
            set { numMin.Enabled = value; }
        }

        public bool EnableMaxValue
        {
            get { return numMax.Enabled; }
            set { numMax.Enabled = value; }
        }

        public bool EnableTypeChanges
        {
            get { return cboComparison.Enabled; }
            set { cboComparison.Enabled = value; }
        }

        public bool EnableAddRemove
        {
            // Reads btnAdd only; the setter always sets both buttons together.
            get { return btnAdd.Visible; }
            set { btnAdd.Visible = btnRemove.Visible = value; }
        }

        /// <summary>
        /// Shows the rule's current values.
        /// </summary>
        public void RefreshRule()
        {
            if (_rule == null)
            {
                return;
            }
            _refreshing = true;
            try
            {
                // For example, Between with Value1 5 and Value2 10 shows min 5 and max 10. Any
                // other comparison with Value1 7 shows min 0 and max 7. A null value shows as 0. A
                // value outside 0..10000 makes NumericUpDown throw.
                var between = _rule.Comparison == ComparisonType.Between;
                cboComparison.SelectedItem = _rule.Comparison;
                numMin.Value = between ? _rule.Value1.GetValueOrDefault() : 0;
                numMax.Value = (between ? _rule.Value2 : _rule.Value1).GetValueOrDefault();
                numGive.Value = _rule.GiveUnits.GetValueOrDefault();
                txtMessage.Text = _rule.Message;
            }
            finally
            {
                _refreshing = false;
            }
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (_refreshing || _rule == null)
            {
                return;
            }
            // A comparison change writes only the comparison. The bounds are rewritten at the next
            // number edit.
            if (sender == cboComparison)
            {
                _rule.Comparison = (ComparisonType)cboComparison.SelectedItem;
            }
            else if (_rule.Comparison == ComparisonType.Between)
            {
                _rule.Value1 = numMin.Value;
                _rule.Value2 = numMax.Value;
            }
            else
            {
                // numMax holds the single bound of every non-Between rule.
                _rule.Value1 = numMax.Value;
            }
            // Give units and message are written on every change, whichever control raised it.
            _rule.GiveUnits = numGive.Value;
            _rule.Message = txtMessage.Text;
            _rule.Calculator.UpdateRules(_rule);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Appends a Between rule whose lower and upper bounds both start at this rule's
            // Value1, with the last two arguments null.
            _rule.Calculator.AppendRule(ComparisonType.Between, _rule.Value1, _rule.Value1, null, null);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removes the last Between rule in the calculator's order; with none, nothing happens.
            var ranges = _rule.Calculator.Rules.Where(r => r.Comparison == ComparisonType.Between).ToList();
            if (ranges.Count > 0)
            {
                _rule.Calculator.RemoveRule(ranges[ranges.Count - 1]);
            }
        }

        /// <summary>
        /// Each number takes 0..10000 (the default minimum is 0) with one decimal place. It is
        /// wired to OnValueChanged, so all three boxes share one handler.
        /// </summary>
        private NumericUpDown NewNumber(string name, int left, int width)
        {
            var number = new NumericUpDown
            {
                Name = name,
                Location = new System.Drawing.Point(left, 4),
                Size = new System.Drawing.Size(width, 20),
                Maximum = 10000,
                DecimalPlaces = 1
            };
            number.ValueChanged += OnValueChanged;
            return number;
        }

        private void InitializeComponent()
        {
            this.cboComparison = new System.Windows.Forms.ComboBox();
            this.numMin = NewNumber("numMin", 126, 60);
            this.numMax = NewNumber("numMax", 190, 60);
            this.numGive = NewNumber("numGive", 254, 60);
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboComparison
            // 
            this.cboComparison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComparison.Location = new System.Drawing.Point(4, 4);
            this.cboComparison.Name = "cboComparison";
            this.cboComparison.Size = new System.Drawing.Size(118, 21);
            this.cboComparison.SelectedIndexChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Location = new System.Drawing.Point(318, 4);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(160, 20);
            this.txtMessage.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(482, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(24, 23);
            this.btnAdd.Text = "+";
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(508, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(24, 23);
            this.btnRemove.Text = "-";
            this.btnRemove.Visible = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // CalculatorCriteria
            // 
            this.Controls.Add(this.cboComparison);
            this.Controls.Add(this.numMin);
            this.Controls.Add(this.numMax);
            this.Controls.Add(this.numGive);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Name = "CalculatorCriteria";
            this.Size = new System.Drawing.Size(536, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
