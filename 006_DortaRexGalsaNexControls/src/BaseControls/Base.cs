/*
 * Shared base for the application's user controls. At run-time load it applies the current offline
 * state, subscribes to connection changes and runs every control's text through the glossary. It
 * also supplies static helpers for permission checks, localizing forms and Telerik items, clearing
 * and disposing children, measuring text and shrinking fonts. Connection events are marshalled
 * onto the UI thread before SetOfflineState runs, and subclasses override that method to react.
 * Change tracking is opt-in: once RaiseDataChangedEvents becomes true, editable children are wired
 * to one handler that raises DataChanged while the flag stays true, and Dispose removes the static
 * monitor subscription.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalsaNex.Security;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using System.Diagnostics;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    public class Base : UserControl
    {
        /// <summary>
        /// Gate checked by ctl_DataChanged; child handlers stay attached after the first setup, so
        /// turning this off only silences DataChanged.
        /// </summary>
        private bool _raiseDataChangedEvents;
        /// <summary>
        /// Last known offline state, written by SetOfflineState and the connection handler;
        /// subclasses read it when deciding button states.
        /// </summary>
        protected bool _offline;
        /// <summary>
        /// Set once SetupEventHandlers has run, so child controls are never subscribed twice.
        /// </summary>
        private bool _eventsInitialized;
        /// <summary>
        /// Process-wide cache for InDesignMode; null until the first check that completes without
        /// an exception.
        /// </summary>
        private static bool? _inDesignMode;

        public Base()
        {
            InitializeComponent();
            DoubleBuffered = true;
            // Run-time setup waits for Load, because DesignMode is still false during
            // construction.
            this.Load += Base_Load;
        }

        ~Base()
        {
        }

        private void Base_Load(object sender, EventArgs e)
        {
            // Designer-hosted instances skip both the monitor subscription and glossary
            // substitution, so designer text stays untouched.
            if (!IsDesignMode)
            {
                // Subscription happens only if offline support is enabled at load time; the
                // current state is applied first, so the control starts correct before any change
                // event arrives.
                if (Objects.Offline.OfflineMonitor.OfflineEnabled)
                {
                    SetOfflineState(Objects.Offline.OfflineMonitor.CurrentlyOffline);
                    Objects.Offline.OfflineMonitor.ConnectionStateChanged += OfflineMonitor_ConnectionStateChanged;
                }

                Localize();
            }
        }

        protected virtual bool IsDesignMode
        {
            get { return base.DesignMode; }
        }

        internal static bool IsAllowedAny(SecurityGroup group)
        {
            return UserIdentity.LoggedInUser.IsAllowedAny(group);
        }

        internal static bool IsAllowed(SecurityRight right)
        {
            return UserIdentity.LoggedInUser.IsAllowed(right);
        }

        internal static bool IsAllowed(SecurityRight right, Objects.Business.Patient patient)
        {
            if (patient == null) throw new ArgumentNullException("patient");

            return UserIdentity.LoggedInUser.IsAllowed(right, patient);
        }

        internal static bool IsAllowed(SecurityRight right, Objects.ReadOnly.PatientInfo patient)
        {
            if (patient == null) throw new ArgumentNullException("patient");

            return UserIdentity.LoggedInUser.IsAllowed(right, patient);
        }

        private void OfflineMonitor_ConnectionStateChanged(Objects.Offline.OfflineMonitor sender, bool connected)
        {
            // The monitor may raise this event off the UI thread; BeginInvoke queues the same
            // handler on the UI thread without blocking the caller, and the return ends the
            // off-thread pass.
            if (InvokeRequired)
            {
                BeginInvoke(new Objects.Offline.OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitor_ConnectionStateChanged), sender, connected);
                return;
            }

            // Rechecked on every event, so a notification is ignored if offline support has been
            // switched off since the subscription.
            if (Objects.Offline.OfflineMonitor.OfflineEnabled)
            {
                _offline = !connected;
                SetOfflineState(!connected);
            }
        }

        /// <summary>
        /// The base version only records the flag; overrides should call it so that _offline stays
        /// in step.
        /// </summary>
        public virtual void SetOfflineState(bool offline)
        {
            _offline = offline;
        }

        public virtual void Localize()
        {
            LocalizeControl(this);
        }

        /// <summary>
        /// The title bar is optional; a null one is skipped and the form's own control tree is
        /// still localized.
        /// </summary>
        public static void LocalizeForm(Form frm, RadTitleBar titleBar)
        {
            if (titleBar != null && Localization.Glossary.ContainsGlossaryItems(titleBar.Text))
            {
                titleBar.Text = Localization.Glossary.ApplyGlossary(titleBar.Text);
            }

            LocalizeControl((Control)frm);
        }

        /// <summary>
        /// Depth-first: this control's text, then every child control, then Telerik items,
        /// drop-down items or ListView column headers. Text is reassigned only when the glossary
        /// finds an item in it.
        /// </summary>
        public static void LocalizeControl(Control ctl)
        {
            if (Localization.Glossary.ContainsGlossaryItems(ctl.Text))
            {
                ctl.Text = Localization.Glossary.ApplyGlossary(ctl.Text);
            }

            foreach (Control ctlItem in ctl.Controls)
            {
                LocalizeControl(ctlItem);
            }

            // Telerik items live outside the Controls collection, so they are walked separately
            // through the RadItem overload.
            if (ctl is RadItemsControl)
            {
                foreach (RadItem ctlItem in ((RadItemsControl)ctl).Items)
                {
                    LocalizeControl(ctlItem);
                }
            }
            else if (ctl is RadDropDownButton)
            {
                foreach (RadItem ctlItem in ((RadDropDownButton)ctl).Items)
                {
                    LocalizeControl(ctlItem);
                }
            }
            else if (ctl is ListView)
            {
                foreach (ColumnHeader col in ((ListView)ctl).Columns)
                {
                    if (Localization.Glossary.ContainsGlossaryItems(col.Text))
                    {
                        col.Text = Localization.Glossary.ApplyGlossary(col.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Menu items recurse into their sub-items, so nested menus of any depth are covered.
        /// </summary>
        public static void LocalizeControl(RadItem ctl)
        {
            if (Localization.Glossary.ContainsGlossaryItems(ctl.Text))
            {
                ctl.Text = Localization.Glossary.ApplyGlossary(ctl.Text);
            }

            if (ctl is RadMenuItemBase)
            {
                foreach (RadItem ctlItem in ((RadMenuItemBase)ctl).Items)
                {
                    LocalizeControl(ctlItem);
                }
            }
        }

        public static bool InDesignMode(System.ComponentModel.Component ctl)
        {
            try
            {
                // The argument is not consulted: the process name is compared with "devenv" and
                // the result is cached. If an exception is thrown, false is returned without
                // caching, so the next call tries again.
                return _inDesignMode ?? (_inDesignMode = (Process.GetCurrentProcess().ProcessName == "devenv")).Value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Children are copied out first because Clear empties the collection; each copied control
        /// is then disposed. An empty parent does nothing.
        /// </summary>
        public static void ClearChildControls(Control parentControl)
        {
            Control[] childControls = new Control[parentControl.Controls.Count];
            parentControl.Controls.CopyTo(childControls, 0);
            parentControl.Controls.Clear();
            foreach (Control ctl in childControls)
            {
                ctl.Dispose();
            }
        }

        /// <summary>
        /// Clears the children of each value control; the value controls themselves stay in the
        /// dictionary and are not disposed.
        /// </summary>
        public static void ClearChildControls(Dictionary<Objects.Business.AdminResults.BaseAdminResult, MedPass.Results.MedPassResultControl> controls)
        {
            foreach (KeyValuePair<DortaRex.GalsaNex.Objects.Business.AdminResults.BaseAdminResult, DortaRex.GalsaNex.Controls.MedPass.Results.MedPassResultControl> kvp in controls)
            {
                ClearChildControls(kvp.Value);
            }
        }

        /// <summary>
        /// Clears grandchildren: each control in the collection keeps its place but removes and
        /// disposes its own children.
        /// </summary>
        public static void ClearChildControls(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                ClearChildControls(ctl);
            }
        }

        /// <summary>
        /// Parent must be non-null; the control is detached before it is disposed.
        /// </summary>
        public static void RemoveControl(Control ctl)
        {
            ctl.Parent.Controls.Remove(ctl);
            ctl.Dispose();
        }

        /// <summary>
        /// Deactivating and then reactivating the tooltip resets it; any exception from either
        /// assignment is swallowed.
        /// </summary>
        public static void FixToolTip(ToolTip toolTipCtl)
        {
            try
            {
                toolTipCtl.Active = false;
                toolTipCtl.Active = true;
            }
            catch { }
        }

        /// <summary>
        /// Text is word-wrapped within the ClientSize width, so the height grows with the line
        /// count. The Graphics is disposed in finally even if measuring throws.
        /// </summary>
        public static Size MeasureTextRenderSize(Control ctl)
        {
            var ctlGraphics = ctl.CreateGraphics();
            try
            {
                return TextRenderer.MeasureText(ctlGraphics, ctl.Text, ctl.Font, ctl.ClientSize, TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);
            }
            finally
            {
                ctlGraphics.Dispose();
            }
        }


        /// <summary>
        /// The default is false, so the first real change is always to true and wires the handlers
        /// once; later sets in either direction only update the flag.
        /// </summary>
        public bool RaiseDataChangedEvents
        {
            get { return _raiseDataChangedEvents; }
            set
            {
                if (value != _raiseDataChangedEvents)
                {
                    if (!_eventsInitialized)
                    {
                        SetupEventHandlers(value);
                        _eventsInitialized = true;
                    }
                }
                _raiseDataChangedEvents = value;
            }
        }

        protected void SetupTextBoxScrollBar(TextBox ctl)
        {
            // The Graphics is created through a callback, so empty text never creates one.
            bool showScrollBar = NeedShowScrollBar(ctl.Text, () => ctl.CreateGraphics(), ctl.Font, ctl.Width, ctl.Height);
            ctl.ScrollBars = showScrollBar ? ScrollBars.Vertical : ScrollBars.None;
        }

        protected void SetupTextBoxScrollBar(RadTextBox ctl)
        {
            bool showScrollBar = NeedShowScrollBar(ctl.Text, () => ctl.CreateGraphics(), ctl.Font, ctl.Width, ctl.Height);
            ctl.ScrollBars = showScrollBar ? ScrollBars.Vertical : ScrollBars.None;
        }

        /// <summary>
        /// True when the wrapped text is taller than the box. At width 200, text measuring 48
        /// pixels high gets a vertical bar in a 40-pixel box and none in a 60-pixel box. Null or
        /// empty text returns false.
        /// </summary>
        private static bool NeedShowScrollBar(string text, Func<Graphics> createGraphicsCallback, Font font, int width, int height)
        {
            bool showScrollBar = false;
            if (!string.IsNullOrEmpty(text))
            {
                using (Graphics g = createGraphicsCallback())
                {
                    showScrollBar = g.MeasureString(text, font, width).Height > height;
                }
            }
            return showScrollBar;
        }

        /// <summary>
        /// Collects direct children plus three further nesting levels; deeper controls are not
        /// wired. Each control matches only the first type test it passes, and enable chooses
        /// between subscribing and unsubscribing.
        /// </summary>
        private void SetupEventHandlers(bool enable)
        {
            List<Control> ctls = new List<Control>();
            foreach (Control ctl in this.Controls)
            {
                ctls.Add(ctl);
                foreach (Control ctl2 in ctl.Controls)
                {
                    ctls.Add(ctl2);

                    foreach (Control ctl3 in ctl2.Controls)
                    {
                        ctls.Add(ctl3);

                        foreach (Control ctl4 in ctl3.Controls)
                        {
                            ctls.Add(ctl4);
                        }
                    }
                }
            }

            foreach (Control ctl in ctls)
            {
                if (ctl is TextBox)
                {
                    if (enable)
                    {
                        ((TextBox)ctl).TextChanged += ctl_DataChanged;
                    }
                    else
                    {
                        ((TextBox)ctl).TextChanged -= ctl_DataChanged;
                    }
                }
                else if (ctl is ComboBox)
                {
                    if (enable)
                    {
                        ((ComboBox)ctl).SelectedIndexChanged += ctl_DataChanged;
                    }
                    else
                    {
                        ((ComboBox)ctl).SelectedIndexChanged -= ctl_DataChanged;
                    }
                }
                else if (ctl is DortaRex.GalsaNex.Controls.Simple.DateTimePicker)
                {
                    if (enable)
                    {
                        ((DortaRex.GalsaNex.Controls.Simple.DateTimePicker)ctl).TextChanged += ctl_DataChanged;
                    }
                    else
                    {
                        ((DortaRex.GalsaNex.Controls.Simple.DateTimePicker)ctl).TextChanged -= ctl_DataChanged;
                    }
                }
                else if (ctl is CheckBox)
                {
                    if (enable)
                    {
                        ((CheckBox)ctl).CheckedChanged += ctl_DataChanged;
                    }
                    else
                    {
                        ((CheckBox)ctl).CheckedChanged -= ctl_DataChanged;
                    }
                }
            }
        }

        public event EventHandler DataChanged;
        /// <summary>
        /// Every wired child raises DataChanged with this control as sender, not the edited child,
        /// and only while RaiseDataChangedEvents is true.
        /// </summary>
        private void ctl_DataChanged(object sender, EventArgs e)
        {
            if (_raiseDataChangedEvents && DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Each control's font starts at defaultFont and shrinks by stepSize until the text fits
        /// the control width less 30 pixels, or the size is no longer above minFontSize. Example: a
        /// width of 140 gives a 110 limit; a 10pt text measuring 150 wide, with step 1 and minimum
        /// 7, tries 9, 8 and 7, then stops even if still too wide. With step 2 the sizes go 8 then
        /// 6, ending below the minimum. The return holds each final measured width in input order.
        /// </summary>
        protected int[] AutosizeFontsForControls(Control[] ctls, Font defaultFont, float minFontSize, float stepSize)
        {
            try
            {
                Graphics g = this.CreateGraphics();
                List<int> widths = new List<int>();
                int padding = 30;
                try
                {
                    foreach (Control ctl in ctls)
                    {
                        Font font = defaultFont;
                        while (g.MeasureString(ctl.Text, font).Width > ctl.Width - padding && font.Size > minFontSize)
                        {
                            Font smaller = new Font(font.FontFamily, font.Size - stepSize, font.Style);
                            // Intermediate fonts are disposed, but the caller's defaultFont is
                            // kept because later controls start from it again.
                            if (font != defaultFont) font.Dispose();
                            font = smaller;
                        }
                        widths.Add((int)g.MeasureString(ctl.Text, font).Width);
                        ctl.Font = font;
                    }
                }
                finally
                {
                    g.Dispose();
                    g = null;
                }
                return widths.ToArray();
            }
            catch (Exception)
            {
                // a catch all just in case
            }
            // Reached only after an exception: every entry is zero, and fonts already assigned to
            // earlier controls remain.
            return new int[ctls.Length];
        }

        protected bool IsUserAllowed(SecurityRight right)
        {
            return UserIdentity.LoggedInUser.IsAllowed(right);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The monitor's event is static, so without this removal the monitor would keep a
                // reference to this control after disposal. Failures here are ignored so that
                // disposal still completes.
                Objects.Offline.OfflineMonitor.ConnectionStateChanged -= OfflineMonitor_ConnectionStateChanged;
                this.Load -= Base_Load;
            }
            catch { }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "Base";
            this.Size = new System.Drawing.Size(224, 134);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
