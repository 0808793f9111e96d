/*
 * Extends a Telerik text box with a search/clear button docked to the right of the text, and
 * debounces TextChanged. Each non-blank edit restarts a 500 ms timer. The event fires only when
 * the timer elapses and the trimmed text differs, ignoring case, from the last reported string.
 * Blank text is reported at once and resets that string. The button swaps between search and clear
 * icons, and clicking it or pressing Escape clears the text.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using Orientation = System.Windows.Forms.Orientation;
using Timer = System.Timers.Timer;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class SearchTextBox : RadTextBox {
        /// <summary>
        /// Reuses RadTextBox's theme styling for this subclass.
        /// </summary>
        public override string ThemeClassName => typeof(RadTextBox).FullName;

        private readonly RadButtonElement btnSearch = new RadButtonElement();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
        /// uses BeginInvoke.
        /// </summary>
        private readonly Timer _timer = new Timer(500);

        private string _currSearchString = string.Empty;

        protected override void OnLoad(System.Drawing.Size desiredSize) {
            base.OnLoad(desiredSize);
            // Hiding the fill and the border leaves only the icon visible.
            btnSearch.ButtonFillElement.Visibility = ElementVisibility.Collapsed;
            btnSearch.ShowBorder = false;
        }

        protected override void InitializeTextElement() {
            base.InitializeTextElement();
            _timer.Elapsed += timer_Elapsed;
            btnSearch.Click += button_Click;
            btnSearch.Margin = new Padding(0,0,0,0);
            btnSearch.Text = string.Empty;

            btnSearch.Image = Resources.search;

            var btnElementStack = new StackLayoutElement {
                Orientation = Orientation.Horizontal,
                Margin = new Padding(1, 0, 1, 0)
            };
            btnElementStack.Children.Add(btnSearch);

            RadTextBoxItem tbx = TextBoxElement.TextBoxItem;
            // The inner text item is moved into a dock panel so the button can sit to its right.
            TextBoxElement.Children.Remove(tbx);

            var dockPanel = new DockLayoutPanel();
            dockPanel.Children.Add(btnElementStack);
            dockPanel.Children.Add(tbx);
            DockLayoutPanel.SetDock(tbx, Telerik.WinControls.Layouts.Dock.Left);
            DockLayoutPanel.SetDock(btnElementStack, Telerik.WinControls.Layouts.Dock.Right);

            TextBoxElement.Children.Add(dockPanel);
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs args) {
            _timer.Stop();
            // Runs on the UI thread. Example: after "abc" has been reported, typing "ABC" raises
            // nothing, while "abcd" raises once, 500 ms after the last keystroke.
            BeginInvoke(new MethodInvoker(() => {
                if (!_currSearchString?.Equals(Text,StringComparison.InvariantCultureIgnoreCase)??true) {
                    _currSearchString = Text;
                    RaiseTextChangedEvent();
                }
            }));
        }

        public void RaiseTextChangedEvent() {
            // Calls base directly, skipping the debounce in the override.
            base.OnTextChanged(new EventArgs());
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            if(e.KeyCode == Keys.Escape) {
                // Escape on empty text moves focus to the parent; otherwise it clears the text
                // first.
                if(string.IsNullOrEmpty(Text))
                    Parent.Focus();
				else
	                ClearText();
            }
        }

        protected void ClearText() {
            Text = string.Empty;
			// Raised with null arguments so the OnTextChanging override resets the button icon.
			base.OnTextChanging(new Telerik.WinControls.TextChangingEventArgs( null, null ));
		}

		protected override void OnTextChanged(EventArgs e) {
            // Stopping and then starting restarts the full 500 ms wait on every keystroke.
            if (_timer.Enabled) _timer.Stop();
            if (!string.IsNullOrWhiteSpace(Text)) {
                _timer.Start();
                return;
            }
            _currSearchString = string.Empty;
            base.OnTextChanged(e);
        }

        public override string Text {
            // Trimmed, so "  abc " reads as "abc" and whitespace-only text reads as empty.
            get => base.Text?.Trim();
            set {
                base.Text = value;
                // Recording the value set in code keeps the timer from reporting it again as a new
                // search.
                _currSearchString = Text;
            }
        }

		protected override void OnTextChanging( Telerik.WinControls.TextChangingEventArgs e ) {
			base.OnTextChanging( e );
			this.btnSearch.Image = string.IsNullOrWhiteSpace( Text ) ? Resources.search : Resources.clean;
		}

		private void button_Click(object sender, EventArgs e) {
            // Empty text goes through OnTextChanged, which reports it at once.
            Text = string.Empty;
            btnSearch.Image = Resources.search;
        }
    }
}
