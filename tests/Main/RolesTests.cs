using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using GalsaNex.Tests.Providers;
using Xunit;

namespace GalsaNex.Tests.Main
{
    public class RolesTests
    {
        /// <summary>
        /// Admin > Roles, in a domain configured by 005's App.config (its application server, DataPortalUrl, moved to a free
        /// port of this computer, where the application server stand-in answers): the menu item is offered for the EditRoles
        /// right when the online probe reaches that server (MainForm.Initialization.cs), which also serves the system message beside it;
        /// then, as the roles screen does, a new role with its title and a right is saved, the facility administrator made its member, and
        /// the facility's custom roles list it; a built-in role hidden with Show/Hide... leaves the facility's list.
        /// </summary>
        [Fact]
        public void RoleWithRightsAndAMemberWhenTheApplicationServerAnswers()
        {
            string dir = Path.Combine(Path.GetTempPath(), "roles-" + Guid.NewGuid().ToString("N"));
            string site = Path.Combine(dir, "site");
            Directory.CreateDirectory(site);
            File.WriteAllText(Path.Combine(site, "SYSTEM_CONFIG.XML"), "<SystemConfig><SystemMessage>Upgrade tonight</SystemMessage></SystemConfig>");
            string config = File.ReadAllText(ProgramStartTests.ProgramConfig);
            string portal = Regex.Match(config, "key=\"DataPortalUrl\" value=\"(http://127\\.0\\.0\\.1:[^\"]*)\"").Groups[1].Value;
            Assert.NotEmpty(portal);
            string url = new UriBuilder(portal) { Port = ProviderTestHost.FreePort() }.Uri.ToString();
            try
            {
                using (new ApplicationServer.ApplicationServer(url, site))
                    Assert.Equal("True;Upgrade tonight;Facility Administrator,Med Tech,Nurse;True;Admin;Pharmacy Data Entry|",
                        ProgramStartTests.InProgram<Runner>(runner => runner.Run(), text => text.Replace(portal, url)));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        public class Runner : MarshalByRefObject
        {
            public string Run()
            {
                IPrincipal outside = Thread.CurrentPrincipal;
                try
                {
                    UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true);
                    bool offered = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditRoles) && OfflineChecker.AreWeOnline();
                    var fetched = new ManualResetEvent(false);
                    RemoteSystemConfig.ConfigUpdated += (sender, e) => fetched.Set();
                    RemoteSystemConfig.BeginListening();
                    fetched.WaitOne(20000);

                    var facility = EnvironmentInfo.CurrentFacility;
                    Role role = Role.Create("2-MEDTECH", facility.OrganizationId, null, "F", true);
                    role.Title = "Med Tech";
                    role.SetIsAllowed(SecurityRight.ReceiveMeds, true);
                    role = role.Save();
                    UserRoleList members = UserRoleList.GetUsersLinkedToRole(role.Id);
                    members.AddUserToRole(UserIdentity.LoggedInUser.ContactGUID);
                    members.ApplyEdit();
                    members.Save();

                    var listed = DataCache.GetRolesAndTeamsForOrg(OrganizationInfoForRoles.TryToCreateFromRealType(facility))
                        .Where(r => r.IsRole && !r.IsBuiltIn).Select(r => r.Title).OrderBy(t => t);
                    string result = offered + ";" + RemoteSystemConfig.CurrentConfig?.SystemMessage + ";" + string.Join(",", listed)
                        + ";" + Role.Get(role.Id).GetIsAllowed(SecurityRight.ReceiveMeds)
                        + ";" + string.Join(",", GetUsersForRoleCommand.GetUsersInfo(role).Select(c => c.LastName));

                    // Show/Hide... moves a built-in role out of the selected ones, as the roles screen saves it: its list leaves it out.
                    string BuiltIn() => string.Join(",", DataCache.GetRolesAndTeamsForOrg(OrganizationInfoForRoles.TryToCreateFromRealType(facility))
                        .Where(r => r.IsBuiltIn).Select(r => r.Title));
                    result += ";" + BuiltIn();
                    var hidden = OrganizationHideRoleList.GetHiddenRolesAndTeams(facility.OrganizationId);
                    hidden.HideRoleOrTeam(RoleList.GetByRoleName("PharmacyDataEntry").Id);
                    hidden.ApplyEdit();
                    hidden.Save();
                    DataCache.ClearType<System.Collections.Generic.List<RoleInfo>>();
                    return result + "|" + BuiltIn();
                }
                finally
                {
                    Thread.CurrentPrincipal = outside;
                }
            }
        }
    }
}
