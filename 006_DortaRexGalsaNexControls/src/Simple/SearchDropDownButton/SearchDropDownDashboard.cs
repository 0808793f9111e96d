/*
 * Text box panel shown inside the search drop-down that turns key presses into two events for its
 * owner. Escape raises CancelSearch. Return raises EnteredSearchPhrase with the trimmed text, and
 * is ignored when the text is empty or only whitespace.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Simple.SearchDropDownButton
{
    public partial class SearchDropDownDashboard : UserControl
    {
        public event EventHandler CancelSearch;
        public event Action<string> EnteredSearchPhrase;
        public SearchDropDownDashboard()
        {
            InitializeComponent();
            if(EnvironmentInfo.FeatureList != null)
            {
                BackColor = EnvironmentInfo.FeatureList.BorderColorDark;
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Escape) )
            {
                if (CancelSearch != null) CancelSearch(this, EventArgs.Empty);
            }
            if(e.KeyCode == Keys.Return)
            {
                // The box keeps its text after the event; only the trimmed copy is passed on.
                string s = this.txtSearch.Text;
                s = s.Trim();
                if(s.Length == 0)
                {
                    return;
                }
                if (this.EnteredSearchPhrase != null) this.EnteredSearchPhrase(s);
            }
        }
    }
}
