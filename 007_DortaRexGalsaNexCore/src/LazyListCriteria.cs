using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// List criteria that also say whether the fetched items load their children at once
    /// (LazyInit false) or on first use (LazyInit true); the list hands the flag to each item.
    /// </summary>
    [Serializable]
    public class LazyListCriteria : ListCriteria
    {
        private bool _lazyInit;

        protected LazyListCriteria() { }

        public LazyListCriteria(Type listType, bool lazyInit) : base(listType)
        {
            _lazyInit = lazyInit;
        }

        public bool LazyInit
        {
            get { return _lazyInit; }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_lazyInit", ref _lazyInit, getState);
        }
    }
}
