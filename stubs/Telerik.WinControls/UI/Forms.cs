// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): the shaped form, the
// popup editor with its popup container, and the PDF viewer (a plain stand-in: it shows the
// document's name and page count and prints a page that names it; it renders no PDF).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A borderless form that draws its own border; with AllowResize its edges can be dragged.</summary>
    public class ShapedForm : Form
    {
        Color borderColor = Color.Gray;
        int borderWidth = 1;
        const int Grip = 5;
        Point dragStart;
        Size startSize;
        AnchorStyles dragging;

        public ShapedForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }
        public int BorderWidth { get => borderWidth; set { borderWidth = value; Invalidate(); } }
        /// <summary>
        /// Shape is only stored here, and the form stays a plain rectangle, unlike Telerik's
        /// ShapedForm, which gives the form the outline of its Shape.
        /// </summary>
        public ElementShape Shape { get; set; }
        public bool AllowResize { get; set; } = true;
        /// <summary>
        /// ThemeName is only stored and applies no theme in this stub, unlike Telerik's controls,
        /// which restyle themselves by theme name.
        /// </summary>
        public string ThemeName { get; set; }

        /// <summary>Enter presses the AcceptButton and leaves the focus where it stood, as .NET's Form does: Mono's moves the focus to the button
        /// to validate the box left, and it stays there unless the click moves it.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            var before = keyData == Keys.Enter && AcceptButton is Control && !(ActiveControl is Button) ? ActiveControl : null;
            bool done = base.ProcessDialogKey(keyData);
            if (before != null && !IsDisposed && Visible && ActiveControl == AcceptButton && before.CanFocus) before.Focus();
            return done;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderWidth <= 0) return;
            using (var pen = new Pen(borderColor, borderWidth) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset })
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        AnchorStyles EdgeAt(Point p)
        {
            if (!AllowResize || WindowState != FormWindowState.Normal) return AnchorStyles.None;
            var edge = AnchorStyles.None;
            if (p.X >= Width - Grip) edge |= AnchorStyles.Right;
            if (p.Y >= Height - Grip) edge |= AnchorStyles.Bottom;
            return edge;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragging = e.Button == MouseButtons.Left ? EdgeAt(e.Location) : AnchorStyles.None;
            dragStart = Cursor.Position;
            startSize = Size;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging != AnchorStyles.None)
            {
                var now = Cursor.Position;
                Size = new Size((dragging & AnchorStyles.Right) != 0 ? Math.Max(MinimumSize.Width, startSize.Width + now.X - dragStart.X) : Width,
                    (dragging & AnchorStyles.Bottom) != 0 ? Math.Max(MinimumSize.Height, startSize.Height + now.Y - dragStart.Y) : Height);
                return;
            }
            var edge = EdgeAt(e.Location);
            Cursor = edge == (AnchorStyles.Right | AnchorStyles.Bottom) ? Cursors.SizeNWSE : edge == AnchorStyles.Right ? Cursors.SizeWE
                : edge == AnchorStyles.Bottom ? Cursors.SizeNS : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = AnchorStyles.None;
        }
    }

    public class RadPopupContainer : Panel, ISupportInitialize
    {
        public RadPopupContainer() { BorderStyle = BorderStyle.FixedSingle; }
        /// <summary>
        /// As on ShapedForm, ThemeName is only stored here and changes nothing about how the
        /// container looks.
        /// </summary>
        public string ThemeName { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadPopupEditorElement : RadItem
    {
        readonly RadPopupEditor owner;
        internal RadPopupEditorElement(RadPopupEditor owner, TextBox textBox)
        {
            this.owner = owner;
            TextBoxElement = new RadTextBoxElement(textBox);
            Children.Add(TextBoxElement);
        }

        public RadTextBoxElement TextBoxElement { get; }
        public void ShowPopup() => owner.ShowPopup();
        public void ClosePopup() => owner.ClosePopup();
        /// <summary>
        /// The reason is ignored in this stub, so PopupClosed always reports CloseCalled, while
        /// Telerik's popup editor reports the reason the popup actually closed.
        /// </summary>
        public void ClosePopup(RadPopupCloseReason reason) => owner.ClosePopup();
        public bool IsPopupOpen => owner.IsPopupOpen;
    }

    /// <summary>A text box with a drop-down button that shows the associated control in a popup below it.</summary>
    public class RadPopupEditor : RadControl
    {
        readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        readonly Button arrow = new Button { Dock = DockStyle.Right, Width = 18, FlatStyle = FlatStyle.Flat, TabStop = false };
        readonly ToolStripDropDown popup = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty };
        Control associated;

        public RadPopupEditor()
        {
            PopupEditorElement = new RadPopupEditorElement(this, textBox);
            RootElement.Children.Add(PopupEditorElement);
            arrow.FlatAppearance.BorderSize = 0;
            arrow.Paint += (s, e) => ControlPaint.DrawComboButton(e.Graphics, arrow.ClientRectangle, ButtonState.Flat);
            arrow.Click += (s, e) => { if (IsPopupOpen) ClosePopup(); else ShowPopup(); };
            Controls.Add(textBox);
            Controls.Add(arrow);
            textBox.TextChanged += (s, e) => OnTextChanged(e);
            popup.Opened += (s, e) => PopupOpened?.Invoke(this, EventArgs.Empty);
            popup.Closed += (s, e) => PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled));
            Height = textBox.PreferredHeight + 4;
            Padding = new Padding(2);
            BackColor = SystemColors.Window;
        }

        public RadPopupEditorElement PopupEditorElement { get; }
        public RadTextBoxElement TextBoxElement => PopupEditorElement.TextBoxElement;
        public bool ShowTextBox { get => textBox.Visible; set => textBox.Visible = value; }
        public bool IsPopupOpen => popup.Visible;
        public event EventHandler PopupOpened;
        public event RadPopupClosedEventHandler PopupClosed;

        public override string Text { get => textBox.Text; set => textBox.Text = value; }

        public Control AssociatedControl
        {
            get => associated;
            set
            {
                associated = value;
                popup.Items.Clear();
                if (value != null) popup.Items.Add(new ToolStripControlHost(value) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty });
            }
        }

        internal void ShowPopup()
        {
            if (associated == null) return;
            var size = new Size(Math.Max(Width, associated.Width), associated.Height);
            popup.Size = size;
            popup.Items[0].Size = size;
            popup.Show(this, new Point(0, Height));
        }

        internal void ClosePopup() => popup.Close();
    }

    public class RadPdfViewerElement : RadItem
    {
        readonly RadPdfViewer owner;
        internal RadPdfViewerElement(RadPdfViewer owner) { this.owner = owner; }
        public void Print() => owner.Print();
        public void Print(bool showPrintDialog) => owner.Print(showPrintDialog);
    }

    /// <summary>
    /// Holds a PDF document and shows its name and page count; printing prints one page naming
    /// it. A plain stand-in: it renders no PDF.
    /// </summary>
    public class RadPdfViewer : RadControl
    {
        byte[] document;
        string documentName = "";

        public RadPdfViewer()
        {
            PdfViewerElement = new RadPdfViewerElement(this);
            RootElement.Children.Add(PdfViewerElement);
            BackColor = SystemColors.AppWorkspace;
        }

        public RadPdfViewerElement PdfViewerElement { get; }
        /// <summary>
        /// ThumbnailsScaleFactor is only stored, since this stub shows no thumbnails, while in
        /// Telerik's viewer it scales the thumbnail pane.
        /// </summary>
        public float ThumbnailsScaleFactor { get; set; }
        public int PageCount { get; private set; }
        public event EventHandler DocumentLoaded;

        public void LoadDocument(string path)
        {
            documentName = Path.GetFileName(path);
            Load(File.ReadAllBytes(path));
        }

        public void LoadDocument(Stream stream)
        {
            documentName = "";
            if (stream.CanSeek) stream.Position = 0;
            using (var copy = new MemoryStream()) { stream.CopyTo(copy); Load(copy.ToArray()); }
        }

        void Load(byte[] bytes)
        {
            document = bytes;
            // Pages are counted by scanning the raw bytes for /Type /Page followed by any
            // character other than s, which leaves out /Pages nodes. Page objects inside
            // compressed object streams are not seen, so such files can show too few pages.
            // Telerik's viewer counts pages by parsing the document.
            PageCount = Regex.Matches(System.Text.Encoding.ASCII.GetString(bytes), @"/Type\s*/Page[^s]").Count;
            Invalidate();
            DocumentLoaded?.Invoke(PdfViewerElement, EventArgs.Empty);
        }

        public void UnloadDocument() { document = null; PageCount = 0; Invalidate(); }

        string Description => document == null ? "" : $"{documentName} - {PageCount} page(s), {document.Length:N0} bytes";

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Description, Font, ClientRectangle, SystemColors.ControlLightLight, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        public void Print() => Print(true);

        public void Print(bool showPrintDialog)
        {
            if (document == null) return;
            using (var print = new PrintDocument { DocumentName = documentName })
            {
                print.PrintPage += (s, e) => e.Graphics.DrawString(Description, Font, Brushes.Black, e.MarginBounds);
                if (showPrintDialog)
                    using (var dialog = new PrintDialog { Document = print, UseEXDialog = true })
                        if (dialog.ShowDialog(this) != DialogResult.OK) return;
                print.Print();
            }
        }
    }

    /// <summary>A tool strip that opens a file into the viewer and prints the viewer's document.</summary>
    public class RadPdfViewerNavigator : RadControl
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };

        public RadPdfViewerNavigator()
        {
            Controls.Add(strip);
            strip.Items.Add(new ToolStripButton("Open", null, (s, e) => OpenFile()));
            strip.Items.Add(new ToolStripButton("Print", null, (s, e) => AssociatedViewer?.Print()));
            Height = 30;
            CommandBarElement = new RadCommandBarElement(strip);
        }

        void OpenFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "PDF files (*.pdf)|*.pdf" })
                if (AssociatedViewer != null && dialog.ShowDialog(this) == DialogResult.OK) AssociatedViewer.LoadDocument(dialog.FileName);
        }

        public RadPdfViewer AssociatedViewer { get; set; }
        public bool ShowPrintPreview { get; set; }
        /// <summary>The strip's items as elements (one row, one strip); a collapsed element hides its item.</summary>
        public RadCommandBarElement CommandBarElement { get; }
    }

    public class RadCommandBarElement : RadItem
    {
        internal RadCommandBarElement(ToolStrip strip) { Rows.Add(new CommandBarRowElement(strip)); }
        public List<CommandBarRowElement> Rows { get; } = new List<CommandBarRowElement>();
    }

    public class CommandBarRowElement : RadItem
    {
        internal CommandBarRowElement(ToolStrip strip) { Strips.Add(new CommandBarStripElement(strip)); }
        public List<CommandBarStripElement> Strips { get; } = new List<CommandBarStripElement>();
    }

    public class CommandBarStripElement : RadItem
    {
        internal CommandBarStripElement(ToolStrip strip)
        {
            foreach (ToolStripItem item in strip.Items) ItemsLayout.Children.Add(new RadCommandBarBaseItem(item));
        }

        public RadElement ItemsLayout { get; } = new RadElement();
    }

    public class RadCommandBarBaseItem : RadItem
    {
        readonly ToolStripItem item;
        internal RadCommandBarBaseItem(ToolStripItem item) { this.item = item; Text = item.Text; }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Visibility) && item != null) item.Visible = IsVisible;
        }
    }
}

namespace Telerik.WinControls.UI.Design
{
    /// <summary>The designer's editor for drop-down list items.</summary>
    public class RadListControlCollectionEditor : System.ComponentModel.Design.CollectionEditor
    {
        public RadListControlCollectionEditor(Type type) : base(type) { }
        protected override Type[] CreateNewItemTypes() => new[] { typeof(RadListDataItem) };
    }
}
