/*
 * Runs the stored remove-category SQL for one chart note category GUID. RemoveCategory wraps the
 * GUID in a command and runs it through DataPortal.Execute, and RegisterState carries the GUID.
 * DataPortal_Execute opens a connection and executes the SQL text from the resources with the GUID
 * as its only parameter, returning nothing to the caller.
 */
using System;

using System.Data;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.NHibernate;

using Database = DortaRex.GalsaNex.Objects.Utils.Database;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	public class RemoveChartNoteCategoryCommand : CommandBase
	{
		private Guid _chartNoteCategoryGuid;

		private RemoveChartNoteCategoryCommand() { }

		protected RemoveChartNoteCategoryCommand(Guid chartNoteCategoryGuid)
		{
			_chartNoteCategoryGuid = chartNoteCategoryGuid;
		}

		public static void RemoveCategory(Guid chartNoteCategoryGuid)
		{
			DataPortal.Execute<RemoveChartNoteCategoryCommand>( new RemoveChartNoteCategoryCommand( chartNoteCategoryGuid ) );
		}


		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, Boolean getState = false)
		{
			base.RegisterState( info, getState );

			GetOrSet( info, "_chartNoteCategoryGuid", ref _chartNoteCategoryGuid, getState );
		}

		protected override void DataPortal_Execute()
		{
			using ( IDbConnection connection = DBMgr.GetDBConnection() )
			{
				using ( IDbCommand command = connection.CreateCommand() )
				{
					// The statement comes from the resources, so its effect on related rows is
					// decided there. It must use the parameter name @CategoryGuid.
					command.CommandText = Properties.Resources.SQLRemoveChartNoteCategoryCommand;
					Database.BuildCommandParameters( command, new Object[] { "@CategoryGuid", _chartNoteCategoryGuid }, true );
					command.ExecuteNonQuery();
				}
			}
		}
	}
}
