// Stands in for Telerik's WinForms controls (Telerik.WinControls): RadControl, the bridge that
// shows element changes on the WinForms control, and the theme service (themes are accepted by
// name; no theme files are read).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    /// <summary>
    /// Base of the controls that have no WinForms counterpart to derive from. The others derive
    /// from their WinForms control and carry the same few members (RootElement, ThemeName, ...).
    /// </summary>
    public class RadControl : ScrollableControl, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;

        public RadControl()
        {
            tree = ElementBridge.CreateTree(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        /// <summary>
        /// Setting ThemeName only stores the name here and changes nothing on screen, whereas
        /// Telerik's control restyles itself with the named theme.
        /// </summary>
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        public bool EnableAnalytics { get; set; }
        /// <summary>
        /// These flags are only stored and nothing here reads them, whereas Telerik's control acts
        /// on them: it shows focus cues, handles gestures and switches how it renders text.
        /// </summary>
        public bool AllowShowFocusCues { get; set; }
        public bool EnableGestures { get; set; }
        public bool UseCompatibleTextRendering { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public void SuspendUpdate() => SuspendLayout();
        public void ResumeUpdate() => ResumeLayout();
        public void ResumeUpdate(bool performLayout) => ResumeLayout(performLayout);
    }

    /// <summary>
    /// Shows on the WinForms control what is set on its elements: the root, the control's main
    /// element (the root's first child) and that element's fill, border and text primitives.
    /// </summary>
    internal static class ElementBridge
    {
        static readonly System.Reflection.MethodInfo setStyle = typeof(Control).GetMethod("SetStyle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        /// <summary>Makes the control's tree; every Rad control takes a transparent back colour, as the designers set.</summary>
        internal static ComponentThemableElementTree CreateTree(Control control, params RadElement[] mainElements)
        {
            setStyle.Invoke(control, new object[] { ControlStyles.SupportsTransparentBackColor, true });
            var tree = new ComponentThemableElementTree(control, (e, p) => Apply(control, e, p));
            foreach (var element in mainElements) tree.RootElement.Children.Add(element);
            tree.Active = true;
            return tree;
        }

        static void Apply(Control control, RadElement element, string property)
        {
            if (control is IElementChangeSink sink && sink.OnElementChanged(element, property)) return;
            bool root = element is RootRadElement;
            bool main = element.Parent is RootRadElement;
            bool primitive = element is BasePrimitive && (element.Parent?.Parent is RootRadElement || element.Parent is UI.ActionButtonElement);
            if (!root && !main && !primitive) return;
            try
            {
                switch (property)
                {
                    case "BackColor":
                        if (root || main || element is FillPrimitive) control.BackColor = ((VisualElement)element).BackColor;
                        break;
                    case "ForeColor":
                        if (root || main || element is TextPrimitive) control.ForeColor = ((VisualElement)element).ForeColor;
                        else control.Invalidate();
                        break;
                    case "Font":
                        if (((VisualElement)element).Font != null) control.Font = ((VisualElement)element).Font;
                        break;
                    case "Text":
                        if (main && element is RadItem item) control.Text = item.Text;
                        else if (element is TextPrimitive text) control.Text = text.Text;
                        break;
                    case "Enabled":
                        if (root || main) control.Enabled = element.Enabled;
                        break;
                    case "Image":
                        if (main && element is RadItem imageItem)
                        {
                            if (control is ButtonBase button) button.Image = imageItem.Image;
                            else if (control is Label label) label.Image = imageItem.Image;
                        }
                        break;
                    default:
                        control.Invalidate();
                        break;
                }
            }
            catch (ArgumentException)
            {
                // A colour the WinForms control cannot show (transparent on a text box) is kept
                // on the element only.
            }
        }

        /// <summary>Draws a border from a BorderPrimitive, for the panels that show one.</summary>
        internal static void PaintBorder(Graphics g, Rectangle bounds, BorderPrimitive border, Color defaultColor)
        {
            if (border == null || !border.IsVisible) return;
            var color = border.ForeColor.IsEmpty ? defaultColor : border.ForeColor;
            if (color.IsEmpty) return;
            using (var pen = new Pen(color))
            {
                var r = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                bool four = border.BoxStyle == BorderBoxStyle.FourBorders;
                float w = border.Width;
                if ((four ? border.TopWidth : w) > 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                if ((four ? border.BottomWidth : w) > 0) g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                if ((four ? border.LeftWidth : w) > 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                if ((four ? border.RightWidth : w) > 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
            }
        }

        internal static TextFormatFlags Flags(ContentAlignment alignment, bool wrap)
        {
            var flags = wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            string a = alignment.ToString();
            if (a.StartsWith("Top")) flags |= TextFormatFlags.Top;
            else if (a.StartsWith("Bottom")) flags |= TextFormatFlags.Bottom;
            else flags |= TextFormatFlags.VerticalCenter;
            if (a.EndsWith("Center")) flags |= TextFormatFlags.HorizontalCenter;
            else if (a.EndsWith("Right")) flags |= TextFormatFlags.Right;
            return flags;
        }
    }

    /// <summary>A control that shows some element changes its own way; true when handled.</summary>
    internal interface IElementChangeSink
    {
        bool OnElementChanged(RadElement element, string property);
    }

    /// <summary>Themes are known by name only; no theme file is read.</summary>
    public static class ThemeResolutionService
    {
        static readonly Dictionary<string, Theme> themes = new Dictionary<string, Theme>();

        public static string ApplicationThemeName { get; set; }

        /// <summary>
        /// A theme registered here has no style groups, so FindStyleGroup on it gives null for any
        /// control type, whereas a theme loaded in Telerik carries the style groups read from its
        /// package.
        /// </summary>
        public static Theme GetTheme(string themeName)
            => themeName != null && themes.TryGetValue(themeName, out var theme) ? theme : null;

        public static bool LoadPackageResource(string resourcePath) => Register(ThemeNameOf(resourcePath));
        public static bool LoadPackageFile(string filePath) => Register(ThemeNameOf(System.IO.Path.GetFileName(filePath)));
        public static void ClearTheme(string themeName) => themes.Remove(themeName);
        public static bool RegisterTheme(Theme theme) { themes[theme.Name] = theme; return true; }

        /// <summary>"A.B.TeltaLor_Theme.tssp" names the theme "TeltaLor_Theme".</summary>
        static string ThemeNameOf(string path)
        {
            var parts = path.Split('.');
            return parts.Length > 1 ? parts[parts.Length - 2] : path;
        }

        static bool Register(string name)
        {
            if (!themes.ContainsKey(name)) themes[name] = new Theme(name);
            return true;
        }
    }

    public class Theme
    {
        public Theme(string name) { Name = name; }
        public string Name { get; }
        public List<StyleGroup> StyleGroups { get; } = new List<StyleGroup>();
        public StyleGroup FindStyleGroup(string controlType)
            => StyleGroups.FirstOrDefault(g => g.Registrations.Contains(controlType));
    }

    public class StyleGroup
    {
        public List<string> Registrations { get; } = new List<string>();
        public List<PropertySettingGroup> PropertySettingGroups { get; } = new List<PropertySettingGroup>();
    }

    public class PropertySettingGroup
    {
        public string BasedOn { get; set; }
        public List<PropertySetting> PropertySettings { get; } = new List<PropertySetting>();
        public PropertySetting FindSetting(string propertyName) => PropertySettings.FirstOrDefault(s => s.Name == propertyName);
    }

    public class PropertySetting
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ThemeSource
    {
        public string StorageType { get; set; }
        public string ThemeLocation { get; set; }
    }

    /// <summary>Keeps the theme sources a form names; each registers its theme by name.</summary>
    public class RadThemeManager : Component
    {
        public ThemeSourceCollection LoadedThemes { get; } = new ThemeSourceCollection();
    }

    public class ThemeSourceCollection : System.Collections.ObjectModel.Collection<ThemeSource>
    {
        public void AddRange(ThemeSource[] sources)
        {
            foreach (var source in sources)
            {
                Add(source);
                if (!string.IsNullOrEmpty(source.ThemeLocation)) ThemeResolutionService.LoadPackageFile(source.ThemeLocation);
            }
        }
    }

    public class RadThemeComponentBase : Component
    {
        public virtual string ThemeName => GetType().Name.Replace("Theme", "");
        public virtual void Load() => ThemeResolutionService.RegisterTheme(new Theme(ThemeName));
    }
}
