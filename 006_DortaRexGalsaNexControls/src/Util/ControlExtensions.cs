using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Extension helpers for WinForms controls. Long operations run with a wait cursor, either
    /// inline or on a task, and failures are shown through ExceptionDialog. Data bindings can be
    /// detached, or set to write empty text as null. HighlightForeColor makes a control's text
    /// blink between two colors. The highlight helpers share static state, a dictionary of
    /// highlighted controls and a started flag, so a single loop blinks every control added while
    /// it runs.
    /// </summary>
    public static class ControlExtensions
    {
        public static void ExecuteLongOperation(this ContainerControl @this, Action longOperation)
		{
			// Wraps the action as a function returning 0 so the generic overload handles the
			// cursor and errors; the 0 is discarded.
			ExecuteLongOperation<int>(@this, delegate
			{
				longOperation();
				return 0;
			});
		}

        public static void AsyncExecuteLongOperation(this ContainerControl @this, Action longOperation)
        {
            var watch = new Stopwatch();
            var mainTask = Task.Factory.StartNew(() =>
            {
                // The task runs off the UI thread, so the cursor is changed through Invoke; the
                // caller itself returns at once without waiting for the operation.
                @this.Invoke((Action)(() => { @this.Cursor = Cursors.WaitCursor; }));
                watch.Start();
                longOperation();
            });

            // NotOnFaulted also lets this run when the task is cancelled.
            mainTask.ContinueWith(Success =>
            {
                watch.Stop();
                Trace.WriteLine($"Long Operation successfully ending: {watch.ElapsedMilliseconds} milliseconds");
                @this.Invoke((Action)(() => { @this.Cursor = Cursors.Default; }));
            }, TaskContinuationOptions.NotOnFaulted);

            mainTask.ContinueWith(Fail =>
            {
                @this.Invoke((Action)(() =>
                {
                    watch.Stop();
                    Trace.WriteLine($"Long Operation failed: {watch.ElapsedMilliseconds} milliseconds");
                    @this.Cursor = Cursors.Default;
                    // A faulted task wraps the error in an AggregateException, so InnerException
                    // is the exception longOperation threw.
                    ExceptionDialog.DisplayException(Fail.Exception.InnerException, @this.ParentForm);
                }));
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        public static T ExecuteLongOperation<T>(this ContainerControl @this, Func<T> longOperation)
        {
            try
            {
                @this.Cursor = Cursors.WaitCursor;
                // On an exception the dialog is shown and default(T) is returned, such as null or
                // 0, which callers cannot tell apart from a real result; the cursor is reset
                // either way.
                return longOperation();
            }
            catch (Exception e)
            {
                ExceptionDialog.DisplayException(e, @this.ParentForm);
                return default(T);
            }
            finally
            {
                @this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Removes the bindings, as Clear does. Under Mono a removed binding stays hooked to its
        /// control and goes on writing the control's value into the object it was bound to, so
        /// each is first told to write nothing.
        /// </summary>
        public static void ClearBindings(this ControlBindingsCollection @this)
        {
            foreach (Binding binding in @this)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            @this.Clear();
        }

        /// <summary>
        /// Each box's Text binding writes an empty box as no value (null). Mono's binding writes each
        /// box back as it shows the object (.NET's writes only a box edited), a null shown as "".
        /// </summary>
        public static void TakeEmptyAsNoValue(params Control[] boxes)
        {
            foreach (var box in boxes)
            {
                // Looked up by property name, so each box must already have a Text binding.
                Binding binding = box.DataBindings["Text"];
                binding.FormattingEnabled = true;
                // Only exactly "" becomes null; whitespace-only text is passed through unchanged.
                binding.Parse += (sender, e) => { if ("".Equals(e.Value)) e.Value = null; };
            }
        }

        // async extension to temporarily change the fore color of a control
        public static TimeSpan HighlightTimeout { get; set; } = TimeSpan.FromMilliseconds(500);
        /// <summary>
        /// With the defaults the loop runs 10 s / 0.5 s = 20 ticks.
        /// </summary>
        public static TimeSpan HighlightDuration { get; set; } = TimeSpan.FromSeconds(10);

        private static readonly ConcurrentDictionary<Control, HighlightInfo> _highlightedControls = new ConcurrentDictionary<Control, HighlightInfo>();
        private static bool _highlighterStarted;
        public static async void HighlightForeColor(this Control @this, Color? customColor = null)
        {
            // A control that is already blinking is ignored, even if a different color is asked
            // for.
            if (_highlightedControls.ContainsKey(@this))
                return;

            var highlightColor = customColor ?? Color.Red;
            _highlightedControls.TryAdd(@this, new HighlightInfo() {OriginalColor = @this.ForeColor, HighlightColor = highlightColor});

            // another call to highlight started an existing highlighter
            if (_highlighterStarted)
                return;

            try
            {
                var remaining = HighlightDuration;
                _highlighterStarted = true;
                while (true)
                {
                    // When called on the UI thread, the await resumes there, so the color changes
                    // below happen on the UI thread.
                    await Task.Delay(HighlightTimeout);
                    // Controls added while the loop runs join it and blink only for the time left;
                    // a control added with 2 s left blinks for about 2 s.
                    foreach (var pair in _highlightedControls)
                    {
                        // Flips each control between its two colors on every tick.
                        pair.Key.ForeColor = pair.Key.ForeColor == pair.Value.HighlightColor
                            ? pair.Value.OriginalColor
                            : pair.Value.HighlightColor;
                    }
                    remaining = remaining.Subtract(HighlightTimeout);
                    if (remaining.TotalMilliseconds <= 0)
                        break;
                }
            }
            finally
            {
                // Restores every original color and empties the shared state, so the next call
                // starts a fresh loop.
                foreach (var pair in _highlightedControls)
                {
                    pair.Key.ForeColor = pair.Value.OriginalColor;
                }
                _highlightedControls.Clear();
                _highlighterStarted = false;
            }
        }

        /// <summary>
        /// Stores, per control, the color to restore and the color to blink with.
        /// </summary>
        private class HighlightInfo
        {
            public Color OriginalColor { get; set; }
            public Color HighlightColor { get; set; }
        }
    }
}
