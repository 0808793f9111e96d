/*
 * Wraps a UserFuncRolesFrm inside a SelectionPopup. The constructor passes filters, columns, items
 * and options straight to the form. The popup's selection event and width rule both defer to that
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple.FuncRoles
{
    public partial class UserFuncRolesPopup : SelectionPopup
    {
        public event EventHandler<FuncRoleSelectedItemsEventArgs> SelectedItemsChanged
        {
            add
            {
                // Subscriptions go straight to the inner form's event, so the form itself invokes
                // the handlers.
                frmUserFuncRoles.SelectedItemsChanged += value;
            }
            remove
            {
                frmUserFuncRoles.SelectedItemsChanged -= value;
            }
        }

        public UserFuncRolesPopup(FuncRoleType filters, FuncRoleColumns columns, IEnumerable<IFuncRoleSelector> items,
            FuncRoleColumns? sortColumns = null, bool showGroups = false, bool showSelection = false, string preferencesKey = null)
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the form. The fifth argument is
            // always false here.
            frmUserFuncRoles.Init(filters, columns, items, sortColumns, false, showGroups, showSelection, preferencesKey);
            ShowGripElement = true;
        }

        public new float Width
        {
            get { return base.Width; }
            set
            {
                // The result is never narrower than 1.2 times the form's minimum width. A request
                // of 252 with a minimum of 300 gives 360; with a minimum of 200 it stays 252.
                base.Width = (int)Math.Max(value, (int)(1.2f * frmUserFuncRoles.CalculateMinWidth()));
            }
        }
    }
}
