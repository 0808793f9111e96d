using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Core.Validation
{
	/// <summary>
	/// Provides access to the <see cref="ValidationRulesManager" /> 
	/// for a given object type.
	/// </summary>
	internal static class SharedValidationRules
	{
		#region Fields

		private static Dictionary<Type, ValidationRulesManager> _managers =
		new Dictionary<Type, ValidationRulesManager>();

		#endregion

    #region Retrieve manager for type

    /// <summary>
    /// Gets the <see cref="ValidationRulesManager" /> for a given object type.
    /// </summary>
    /// <param name="objectType">
    /// Type of object for which rules are being managed.
    /// </param>
    /// <param name="create">
    /// True to indicate that this manager should be created if it doesn't exist.
    /// </param>
	  internal static ValidationRulesManager GetManager(Type objectType, bool create)
	  {
	    ValidationRulesManager result = null;
	    // The lookup runs without the lock; the lock is taken only when the type is missing and
	    // create is true. Without create, a missing type gives null.
	    if (!_managers.TryGetValue(objectType, out result) && create)
	    {
	      lock (_managers)
	      {
	        // Another thread may have added this type between the first lookup and taking the
	        // lock, and a second Add of the same key would throw.
	        if (!_managers.TryGetValue(objectType, out result))
	        {
	          result = new ValidationRulesManager();
	          _managers.Add(objectType, result);
	        }
	      }
	    }
	    return result;
	  }

		#endregion

    #region Is manager for type?

    /// <summary>
    /// Checks whether a rules manager exists for a given object type.
    /// </summary>
    /// <param name="objectType">Type to check.</param>
		public static bool RulesExistFor(Type objectType)
		{
			// True once a manager exists for the type, even if it holds no rules.
			return _managers.ContainsKey(objectType);
		}

		#endregion
	}
} // namespace DortaRex.GalsaNex.Core.Validation
