/*
 * Saves a business object by wrapping it in a command. Save puts the object and a timeout on the
 * command, and DataPortal.Execute runs DataPortal_Execute, which calls the object's own Save. The
 * saved object comes back in _returnObject.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.CSLACore;


namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(PreferSaveRemote = true)] 
	public class RemoteSaveCommand<T> : CommandBase where T : BusinessBase<T>
	{
		#region Fields

		// ReSharper disable FieldCanBeMadeReadOnly.Local

		private T _objToSave;

		/// <summary>
		/// Keeps its default value until DataPortal_Execute runs. It is registered in RegisterState
		/// alongside _objToSave so the result is carried with the command.
		/// </summary>
		private T _returnObject;

		// ReSharper restore FieldCanBeMadeReadOnly.Local

		#endregion

		#region Constructors

		/// <summary>
		/// Hide this constructor
		/// </summary>
		// ReSharper disable UnusedMember.Local
		private RemoteSaveCommand() {}
		// ReSharper restore UnusedMember.Local

		/// <summary>
		/// Constructor for CslaObject
		/// </summary>
		/// <param name="objToSave"></param>
		public RemoteSaveCommand(T objToSave)
		{
			_objToSave = objToSave;
		}

		#endregion

		#region Public Static Methods

		public static TItem Save<TItem>(TItem objToSave, int timeout) where TItem : BusinessBase<TItem>
		{
			var cmd = new RemoteSaveCommand<TItem>()
			          	{
			          		_objToSave = objToSave,
			          		Timeout = timeout
			          	};
			// Callers get the object that Save returned on the executing side, not the instance
			// they passed in, so they should continue with the return value.
			return DataPortal.Execute(cmd)._returnObject;
		}

		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_objToSave", ref _objToSave, getState);
			GetOrSet(info, "_returnObject", ref _returnObject, getState);
		}
		#endregion

		protected override void DataPortal_Execute()
		{
			_returnObject = _objToSave.Save();
		}

	}
}
