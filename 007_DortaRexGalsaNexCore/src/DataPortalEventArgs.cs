using System;
using DortaRex.GalsaNex.Core.Server;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Carries information related to DataPortal events.
    /// </summary>
    public class DataPortalEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor and exposed read-only.
        /// </summary>
        private DataPortalContext _dataPortalContext;

        /// <summary>
        /// Gets the <see cref="DataPortalContext"/> object related to
        /// DataPortal operation.
        /// </summary>
        public DataPortalContext DataPortalContext
        {
            get { return _dataPortalContext; }
        }

        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        /// <param name="dataPortalContext">DataPortalContext object
        /// reference.</param>
        public DataPortalEventArgs(DataPortalContext dataPortalContext)
      	{
            // Stored as passed, without a null check.
            _dataPortalContext = dataPortalContext;
        }
    }
}
