/*
 * Records each Guid's parent and answers whether one Guid lies under another by walking the parent
 * links upward. The map is registered for serialization under "_parentXref".
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;

namespace DortaRex.GalsaNex.Objects.Utils
{
    [Serializable]
    public class GuidTree : MobileObject
    {
	    private MobileDictionary<Guid, Guid?> _parentXref = new MobileDictionary<Guid, Guid?>();

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_parentXref", ref _parentXref, getState);
        }

	    public void Add(Guid item, Guid? parent)
	    {
		    _parentXref.Add(item, parent);
	    }

	    /// <summary>
	    /// An item counts as contained by itself. With A under B under C, IsContainedBy(A, C) walks
	    /// B, then C, and returns true. A null parent matches any registered item whose walk
	    /// reaches null.
	    /// </summary>
	    public bool IsContainedBy(Guid item, Guid? parent)
	    {
            if (item == parent) // cheap trick
                return true;

		    if(_parentXref.ContainsKey(item))
		    {
			    Guid? curKey = this._parentXref[item];
			    while(curKey != parent && curKey != null)
			    {
				    curKey = curKey != null && this._parentXref.ContainsKey(curKey.Value) ? this._parentXref[curKey.Value] : null;
			    }
			    return parent == curKey;
		    }
		    return false;
	    }
    }
}
