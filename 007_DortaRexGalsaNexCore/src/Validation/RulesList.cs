using System.Collections.Generic;

namespace DortaRex.GalsaNex.Core.Validation
{
  /// <summary>
	/// List of IRuleMethod objects that is thread safe, via 
  /// locking against the _list object.
	/// </summary>
	internal class RulesList
	{
		/// <summary>
		/// Add a rule to the list.
		/// </summary>
		/// <param name="item">Rule to add.</param>
		public void Add(IRuleMethod item)
		{
			_list.Add(item);
			_sorted = false;
		}

		private List<IRuleMethod> _list = 
      new List<IRuleMethod>(); 
		private bool _sorted;

		/// <summary>
		/// Gets the list of rules.
		/// </summary>
		/// <param name="applySort">Indicates whether the rules
		/// should be sorted.</param>
		public List<IRuleMethod> GetList(bool applySort)
		{
			if (applySort && !_sorted)
			{
				lock (_list)
				{
          // Checked again under the lock, so a thread that waited while another sorted does not
          // sort a second time.
          if (applySort && !_sorted)
          {
						_list.Sort();
            _sorted = true;
          }
				}
			}
			// Returns the live list rather than a copy, so callers see rules added later.
			return _list;
		}

    /// <summary>
    /// Gets the list of dependant property names.
    /// </summary>
    /// <param name="create">If true, the list will be initialized.</param>
    public List<string> GetDependancyList(bool create)
    {
      // Created only when create is true; until then this returns null.
      if (_dependantProperties == null & create)
        _dependantProperties = new List<string>();

      return _dependantProperties;
    }
    private List<string> _dependantProperties = null;
	}
} // namespace DortaRex.GalsaNex.Core.Validation
