/*
 * Builds the home screen configuration for one organization and user. DataPortal_Execute fetches
 * organization data through a stored procedure, loads every candidate button and alert, and keeps
 * only those that FilterItems accepts against that data and the logged-in user's rights. Of the
 * alerts, only the first survivor is kept, and then a support notice is read. The loading,
 * filtering and support-notice steps mostly catch their own failures and append a labelled message
 * to _errors. A failure there leaves that part empty and is reported through Errors instead of
 * aborting the command, and RegisterState carries the results back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)]
	public class GetHomeScreenConfigCommand : CommandBase
	{
		private Guid _orgGuid;
		private bool _loadImage;
		private Guid _userId;
		private HomeScreenAlertInfo _alert;
		private MobileList<HomeScreenButtonInfo> _buttons;
		private string _supportMessage;
		/// <summary>
		/// Initialised here so Add works during execution. Errors still guards against null because
		/// this field is overwritten from serialized state.
		/// </summary>
		private MobileList<string> _errors = new MobileList<string>();

		public HomeScreenAlertInfo Alert
		{
			get { return _alert; }
		}

		public IList<HomeScreenButtonInfo> Buttons
		{
			get { return _buttons; }
		}

		public string SupportMessageText => _supportMessage;

		public String[] Errors
		{
			// Returns a copy, so callers cannot add to the list that is serialized.
			get { return (_errors ?? new List<string>()).ToArray(); }
		}

		public static GetHomeScreenConfigCommand GetConfiguration(Guid orgGuid, string orgName, Guid userId)
		{
			var cmd = new GetHomeScreenConfigCommand { _orgGuid = orgGuid, _userId = userId };
			// Callers read Buttons, Alert, SupportMessageText and Errors from the returned
			// command.
			return DataPortal.Execute<GetHomeScreenConfigCommand>(cmd);
		}

		protected override void DataPortal_Execute()
		{
			using (IDbConnection conn = DBMgr.GetDBConnection())
			{
				DataSet orgDataSet;
				using (var loadOrgCmd = conn.CreateCommand())
				{
					loadOrgCmd.CommandText = "app_GetOrgHomeScreenData";
					loadOrgCmd.CommandType = CommandType.StoredProcedure;
					Database.BuildCommandParameters(loadOrgCmd, "@OrganizationGUID", _orgGuid, "@UserId", _userId);
					// Only the first table of this data set is used; it is the data that button
					// and alert filter expressions are evaluated against.
					orgDataSet = Database.FillDataSet(loadOrgCmd);
				}

				_buttons = new MobileList<HomeScreenButtonInfo>(this.FilterItems(orgDataSet, LoadButtons(conn)));
				// Only the first alert that passes filtering is kept. The alert query has no ORDER
				// BY, so which one that is follows the order the database returns.
				_alert = this.FilterItems(orgDataSet, LoadAlerts(conn)).FirstOrDefault();

				try
				{
					// Get SupportNoticeText for the org then the corp then the pharmacy.
					using (var loadOrgCmd = conn.CreateCommand())
					{
						loadOrgCmd.CommandText = @"
SELECT	COALESCE(fac.SupportNoticeText, crp.SupportNoticeText, pharm.SupportNoticeText) AS SupportNoticeText
FROM	tblAssistedLivingCenter alc WITH (NOLOCK)
	INNER JOIN tblOrganization fac WITH (NOLOCK) ON fac.GUID = alc.AssistedLivingCenterGUID
	LEFT OUTER JOIN tblOrganization crp WITH (NOLOCK) ON crp.OrganizationId = alc.CorporateOrganizationId
	LEFT OUTER JOIN tblOrganization pharm WITH (NOLOCK) ON pharm.OrganizationId = alc.PharmacyId
WHERE	alc.AssistedLivingCenterGUID = @FacilityId";

						loadOrgCmd.CommandType = CommandType.Text;
						Database.BuildCommandParameters(loadOrgCmd, "@FacilityId", _orgGuid);
						// ExecuteScalar yields null when the facility has no row, which the check
						// lets through as a null message. It yields DBNull when all three notices
						// are null, which leaves _supportMessage unchanged.
						var result = loadOrgCmd.ExecuteScalar();
						if (!(result is DBNull))
						{
							_supportMessage = (string)result;
						}
					}
				}
				catch (Exception ex)
				{
					_errors.Add("SupportNoticeText: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// An item with a blank Filter is kept when the user holds one of its rights. Otherwise
		/// Filter is a DataTable.Select expression over the first organization table, and the item
		/// also needs at least one matching row. For example, a filter "Active = 1" keeps the item
		/// only if some row has Active equal to 1. A bad expression or missing table drops just
		/// that item and logs the error.
		/// </summary>
		private T[] FilterItems<T>(DataSet orgDataSet, List<T> allItems)
			where T : IHomeScreenFilter
		{
			var items = new List<T>();
			foreach (var item in allItems)
			{
				if (string.IsNullOrWhiteSpace(item.Filter))
				{
					if (this.IsPermissionMatchWithCurrentUser(item.PermissionList))
					{
						items.Add(item);
					}
				}
				else
				{
					try
					{
						var rows = orgDataSet.Tables[0].Select(item.Filter);
						if (rows.Length > 0 && this.IsPermissionMatchWithCurrentUser(item.PermissionList))
						{
							items.Add(item);
						}
					}
					catch (Exception ex)
					{
						_errors.Add("FilterItems: " + ex.Message);
					}
				}
			}

			return items.ToArray();
		}

		private bool IsPermissionMatchWithCurrentUser(string permissionList)
		{
			// Permissions are comma-separated. An empty or missing list, or one made only of
			// commas, places no restriction.
			var permissionStrings = (permissionList ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (permissionStrings.Length == 0)
			{
				return true;
			}

			// The rights are alternatives: the first one the user holds returns true. Tokens that
			// parse to neither a name nor a positive number are skipped.
			foreach (var p in permissionStrings)
			{
				global::GalsaNex.Security.SecurityRight rightID;
				int rightAsInt = 0;
				// Enum.TryParse matches right names case-insensitively; int.TryParse is tried only
				// when that fails.
				if (Enum.TryParse(p, true, out rightID) || int.TryParse(p, out rightAsInt))
				{
					if (rightID > 0)
					{
						if (UserIdentity.LoggedInUser.IsAllowed(rightID))
						{
							return true;
						}
					}
					else if (rightAsInt > 0 && UserIdentity.LoggedInUser.IsAllowed((global::GalsaNex.Security.SecurityRight)rightAsInt))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Reads every image whose date window contains the current time, highest Level first, with
		/// a null start or end leaving that side open. A failure logs the error and returns
		/// whatever was read so far.
		/// </summary>
		private List<HomeScreenImageInfo> LoadImages(IDbConnection conn)
		{
			var items = new List<HomeScreenImageInfo>();
			try
			{
				using (var cmd = conn.CreateCommand())
				{
					cmd.CommandText = @"SELECT *
FROM HomeScreenImage WITH (NOLOCK)
WHERE GETDATE() BETWEEN ISNULL(StartDate,'1900-01-01') AND ISNULL(EndDate,'2999-01-01')
ORDER BY Level DESC";
					using (var dr = new SafeDataReader(cmd.ExecuteReader()))
					{
						while (!dr.IsClosed && dr.Read())
						{
							items.Add(new HomeScreenImageInfo(dr));
						}
					}
				}
			}
			catch (Exception ex)
			{
				_errors.Add("LoadImages: " + ex.Message);
			}

			return items;
		}


		private List<HomeScreenButtonInfo> LoadButtons(IDbConnection conn)
		{
			var items = new List<HomeScreenButtonInfo>();
			try
			{
				using (var cmd = conn.CreateCommand())
				{
					// The button query text comes from resources and must use the @OrgGUID
					// parameter bound below.
					cmd.CommandText = Resources.SQLGetHomeScreenButtonData;
					Database.BuildCommandParameters(cmd, "@OrgGUID", _orgGuid);

					using (var dr = new SafeDataReader(cmd.ExecuteReader()))
					{
						while (!dr.IsClosed && dr.Read())
						{
							items.Add(new HomeScreenButtonInfo(dr));
						}
					}
				}
			}
			catch (Exception ex)
			{
				_errors.Add("LoadButtons: " + ex.Message);
			}

			return items;
		}


		private List<HomeScreenAlertInfo> LoadAlerts(IDbConnection conn)
		{
			var items = new List<HomeScreenAlertInfo>();
			try
			{
				using (var cmd = conn.CreateCommand())
				{
					// The left join with hsad.Id IS NULL drops alerts this user has dismissed, so
					// only enabled alerts inside their date window remain.
					cmd.CommandText = @"SELECT hsa.*
FROM HomeScreenAlert hsa WITH (NOLOCK)
LEFT JOIN HomeScreenAlertDismissal hsad WITH (NOLOCK) ON hsa.Id = hsad.AlertId AND hsad.UserId = @UserId
WHERE GETDATE() BETWEEN ISNULL(hsa.StartDate,'1900-01-01') AND ISNULL(hsa.EndDate,'2999-01-01')
AND hsa.Enabled = 1
AND hsad.Id IS NULL ";
					Database.BuildCommandParameters(cmd, "@UserId", _userId);

					using (var dr = new SafeDataReader(cmd.ExecuteReader()))
					{
						while (!dr.IsClosed && dr.Read())
						{
							items.Add(new HomeScreenAlertInfo(dr));
						}
					}
				}
			}
			catch (Exception ex)
			{
				_errors.Add("LoadAlerts: " + ex.Message);
			}

			return items;
		}

		/// <summary>
		/// Results as well as inputs are registered, so they survive the trip back from the data
		/// portal.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, "_orgGuid", ref _orgGuid, getState);
			GetOrSet(info, "_loadImage", ref _loadImage, getState);
			GetOrSet(info, "_userId", ref _userId, getState);
			GetOrSet(info, "_supportMessage", ref _supportMessage, getState);

			GetOrSet(info, "_alert", ref _alert, getState);
			GetOrSet(info, "_buttons", ref _buttons, getState);
			GetOrSet(info, "_errors", ref _errors, getState);
		}
	}
}
