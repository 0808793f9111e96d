/*
 * Lets a user restrict an action to chosen functional roles, teams or users. A checkbox turns the
 * restriction on, and a nested role picker, filled from the role types, security rights and
 * organizations given to Init, holds the choice as RestrictedRoleList, the bindable value.
 * Checking the box opens the picker's popup, while unchecking clears the list and writes the
 * binding back. A change inside the picker writes the bindings and re-raises UserRolesChanged,
 * with two flags stopping the checkbox and the model updates from feeding back into each other.
 * GetSelectedContacts expands the choice into contact ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;

namespace DortaRex.GalsaNex.Controls.Simple
{
	public partial class PerformedByControl : UserControl
	{
		#region Fields
		/// <summary>
		/// Set while RefreshView changes the checkbox in code, so OnRecordStateChanged ignores that
		/// change.
		/// </summary>
		bool _checkboxUpdating;
		/// <summary>
		/// Set while a picker change is written to the bindings, so RefreshView keeps the checkbox
		/// as the user left it instead of deriving it from RestrictedRoleList.
		/// </summary>
		bool _modelUpdating;
		/// <summary>
		/// When true, the checkbox is hidden, the picker always shows and RefreshView does nothing.
		/// </summary>
		bool _checkboxHided;

		// Key for security
		IEnumerable<SecurityRight> _rightsConstrain;
		FuncRoleType? _roleTypes;
		// Scope
		IEnumerable<OrganizationInfoForRoles> _orgInfos;


        #endregion

        public event System.EventHandler UserRolesChanged;

        #region Constructor
        public PerformedByControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Public methods
		// Two ALC or Ogranization
		public void Init(FuncRoleType? roleTypes, SecurityRight rightsConstrain, OrganizationInfoForRoles orgInfo)
		{
			// Single-organization form: wraps the right and the organization in one-element arrays
			// and keeps the default columns and checkbox.
			Init(roleTypes, new[] { rightsConstrain }, new[] { orgInfo });
		}

		public void Init(FuncRoleType? roleTypes, IEnumerable<SecurityRight> rightsConstrain, IEnumerable<OrganizationInfoForRoles> orgInfos,
			FuncRoleColumns visibleColumns = FuncRoleColumns.Name, bool showCheckBox = true)
		{
			VisibleColumns = visibleColumns;
			_checkboxHided = !showCheckBox;
			if (!showCheckBox)
			{
				chckbxMustBePerformedBy.Visible = false;
				userRolesControl.Visible = true;
				_checkboxHided = true;
			}

			// Each of these three setters reloads the available roles. On a first Init, only the
			// OrgInfos assignment finds all three inputs set and runs the query; the two before it
			// clear the list.
			RoleTypes = roleTypes;
			RightsConstrain = rightsConstrain;
			OrgInfos = orgInfos;
		}
		#endregion

		#region Control's Misc properties
		public bool Checked { get { return chckbxMustBePerformedBy.Checked; } set { chckbxMustBePerformedBy.Checked = value; } }

		[Bindable(true)]
		public string RestrictedRoleList
		{
			get
			{
				return userRolesControl.RestrictedRoleList;
			}
			set
			{
				// RefreshView(true) then ticks the checkbox when the list is non-empty and clears
				// it when empty, unless a model write is in progress. UserRolesChanged is raised
				// for every assignment, including binding pushes.
				userRolesControl.RestrictedRoleList = value;
				RefreshView(true);
	            if (UserRolesChanged != null)
	            {
	                UserRolesChanged(this, new EventArgs());
	            }
			}
		}

		public IEnumerable<SecurityRight> RightsConstrain
		{
			set
			{
				_rightsConstrain = value;
				UpdateAllAvailableRoles(_roleTypes, _rightsConstrain, _orgInfos);
			}
		}
		public FuncRoleType? RoleTypes
		{
			set
			{
				_roleTypes = value;
				userRolesControl.RoleTypes = _roleTypes;
				UpdateAllAvailableRoles(_roleTypes, _rightsConstrain, _orgInfos);
			}
		}
		public IEnumerable<OrganizationInfoForRoles> OrgInfos
		{
			set
			{
				_orgInfos = value;
				UpdateAllAvailableRoles(_roleTypes, _rightsConstrain, _orgInfos);
			}
		}

		#region Forward control's properties
		public FuncRoleColumns VisibleColumns
		{ 
			get { return userRolesControl.VisibleColumns; }
			set { userRolesControl.VisibleColumns = value; }
		}
		public bool ShowGroups
		{
			get { return userRolesControl.ShowGroups; }
			set { userRolesControl.ShowGroups = value; }
		}
		public bool ShowSelection
		{
			get { return userRolesControl.ShowSelection; }
			set { userRolesControl.ShowSelection = value; }
		}

		public string PreferencesKey
		{
			get { return userRolesControl.PreferencesKey; }
			set { userRolesControl.PreferencesKey = value; }
		}
		public string Title
		{
			get { return userRolesControl.Title; }
			set { userRolesControl.Title = value; }
		}
		public string CheckboxText
		{
			get { return chckbxMustBePerformedBy.Text; }
			set { chckbxMustBePerformedBy.Text = value; }
		}
		public string Text
		{
			get { return userRolesControl.Text;}
			set { userRolesControl.Text=value;}
		}
		public string EmptyListText
		{
			get { return userRolesControl.EmptyListText;}
			set { userRolesControl.EmptyListText=value;}
		}

		public MultiSelectEntry.ControlsType PreferedControls
		{
			get { return userRolesControl.PreferedControls; }
			set { userRolesControl.PreferedControls = value; }
		}
		public IEnumerable<IFuncRoleSelector> SelectedRoles
		{
			get { return userRolesControl.SelectedRoles; }
		}
		public IEnumerable<IFuncRoleSelector> AllRoles
		{
			get { return userRolesControl.AllRoles; }
		}
		#endregion

		#endregion

		///<summary>Based on current selected organizaiton, get selected content (contact ids or user access). May return null.</summary>
		public IList<int> GetSelectedContacts()
		{
			// A null selection returns null rather than an empty list.
			var roles = userRolesControl.SelectedRoles;
			if (roles == null)
				return null;

			List<int> ids = new List<int>();
            foreach (var funcRole in roles)
            {
                // A user entry adds its own contact id. A role or team entry adds every user the
                // command returns for it, with one query per organization in _orgInfos. For
                // example, user 5 plus a role holding users 5 and 7 gives 5 and 7, each once after
                // Distinct.
                if (funcRole.Type == FuncRoleType.User && funcRole.Tag is ContactInfo)
                {
                    ids.Add((funcRole.Tag as ContactInfo).ContactId);
                }
                else if (funcRole.Type == FuncRoleType.Role || funcRole.Type == FuncRoleType.Team)
                {
                    foreach (var orgId in _orgInfos.Select(org => org.OrganizationId))
                    {
                        ids.AddRange(GetUsersForRoleCommand.GetUsersInfo(funcRole.Guid, orgId).Select(c => c.ContactId));
                    }
                }
            }

			// Method is not really meant to "convert respectively" the selection to ContactIds because they are not "respective", 
			// they're more of a description of which users are being notified.
			return ids.Distinct().ToList();
		}

		#region Private methods
		void UpdateAllAvailableRoles(FuncRoleType? roleTypes, IEnumerable<SecurityRight> rightsConstrain, IEnumerable<OrganizationInfoForRoles> orgInfos)
		{
			// Missing role types, rights or organizations, or an empty organization list, clears
			// both the text and the available roles.
			if (roleTypes == null || rightsConstrain == null || orgInfos == null || !orgInfos.Any())
			{
				Text = string.Empty;
				userRolesControl.AllRoles = null;
				return;
			}

			var stopWatch = System.Diagnostics.Stopwatch.StartNew();
			// Update our list of all possible roles that may be selected.
			var roles = GetRolesAndContactsByOrganizationCommand.GetRolesAndContacts(roleTypes, rightsConstrain, orgInfos);

            
            userRolesControl.AllRoles = roles;
			AppConfig.Trace(TraceLevel.Info, "PerformedByControl.UpdateAllAvailableRoles execution time (ms): " + stopWatch.ElapsedMilliseconds);
		}

		#endregion

		#region View Helpers
		void RefreshView(bool setCheckBox)
		{
			if (_checkboxHided)
				return;

			try
			{
				_checkboxUpdating = true;
				// With setCheckBox false, as after a user click, the box keeps its state and only
				// the picker's visibility follows it.
				if (setCheckBox && !_modelUpdating)
					chckbxMustBePerformedBy.Checked = !string.IsNullOrEmpty(RestrictedRoleList);

				userRolesControl.Visible = chckbxMustBePerformedBy.Checked;
			}
			finally
			{
				_checkboxUpdating = false;
			}
		}
		#endregion

		#region Event Handlers

		void OnRecordStateChanged(object sender, EventArgs e)
		{
			if (_checkboxUpdating)
				return;

			// Unchecking clears the roles and writes the bindings at once. Checking only opens the
			// popup, leaving the bindings until the picker reports a change.
			if (!chckbxMustBePerformedBy.Checked)
			{
				RestrictedRoleList = null;
				UpdateBindedModel();
			}
			else 
			{
				userRolesControl.ShowPopup();
			}

			RefreshView(false);
		}

		void OnUserRolesChanged(object sender, EventArgs e)
		{
			try
			{
				_modelUpdating = true;
				UpdateBindedModel();
				EventHandler handler = this.UserRolesChanged;
				if (handler != null) handler.Invoke(sender, e);
			}
			finally
			{
				_modelUpdating = false;
			}
		}
		#endregion

		void UpdateBindedModel()
		{
			// Validating handlers run first, then each binding is written immediately.
			this.OnValidating(new CancelEventArgs());
			// Mono's binding writes one updated on property change back on that property's own change event only, not on
			// Validating as .NET's does; no roles is written as null (Mono's default would be DBNull).
			foreach (Binding binding in DataBindings) { binding.DataSourceNullValue = null; binding.WriteValue(); }
		}
	}
}
