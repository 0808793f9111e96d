/*
 * A dialog for ticking values of a list condition. On load it splits the comma-separated keys
 * passed in and runs the condition's query for the organization. It then adds a leading boolean
 * column to the result and ticks every row whose first key column matches a key. On OK, the ticked
 * rows are copied into a table with the same schema, and the condition type turns them into the
 * rule's updated HtmlDescription. Cancel leaves the rule unchanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.ReadOnly.Notifications;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    /// <summary>
    /// Lets the user tick the values of a list condition of a notification rule: the rows of the
    /// condition's query for the organization, the ones already chosen ticked. OK writes the ticked
    /// rows (keys and names) into the rule's description link.
    /// </summary>
    public class NotificationValueListEditorDialog : SkinnedFormBase
    {
        /// <summary>
        /// Added to the query's table by OnLoad, so this name must not clash with a column the
        /// query already returns.
        /// </summary>
        private const string SelectedColumn = "RowSelected";

        private readonly NotificationRule _rule;
        private readonly NotificationConditionTypeInfo _conditionType;
        private readonly HtmlDocument _document;
        private readonly string _currentSelection;
        private readonly int _organizationId;
        private DataTable _values;

        private IContainer components;
        private Label lblDescription;
        private DataGridView dgvValues;
        private Panel pnlBottom;
        private RadButton btnCancel;
        private RadButton btnOk;

        /// <param name="currentSelection">The keys chosen so far, separated by commas.</param>
        public NotificationValueListEditorDialog(NotificationRule rule, NotificationConditionTypeInfo conditionType,
                                                 HtmlDocument document, string currentSelection, int organizationId)
        {
            InitializeComponent();
            _rule = rule;
            _conditionType = conditionType;
            _document = document;
            _currentSelection = currentSelection;
            _organizationId = organizationId;
            Text = Caption = conditionType.Name;
            lblDescription.Text = conditionType.Description;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Blank entries are dropped and spaces trimmed, so " 12, ,7" gives the keys "12" and
            // "7". A null selection gives no keys.
            var keys = (_currentSelection ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(k => k.Trim()).ToList();
            _values = this.ExecuteLongOperation(() => NotificationQuery.Get(_conditionType.NotificationQueryId, _organizationId));
            // Only the first key column is compared with the stored keys.
            var keyColumn = _conditionType.KeyColumns[0];
            // SetOrdinal(0) places the tick column first in the table, and so first in the bound
            // grid.
            _values.Columns.Add(SelectedColumn, typeof(bool)).SetOrdinal(0);
            foreach (DataRow row in _values.Rows)
            {
                // The comparison ignores case, so a stored key "abc" ticks a row whose key is
                // "ABC".
                row[SelectedColumn] = keys.Contains(Convert.ToString(row[keyColumn]), StringComparer.OrdinalIgnoreCase);
            }

            dgvValues.DataSource = _values;
            // The condition type gets the grid after binding, once the tick column exists.
            _conditionType.SetupSelectionGrid(ref dgvValues);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Commits a tick still being edited, so a checkbox clicked just before OK is counted.
            dgvValues.EndEdit();
            // Clone copies only the schema, including the tick column. The loop then imports just
            // the ticked rows.
            using (var selected = _values.Clone())
            {
                // A tick cell holding DBNull is not a bool, so that row counts as unticked.
                foreach (var row in _values.Rows.Cast<DataRow>().Where(r => r[SelectedColumn] is bool b && b))
                {
                    selected.ImportRow(row);
                }
                // The condition type builds the new description from the document and the ticked
                // rows.
                _rule.HtmlDescription = _conditionType.GetUpdatedHTML(_document, selected);
            }
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The query's table belongs to this dialog and is released with it.
                _values?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblDescription = new Label();
            dgvValues = new DataGridView();
            pnlBottom = new Panel();
            btnCancel = new RadButton();
            btnOk = new RadButton();
            ((ISupportInitialize)dgvValues).BeginInit();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)btnOk).BeginInit();
            pnlBottom.SuspendLayout();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(dgvValues);
            contentPanel.Controls.Add(pnlBottom);
            contentPanel.Controls.Add(lblDescription);
            contentPanel.Size = new Size(460, 420);
            // 
            // lblDescription
            // 
            lblDescription.Dock = DockStyle.Top;
            lblDescription.Name = "lblDescription";
            lblDescription.Padding = new Padding(8, 8, 8, 0);
            lblDescription.Size = new Size(460, 40);
            // 
            // dgvValues
            // 
            dgvValues.AllowUserToAddRows = false;
            dgvValues.AllowUserToDeleteRows = false;
            dgvValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvValues.BackgroundColor = Color.White;
            dgvValues.Dock = DockStyle.Fill;
            dgvValues.Name = "dgvValues";
            dgvValues.RowHeadersVisible = false;
            dgvValues.TabIndex = 0;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Controls.Add(btnOk);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(460, 48);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(374, 10);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 28);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOk.Location = new Point(293, 10);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 28);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            btnOk.Click += BtnOk_Click;
            // 
            // NotificationValueListEditorDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(472, 476);
            Name = "NotificationValueListEditorDialog";
            StartPosition = FormStartPosition.CenterParent;
            Load += OnLoad;
            ((ISupportInitialize)dgvValues).EndInit();
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)btnOk).EndInit();
            pnlBottom.ResumeLayout(false);
            contentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
