/*
 * Data portal command that clears a category value from every standing order pointing at it.
 * Unlink wraps the GUID in a command, runs it through DataPortal.Execute and returns the GUID read
 * from the command that comes back. DataPortal_Execute opens its own connection and runs one
 * parameterized UPDATE against tblStandingOrder.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    [Serializable]
    [OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount = false)]
    public class InfoCategoryUnlinkCommand : CommandBase
    {
        private Guid _infoCategoryValueGuid;

        public Guid InfoCategoryValueGuid
        {
            get { return _infoCategoryValueGuid; }
            private set { _infoCategoryValueGuid = value; }
        }

        /// <summary>
        /// The value returned is read from the command the portal hands back, not from the
        /// argument.
        /// </summary>
        public static Guid Unlink(Guid infoCategoryValueGuid)
        {
            InfoCategoryUnlinkCommand command =
                DataPortal.Execute<InfoCategoryUnlinkCommand>(new InfoCategoryUnlinkCommand()
                {
                    InfoCategoryValueGuid = infoCategoryValueGuid
                });

            return command.InfoCategoryValueGuid;
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The If guard makes a null parameter a no-op instead of an UPDATE that
                    // matches nothing.
                    cmd.CommandText = @"
If @CategoryValueGuid Is Not Null
    Update tblStandingOrder Set CategoryValueGuid=Null
    Where CategoryValueGUID=@CategoryValueGuid";
                    // Guid.Empty is sent as DBNull, so the guard skips the update and no row
                    // changes. Any other value sets CategoryValueGuid to null on every row that
                    // holds it, and no other rows change.
                    Database.BuildCommandParameters(cmd,
                        "@CategoryValueGuid", InfoCategoryValueGuid == Guid.Empty ? (object)DBNull.Value : InfoCategoryValueGuid
                        );

                    cmd.ExecuteNonQuery();
                }
                cn.Close();
            }
        }

        /// <summary>
        /// The GUID is registered so it survives transfer of the command to wherever the data
        /// portal runs it.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_infoCategoryValueGuid", ref _infoCategoryValueGuid, getState);
        }

    }
}
