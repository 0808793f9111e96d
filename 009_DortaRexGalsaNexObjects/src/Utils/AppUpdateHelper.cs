/*
 * Works out which upgrade or downgrade choices to offer for an application. It compares three
 * versions: the one released to the organization, the one the client is running, and the newest
 * one available. The caller builds an AppUpdateHelper with the application name and a flag saying
 * whether the user manages program upgrades, then calls GetUpgradeOperations. That method fills an
 * UpgradeOperations struct with target versions, a title message and per-choice messages. Titles
 * come from the private properties, two of which embed the application name. Choice messages start
 * as bare prefixes and get a version appended only after the branches have chosen the versions.
 */
using System;

using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class AppUpdateHelper
    { 
        /// <summary>
        /// Result of GetUpgradeOperations. Fields the chosen branch leaves unset keep their
        /// defaults: null for versions and strings, false for CanUpgradeOrganization. Every branch
        /// that sets a version also sets UpgradeMessage, so a null UpgradeMessage means nothing is
        /// offered.
        /// </summary>
        public struct UpgradeOperations
        {
            public Version UpgradeComputerVersion;
            public Version UpgradeOrganizationVersion;
            public Version DowngradeComputerVersion;
            public bool CanUpgradeOrganization;
            public string UpgradeMessage;
            public string UpgradeComputerMessage;
            public string UpgradeOrganizationMessage;
        }
        private string _appName;
        /// <summary>
        /// Chooses between the fuller program-manager rules and the plain client rules in
        /// GetUpgradeOperations.
        /// </summary>
        private bool _isProgramMgr;

 
        public AppUpdateHelper(string appName, bool isProgramMangager)
        {
            _appName = appName;
            _isProgramMgr = isProgramMangager;
        }

        private string TITLE_DOWNGRADE_TEMPLATE
        {
            get
            {
                return "You are currently on a newer version than the rest of your organization. You can downgrade just your computer.";
            }
        }

        private string TITLE_MANAGE_PROGRAM_UPGRADES_TEMPLATE
        { 
            get
            {
                return "Application is up-to-date on the latest version released to your organization. A newer version of "+_appName
                    +" is available. See below for additional details.";
            }  
        }
        private string TITLE_TEMPLATE_UPGRADE
        { 
            get
            {
                return "A required upgrade is available for "+_appName+".";
            }  
        }
        private string TITLE_UPGRADE_OR_DOWNGRADE_TEMPLATE
        {
            get
            {
                return "You are currently on a newer version than the rest of your organization. You can upgrade your organization or downgrade just your computer."; 
            }
        }
        /// <summary>
        /// Example for a program manager with org 2.0, client 2.0 and newest 2.1. Both targets
        /// become 2.1 and the organization may upgrade. When versions are equal and there is no
        /// newer release, or the user is a non-manager on the organization's version, no branch
        /// runs and the result holds only the two bare prefixes.
        /// </summary>
        public AppUpdateHelper.UpgradeOperations GetUpgradeOperations(Version orgVersion, Version clientVersion, Version newestVersion)
        {
            UpgradeOperations operations = new UpgradeOperations();

            string upgradeComputerMsg = "Upgrade just my computer to ";
            string upgradeOrgMsg = "Upgrade all computers at my organization to ";
            string downgradeComputerMsg = "Downgrade just my computer to ";
            string downgradeOrgMsg = "Downgrade all computers at my organization to ";

            // Defaults for the upgrade case. The downgrade branches replace
            // UpgradeComputerMessage, and in one case the organization message, before any version
            // is appended.
            operations.UpgradeComputerMessage = upgradeComputerMsg;
            operations.UpgradeOrganizationMessage = upgradeOrgMsg;
            
            if(_isProgramMgr)
            {  
                // Client behind the organization: only the computer can catch up, to the
                // organization's version, and no organization upgrade is offered.
                if (clientVersion < orgVersion)
                {
                    operations.UpgradeComputerVersion = orgVersion;
                    operations.CanUpgradeOrganization = false;
                    operations.UpgradeMessage = TITLE_TEMPLATE_UPGRADE;
                }
                else if (clientVersion == orgVersion)
                {
                    // Everyone is on the same version. Only a newer release produces an offer,
                    // which moves both this computer and the organization to that release.
                    if (newestVersion > clientVersion)
                    {
                        operations.UpgradeComputerVersion = newestVersion;
                        operations.UpgradeOrganizationVersion = newestVersion;
                        operations.CanUpgradeOrganization = true;
                        operations.UpgradeMessage = TITLE_MANAGE_PROGRAM_UPGRADES_TEMPLATE;
                    }
                }
                else if (clientVersion > orgVersion)
                {
                    // Client ahead of the organization, with the newest release at or beyond the
                    // client. The organization may be raised to the client's version, and the
                    // computer option becomes a downgrade to the organization's version. The
                    // following branch, for newest equal to client, sets the same values.
                    if (newestVersion > clientVersion)
                    {
                        operations.CanUpgradeOrganization = true;
                        operations.UpgradeOrganizationVersion = clientVersion;
                        operations.UpgradeComputerVersion = orgVersion;
                        operations.UpgradeMessage = TITLE_UPGRADE_OR_DOWNGRADE_TEMPLATE;
                        operations.UpgradeComputerMessage = downgradeComputerMsg;
                    }
                    else if (newestVersion == clientVersion)
                    {
                        operations.CanUpgradeOrganization = true; 
                        operations.UpgradeOrganizationVersion = clientVersion;
                        operations.UpgradeComputerVersion = orgVersion;
                        operations.UpgradeMessage = TITLE_UPGRADE_OR_DOWNGRADE_TEMPLATE;
                        operations.UpgradeComputerMessage = downgradeComputerMsg;

                    }
                    else if (newestVersion < clientVersion)
                    {
                        // Newest release older than the client: only a computer downgrade is
                        // offered. UpgradeOrganizationVersion stays null, so the append step below
                        // never adds a version to the downgrade-organization prefix set here.
                        operations.CanUpgradeOrganization = false;
                        operations.UpgradeComputerVersion = orgVersion;
                        operations.UpgradeMessage = TITLE_DOWNGRADE_TEMPLATE;
                        operations.UpgradeComputerMessage = downgradeComputerMsg;
                        operations.UpgradeOrganizationMessage = downgradeOrgMsg;
                    }
 
                }
            }else 
            {
                // Non-manager rules: the computer is moved to the organization's version in either
                // direction, and the organization options stay unset.
                if (clientVersion < orgVersion)
                {
                    operations.UpgradeComputerVersion = orgVersion;
                    operations.UpgradeComputerMessage = upgradeComputerMsg;
                    operations.UpgradeMessage = TITLE_TEMPLATE_UPGRADE;
                }
                else if (clientVersion > orgVersion)
                {
                    operations.UpgradeComputerVersion = orgVersion;
                    operations.UpgradeMessage = TITLE_DOWNGRADE_TEMPLATE;
                    operations.UpgradeComputerMessage = downgradeComputerMsg;
                }
            }
             
            // Appends the version only when both a target and a message exist, for example turning
            // the computer prefix with target 2.1 into "Upgrade just my computer to 2.1". Running
            // this after the branches lets each branch swap in a downgrade prefix first.
            if (operations.UpgradeOrganizationVersion != null && operations.UpgradeOrganizationMessage != null)
            {
                operations.UpgradeOrganizationMessage += operations.UpgradeOrganizationVersion.ToString();
            }

            if (operations.UpgradeComputerVersion != null && operations.UpgradeComputerMessage != null)
            {
                operations.UpgradeComputerMessage += operations.UpgradeComputerVersion.ToString();
            }
             

            return operations;
        }
    }
}
