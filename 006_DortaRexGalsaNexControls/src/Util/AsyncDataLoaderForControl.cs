using System;
using System.Threading;
using DortaRex.GalsaNex.Objects;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Loads a control's data through a BaseListViewFilter, on a new background thread or inline
    /// when RunSynchronous is set. The control is disabled while loading, and results go back to
    /// the UI thread through BeginInvoke. OnBeforeDataLoaded fires on the calling thread;
    /// OnDataLoaded and then OnPostDataLoaded fire on the UI thread; OnErrorOccurred fires on the
    /// loading thread. _isExecuting works as a 0/1 flag, so only one load runs at a time and
    /// overlapping requests are dropped, not queued.
    /// </summary>
    internal class AsyncDataLoaderForControl<TControl> where TControl : Control
    {
        public delegate void BeforeDataLoaded();
        public delegate void DataLoaded(object data, Guid? selectedItemId);
        public delegate void ErrorOccurred(Exception exc, Thread thread);
        public delegate void PostDataLoaded(Guid? selectedItemId);
        public event BeforeDataLoaded OnBeforeDataLoaded;
        public event DataLoaded OnDataLoaded;
        public event ErrorOccurred OnErrorOccurred;
        public event PostDataLoaded OnPostDataLoaded;
        public bool RunSynchronous = false;
        private long _isExecuting;
        public bool IsLoading
        {
            get
            {
                return Interlocked.Read(ref _isExecuting) == 1;
            }
        }

        public void ReloadData(BaseListViewFilter<TControl> filter)
        {
            if (filter == null) throw new ArgumentNullException("filter");

            // BeginInvoke needs a window handle, so without one the load waits for HandleCreated.
            // That handler stays attached, so the load runs again whenever the handle is created
            // anew.
            if (filter.Control.IsHandleCreated)
            {
                LoadData(filter);
            }
            else
            {
                filter.Control.HandleCreated += (sender, e) =>
                {
                    LoadData(filter);
                };
            }
        }

        private void LoadData(BaseListViewFilter<TControl> filter)
        {
            // Sets the flag to 1 only if it was 0; a call made during a load returns without
            // raising any event.
            if (Interlocked.CompareExchange(ref _isExecuting, 1, 0) != 0)
                return;

            OnBeforeDataLoaded?.Invoke();

            // Re-enabled later by the success callback or by the error path in PrepareData.
            filter.Control.Enabled = false;
            if (RunSynchronous)
            {
                PrepareData(filter);
            }
            else
            {

                // The filter is passed through Thread.Start(object), which is why PrepareData
                // takes an object and casts it.
                new Thread(PrepareData)
                {
                    Name = "DataLoading"
                }.Start(filter);
            }
        }

        private void PrepareData(object filterObject)
        {
            try
            {
                var filter = (BaseListViewFilter<TControl>)filterObject;

                // Without a live handle nothing can be marshalled back, so loading is skipped and
                // no events are raised.
                if (filter == null || !filter.Control.IsHandleCreated || filter.Control.IsDisposed)
                    return; // No handle avaialble - close called? - So Don't be loading anything

                try
                {
                    var allItems = filter.LoadData();

                    // Even in synchronous mode this only queues the callback, so OnDataLoaded runs
                    // after ReloadData has returned.
                    filter.Control.BeginInvoke(new Action(() =>
                    {
                        OnDataLoaded?.Invoke(allItems, filter.SelectedItem);
                        filter.Control.Enabled = true;
                        OnPostDataLoaded?.Invoke(filter.SelectedItem);
                    }));


                }
                catch (Exception exc)
                {
                    // Raised on the loading thread, so handlers that touch controls must marshal
                    // to the UI thread themselves.
                    OnErrorOccurred?.Invoke(exc, Thread.CurrentThread);

                    if (filter != null && filter.Control != null && filter.Control.IsHandleCreated && !filter.Control.IsDisposed)
                    {
                        filter.Control.BeginInvoke(new Action(() =>
                        {
                            filter.Control.Enabled = true;
                        }));
                    }

                }
            }
            finally
            {
                // Cleared on every exit, including the early return, so the next ReloadData can
                // start a new load.
                _isExecuting = 0L;
            }
        }
    }
}
