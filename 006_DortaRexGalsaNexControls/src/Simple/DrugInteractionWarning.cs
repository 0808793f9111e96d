/*
 * Shows one drug interaction as a row, with name, severity, onset and management on the left and a
 * scrolling read-only text holding the full warning on the right. Assign Interaction before
 * ControlIndex, because the index setter reads the interaction's levels to colour the row.
 * Double-clicking the text opens the details maximized in a read-only note window.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Commands;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class DrugInteractionWarning : UserControl
    {
        DrugInteraction_Info _interaction;
        int _controlIndex;
        public DrugInteractionWarning()
        {
            InitializeComponent();
        }


        public int ControlIndex
        {
            get
            {
                return _controlIndex;
            }
            set
            {
                _controlIndex = value;
                // Rows alternate colours by index: 4 gives WhiteSmoke and 5 gives ControlLight.
                // Labels at level 3 turn red with white bold text; the others take the row colour
                // so the stripe stays unbroken.
                BackColor = (_controlIndex % 2 == 0) ? Color.WhiteSmoke : SystemColors.ControlLight;

                lblManagement.BackColor = _interaction.ManagementLevel == 3 ? Color.Red : BackColor;
                lblManagement.ForeColor = _interaction.ManagementLevel == 3 ? Color.White : Color.Black;
                if (_interaction.ManagementLevel == 3)
                {
                    lblManagement.Font = new Font(lblManagement.Font, FontStyle.Bold);
                }

                lblSeverity.BackColor = _interaction.SeverityLevel == 3 ? Color.Red : BackColor;
                lblSeverity.ForeColor = _interaction.SeverityLevel == 3 ? Color.White : Color.Black;
                if (_interaction.SeverityLevel == 3)
                {
                    lblSeverity.Font = new Font(lblSeverity.Font, FontStyle.Bold);
                }

                lblWarningInfo.BackColor = BackColor;
            }
        }

        public DrugInteraction_Info Interaction
        {
            get { return _interaction; }
            set
            {
                _interaction = value;

                // Six labelled sections separated by blank lines, in the order warning, effects,
                // mechanism, management, discussion, references.
                lblWarningInfo.Text = string.Format("Warning: {0}\r\n\r\nEffects:{1}\r\n\r\nMechanism:{2}\r\n\r\nManagement:{3}\r\n\r\nDiscussion:{4}\r\n\r\nReferences:{5}", _interaction.Warning, _interaction.Effects, _interaction.Mechanism, _interaction.Management, _interaction.Discussion, _interaction.References);
                // Resets the caret to the start so the text shows from its first line.
                lblWarningInfo.SelectionStart = lblWarningInfo.SelectionLength = 0;

                lblDrugName.Text = _interaction.DrugName;
                lblOnset.Text = _interaction.Onset;
                lblSeverity.Text = _interaction.SeverityDesc;
                // Level 3 is already marked red here; the white bold text is applied only by the
                // ControlIndex setter.
                lblSeverity.BackColor = _interaction.SeverityLevel == 3 ? Color.Red : BackColor;
                lblManagement.Text = _interaction.ManagementDesc;
                lblManagement.BackColor = _interaction.ManagementLevel == 3 ? Color.Red : BackColor;
            }
        }

        void lblWarningInfo_DoubleClick(object sender, EventArgs e)
        {
            // The title names the related DrugInteraction's drug first and this entry's drug
            // second; the message repeats the left-hand fields above the full warning text.
            var title = String.Format("Drug Interactions between {0} and {1}", _interaction.DrugInteraction.DrugName, _interaction.DrugName);
            var msg = String.Format("{4}\r\nSeverity:\t {0}\r\nOnset:\t{1}\r\n{2}\r\n{3}", _interaction.SeverityDesc, _interaction.Onset, _interaction.ManagementDesc, lblWarningInfo.Text, title);
            using (var dlg = new NoteForm { Note = msg, ReadOnly = true, Text = title, WindowState = FormWindowState.Maximized })
            {
                dlg.ShowDialog();
            }
            
        }
    }
}
