/*
 * Maps the ws.WorkspaceOrganization table, linking an application subscription to a workspace
 * organization, an integer meds organization id, a name, an active flag and a public/private key
 * pair. Objects come from two static lookups, each fetching one row by a filtered column and
 * marking it as not a child. The fields are read-only once loaded, and RegisterState carries every
 * mapped field through mobile serialization.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// SelectBeforeUpdate makes NHibernate read the row before issuing an update, so an unchanged
    /// object produces no UPDATE.
    /// </summary>
    [Serializable]
    [Class(0, Schema = "ws", Table = "WorkspaceOrganization", Lazy = false, SelectBeforeUpdate = true)]
    [MapToDatabase(DBConnectionGroup.Default)]
    public class WorkspaceOrganization : ContactBase<WorkspaceOrganization>
    {
        /// <summary>
        /// The primary key is ApplicationSubscriptionId, not the workspace organization id, and
        /// GetIdValue returns it.
        /// </summary>
        [Id(Name = "_applicationSubscriptionId", Column = "ApplicationSubscriptionId", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _applicationSubscriptionId;

        public Guid ApplicationSubscriptionId => _applicationSubscriptionId;

        [Property(Column = "WorkspaceOrganizationid", Type = "Guid", Access = "field")]
        private Guid _workspaceOrganizationId;

        [Property(Column = "MedsOrganizationid", Type = "Int32", Access = "field")]
        private int _medsOrganizationId;

        /// <summary>
        /// The string fields start empty, so a new instance reports empty values rather than null
        /// until a row is loaded.
        /// </summary>
        [Property(Column = "PrivateKey", Type = "String", Access = "field")]
        private string _privateKey = string.Empty;

        [Property(Column = "PublicKey", Type = "String", Access = "field")]
        private string _publicKey = string.Empty;

        [Property(Column = "WorkspaceOrganizationName", Type = "String", Access = "field")]
        private string _workspaceOrganizationName = string.Empty;

        [Property(Column = "Active", Type = "Boolean", Access = "field")]
        private bool _active;

        /// <summary>
        /// The constructor is protected, so instances come from the fetch methods or from derived
        /// types.
        /// </summary>
        protected WorkspaceOrganization() { }

        //System Key (for RSA Encryption)
        #region Access Methods

        public string PublicKey => _publicKey;

        public string PrivateKey => _privateKey;

        public string WorkspaceOrganizationName => _workspaceOrganizationName;

        public Guid WorkspacesOrganizationId => _workspaceOrganizationId;

        public int MedsOrganizationId => _medsOrganizationId;

        public bool Active => _active;

        #endregion


        /// <summary>
        /// Fetches the row whose ApplicationSubscriptionId column matches, using an identity
        /// criteria. The result is dereferenced at once, so the call expects a matching row.
        /// </summary>
        public static WorkspaceOrganization GetByApplicationSubscriptionId(Guid applicationSubscritionId)
        {
            var org = DataPortal.Fetch<WorkspaceOrganization>(
                new IdentityCriteria(typeof(WorkspaceOrganization))
                {
                    Filter = ExtraFilter.Equals(@"ApplicationSubscriptionId", applicationSubscritionId)
                });

            org.MarkAsNotChild();

            return org;
        }

        /// <summary>
        /// Performs the same lookup keyed on the integer MedsOrganizationId column, and likewise
        /// expects a match.
        /// </summary>
        public static WorkspaceOrganization GetByMedsOrganizationId(int medsOrganizationId)
        {


            var org = DataPortal.Fetch<WorkspaceOrganization>(
                new IdentityCriteria(typeof(WorkspaceOrganization))
                {
                    Filter = ExtraFilter.Equals(@"MedsOrganizationId", medsOrganizationId)
                });

            org.MarkAsNotChild();

            return org;
        }

        protected override object GetIdValue()
        {
            return ApplicationSubscriptionId;
        }

        /// <summary>
        /// Registers MedsOrganizationId and WorkspaceOrganizationId together with the keys and the
        /// name. Each key string must match between reading and writing.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_applicationSubscriptionId", ref _applicationSubscriptionId, getState);
            GetOrSet(info, "_privateKey", ref _privateKey, getState);
            GetOrSet(info, "_publicKey", ref _publicKey, getState);
            GetOrSet(info, "_workspaceOrganizationName", ref _workspaceOrganizationName, getState);
            GetOrSet(info, "_workspaceOrganizationId", ref _workspaceOrganizationId, getState);
            GetOrSet(info, "_medsOrganizationId", ref _medsOrganizationId, getState);
            GetOrSet(info, "_active", ref _active, getState);
        }
    }
}
