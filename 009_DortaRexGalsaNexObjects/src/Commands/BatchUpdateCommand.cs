using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Provides a command to save multiple objects to the server
    /// </summary>
    [Serializable]
    [OfflineClass(PreferSaveRemote = true)]
    public class BatchUpdateCommand<T> : CommandBase
    {
        /// <summary>
        /// Objects to save
        /// </summary>
        private MobileList<T> _objectsToSave;
        /// <summary>
        /// Filled on the server in the same order as the input, one saved object per object sent.
        /// </summary>
        private MobileList<T> _returnObjects;

        /// <summary>
        /// Private CTOR requires use of factory method
        /// </summary>
        private BatchUpdateCommand()
        { }

        /// <summary>
        /// Saves the given objects and returns the saved objects.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<TItem> Update<TItem>(IEnumerable<TItem> objectsToSave, int timeout)
        {
            //save mobile list and forward to command at server reference because it implements IMobileObject
            var cmd = new BatchUpdateCommand<TItem>() { _objectsToSave = new MobileList<TItem>(objectsToSave), Timeout = timeout };
            // With one portal call the whole batch takes a single round trip; the timeout applies
            // to that call.
            cmd = DataPortal.Execute(cmd);
            
            //the list will be marshalled back if  using remote objects
            return cmd._returnObjects;
        }

        /// <summary>
        /// Registers the state.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="getState">if set to <c>true</c> [get state].</param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_objectsToSave), ref _objectsToSave, getState);
            GetOrSet(info, nameof(_returnObjects), ref _returnObjects, getState);
        }

        /// <summary>
        /// In Execute, you must do the "work" of your command.
        /// </summary>
        /// <remarks>
        /// You have access to all the common data access and validation
        /// methods inherited from the CommandBase and PermanentBase
        /// base classes.
        /// </remarks>
        protected override void DataPortal_Execute()
        {
            // A fresh list each run; a failing update stops the loop, and objects saved before it
            // are not rolled back here.
            _returnObjects = new MobileList<T>();

            //save each object
            foreach (var objectToSave in _objectsToSave)
            {
                // The result of Update is kept rather than the input, since a save can return a
                // different instance.
                _returnObjects.Add(DataPortal.Update(objectToSave));
            }
        }
    }
}
