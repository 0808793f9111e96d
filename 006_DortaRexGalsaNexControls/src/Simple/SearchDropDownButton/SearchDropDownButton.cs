/*
 * Search button that opens a SearchDropDownDashboard text box and republishes the phrase typed
 * there. The constructor builds the dashboard, subscribes to drop-state changes and to the
 * dashboard's cancel and phrase events, and picks the highlight colour. While the drop-down is
 * open, the button shows the highlight colour with a white icon. On closing, it returns to
 * transparent with the normal icon. Escape in the dashboard only closes the drop-down; a submitted
 * phrase closes it and is then raised through EnteredSearchPhrase.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Notifications;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Simple.SearchDropDownButton
{
    public class SearchDropDownButton : PictureBoxDropDownControl
    {
        /// <summary>
        /// Stays blue unless the feature list supplies BorderColorDark. The open button and the
        /// dashboard background both use this colour.
        /// </summary>
        private Color _dropDownColor = Color.Blue;
        private SearchDropDownDashboard _searchDashboard;
        private IContainer components;
        public event Action<string> EnteredSearchPhrase;

        public SearchDropDownButton() : base()
        {
            InitializeComponent();

            _searchDashboard = new SearchDropDownDashboard();
            InitializeDropDown(_searchDashboard);

            DropStateChanged += new DropWindowArgs(this.DropState_Changed);
            BackColor = Color.Transparent;

            if (EnvironmentInfo.FeatureList != null)
            {
                _dropDownColor = EnvironmentInfo.FeatureList.BorderColorDark;
            }
            _searchDashboard.CancelSearch += _searchDashboard_CancelSearch;
            _searchDashboard.EnteredSearchPhrase += _searchDashboard_EnteredSearchPhrase;
            _searchDashboard.BackColor = _dropDownColor;
            Image = Properties.Resources.search_16;
        }

        /// <summary>
        /// States other than Closing and Dropping leave the colour and icon as they are, but the
        /// button is still repainted.
        /// </summary>
        private void DropState_Changed(eDropDownState state)
        {
            if (state == eDropDownState.Closing)
            {
                BackColor = Color.Transparent;
                Image = Properties.Resources.search_16;
            }
            else if (state == eDropDownState.Dropping)
            {
                BackColor = _dropDownColor;
                Image = Properties.Resources.search_16_white;
            }
            Invalidate();
        }

        private void _searchDashboard_EnteredSearchPhrase(String e)
        {
            // The drop-down is closed first, so subscribers run after it has shut.
            CloseDropDown();
            if (EnteredSearchPhrase != null) EnteredSearchPhrase(e);
        }

       

        void _searchDashboard_CancelSearch(object sender, EventArgs e)
        {
            CloseDropDown();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
