using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls {
    /// <summary>
    /// This class is designed to hold two or more instances of a specific type (and use those instances in
    ///  rotation to avoid rending issues). It resets the first (when requested by caller).
    /// </summary>
    /// <typeparam name="T">Must be a Windows forms Control type, and must implement IControlCanBeReset</typeparam>
    class ControlCache<T> : IDisposable where T : System.Windows.Forms.Control, IControlCanBeReset, new() {
        int _currentIndex;

        // some versions of the telerik control can be instantiated but don't work properly on the first refresh (in some rare circumstances).
        //  Therefore, re-use two instances of ppr rotation, and call their "Reset" method before each refresh), so the latter costs less to use the second time.

        private readonly List<T> _controlList = new List<T>();

        public void MoveFirst() {
            _currentIndex = 0;
        }

        /// <summary>
        /// This overload never creates a control, so it returns null once the pool is used up.
        /// </summary>
        public T GetNext() => GetNext(false, true);

        public T GetNext(bool createNewIfMissing, bool resetFirst) {
            // RemoveAt shifts later items down, so the index stays put until a live control or the
            // end is reached.
            while ((_currentIndex < _controlList.Count) && _controlList[_currentIndex].IsDisposed) {
                _controlList.RemoveAt(_currentIndex);
            }
            T ret = null;
            if (_currentIndex < _controlList.Count) {
                ret = _controlList[_currentIndex];
                if (resetFirst) {
                    ret.Reset();
                }
            } else if (createNewIfMissing) {
                ret = new T();
                AppendNew(ret);
            }

            // The index advances even when null is returned, so later calls also get null until
            // MoveFirst is called.
            _currentIndex++;
            return ret;
        }

        public void AppendNew(T newControl) {
            _controlList.Add(newControl);
        }

        public void Dispose() {
            try {
                if (_controlList != null) {
                    foreach (T ob in _controlList) {
                        // Controls that have a parent are left for their form to dispose.
                        if (!ob.IsDisposed && (ob.Parent == null)) {
                            ob.Dispose();
                        }
                    }
                }
            }
            catch (Exception) {
                // ignore error on close
            }
        }
    }
}
