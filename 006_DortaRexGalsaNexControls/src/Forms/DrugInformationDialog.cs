/*
 * Shows a drug's adverse effects, label warnings and picture in a single reused window, and prints
 * a chosen mix of them. DrugItem fetches data for a treatment through
 * GetDrugAdverseEffectsCommand, fills the two rich text boxes and caches the effects, warnings and
 * header data. btnPrint_Click later rebuilds the same text, with a header, in a hidden
 * RichTextBoxEx from those cached fields. So printing only works after a successful DrugItem call.
 * Clicking a link either opens the dictionary page in WebBrowserForm or scrolls to the matching
 * detail entry in the same box.
 */
using System;
using DortaRex.GalsaNex.Controls.BaseForms;
using System.Windows.Forms;
using System.Drawing;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects.Commands;
using System.Drawing.Printing;
using System.Threading;
using System.Globalization;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class DrugInformationDialog : SkinnedFormBase
    {
         /// <summary>
         /// Header data for the printout; TreatmentId is the key passed to
         /// GetDrugAdverseEffectsCommand.GetData.
         /// </summary>
         public class DrugInformation
        {
            public string PatientName { get; set; }
            public string Description { get; set; }
            public string PrescriberName { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public string Instructions { get; set; }
            public string Schedule { get; set; }
            public Guid TreatmentId { get; set; }
            public DrugInformation()
            {

            }
        }
        /// <summary>
        /// Metric name passed to ClientMetrics.StartMetric each time a new dialog is constructed.
        /// </summary>
        const string METRICNAME = "DisplayDrugInfo";
        /// <summary>
        /// Base address for links in the detail section; the condition name is appended with no
        /// encoding.
        /// </summary>
        const string DICTIONARY_URL = "http://medical-dictionary.thefreedictionary.com/";

        /// <summary>
        /// Shared instance handed out by Form; it is replaced once the user closes and disposes it.
        /// </summary>
        private static DrugInformationDialog _currentInstance;
        /// <summary>
        /// Set in DrugItem and passed to the print options dialog so it knows whether a real
        /// picture was found.
        /// </summary>
        private bool _hasImage;
        public DrugInformationDialog()
        {
            InitializeComponent();
            this.TitleBar.DoubleClick += new EventHandler(TitleBar_DoubleClick);

            // Runs on every construction, so on each reopen after the previous instance was
            // disposed.
            ClientMetrics.StartMetric(METRICNAME, false);
        }

        /// <summary>
        /// Getter with side effects: it creates the window when there is none or the old one is
        /// disposed, and shows it on every access.
        /// </summary>
        public static DrugInformationDialog Form
        {
            get
            {
                if (_currentInstance == null || _currentInstance.IsDisposed)
                {
                    _currentInstance = new DrugInformationDialog();
                    _currentInstance.StartPosition = FormStartPosition.CenterScreen;
                }
                _currentInstance.Show();
                return _currentInstance;
            }
        }

        /// <summary>
        /// Cache filled by DrugItem and read again by btnPrint_Click to build the printout.
        /// </summary>
        AdverseEffectCollection _effects;
        string[] _warnings;
        DrugInformation _info;
        /// <summary>
        /// Loads the dialog for one treatment; call it after getting the window from Form.
        /// </summary>
        public void DrugItem(DrugInformation info)
        {
            this.Caption = info.Description;
            this.lblDrugName.Text = info.Description;
            try
            {
                // Any exception here or below skips the remaining steps, so the cache and text
                // boxes may still hold the previous drug.
                GetDrugAdverseEffectsCommand cmd = GetDrugAdverseEffectsCommand.GetData(info.TreatmentId);
                // Falls back to the placeholder resource when the command returns no image.
                this.pbDrugImage.Image = cmd.DrugImage ?? Resources.NoImageAvailable2;
                _hasImage = cmd.DrugImage != null;
                _effects = cmd.AdverseEffectsCollection;
                _warnings = cmd.LabelWarnings;
                // _info is assigned only after GetData succeeds, so a failed first load leaves it
                // null and printing does nothing.
                _info = info;
                rtxtAdverseEffects.Clear();
                this.FormatAdverseEffects(this.rtxtAdverseEffects, _effects);
                rtxtLabelWarning.Clear();
                this.FormatLabelWarnings(this.rtxtLabelWarning, _warnings);
                // Raises an already visible instance above other windows when it is reused for
                // another drug.
                this.BringToFront();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user with this form as owner rather than thrown to the
                // caller.
                ExceptionDialog.DisplayException(ex, this);
            }
        }
        /// <summary>
        /// Writes effects into the box by setting the selection format first and then SelectedText.
        /// The next insert uses that format, so every style change must come before the text it
        /// applies to.
        /// </summary>
        private void FormatAdverseEffects(RichTextBoxEx textBox, AdverseEffectCollection effects)
        {
            // Hanging indent for the label/value rows, so wrapped values line up under the
            // tab-aligned value column.
            const int HANGING_INDENT = 140;

            if (effects.Count == 0)
            {
                textBox.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
                textBox.SelectedText = "No information available from the database.";
                return;
            }
            AdverseEffect effect;
            // Groups are written in this fixed order; an effect whose SecurityLevel is not one of
            // these three codes is never shown.
            var levels = new[]{ "01", "02", "03" };
            for (int i = 0; i < levels.Length ; i++)
            {
                var level = levels[i];
                // Deferred query, enumerated again by Count, ElementAt and both loops below.
                var levelEffects = effects.Where(item => item.SecurityLevel == level);
                if (levelEffects != null && levelEffects.Count() > 0)
                {
                    // The group heading and definition come from the first effect of the level, so
                    // all effects in a level are treated as sharing them.
                    effect = levelEffects.ElementAt(0);
                    textBox.SelectionFont = new Font("Arial", 16, FontStyle.Bold | FontStyle.Underline);
                    textBox.SelectedText = string.Format("{0}\n", effect.SeverityLevelName);
                    textBox.SelectionColor = Color.DarkGray;
                    textBox.SelectionFont = new Font("Arial", 10, FontStyle.Italic);
                    textBox.SelectedText = "Definition: " + effect.SeverityLevelDescription;
                    textBox.SelectionFont = new Font("Arial", 12, FontStyle.Underline);
                    textBox.SelectionIndent = 15;
                    textBox.SelectionColor = Color.DarkBlue;
                    textBox.SelectedText = "\n\nEffects";
                    textBox.SelectionFont = new Font("Arial", 10, FontStyle.Italic);
                    textBox.SelectionColor = Color.DarkGray;
                    textBox.SelectedText = "\t(click an item to jump to its information)\n";
                    textBox.SelectionBullet = true;
                    // First pass: a bulleted index of plain links; clicking one is handled by the
                    // search branch of rtxtAdverseEffects_LinkClicked.
                    foreach (var item in levelEffects)
                    {
                        textBox.SelectionFont = new Font("Arial", 10);
                        textBox.InsertLink(item.MedicalConditionName);
                        // "Multiple" is not shown as a type suffix.
                        if (item.AdverseEffectTypeCode != "Multiple")
                        {
                            textBox.SelectedText = "\t - " + item.AdverseEffectTypeCode;
                        }

                        textBox.SelectedText = "\n";
                    }
                    textBox.SelectionBullet = false;
                    textBox.SelectedText = "\n";

                    // Second pass writes the detail entries that the index links scroll to, so it
                    // must come after the index.
                    foreach (var item in levelEffects)
                    {
                        textBox.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                        textBox.SelectionIndent = 0;
                        // Links here carry a dictionary address; the click handler treats text
                        // after '#' as the address to open.
                        textBox.InsertLink(item.MedicalConditionName, DICTIONARY_URL + item.MedicalConditionName);
                        if (item.AdverseEffectTypeCode != "Multiple")
                        {
                            textBox.SelectedText = "\t - " + item.AdverseEffectTypeCode;
                        }

                        textBox.SelectionIndent = 5;
                        // Co-existing conditions are listed as their own indented bullets with
                        // dictionary links, then the indent returns to 5.
                        if (item.HasCoExistingRestrictions)
                        {
                            textBox.SelectedText = "\nApplys ONLY when patient also has one of these conditions:\n";
                            textBox.SelectionIndent = 20;
                            textBox.SelectionBullet = true;
                            foreach (string medicalConditionName in item.CoExistsRestrictions)
                            {
                                textBox.InsertLink(medicalConditionName, DICTIONARY_URL + medicalConditionName);
                                textBox.SelectedText = "\n";
                            }
                            textBox.SelectionBullet = false;
                            textBox.SelectionIndent = 5;
                        }
                        // Must be set before the rows so each wrapped value hangs under its label.
                        textBox.SelectionHangingIndent = HANGING_INDENT;
                        textBox.SelectedText = "\nOnset:\t\t\t" + item.Onset;
                        textBox.SelectedText = "\nIncidence Level:\t\t" + item.IncidenceLevel;
                        textBox.SelectedText = "\nDocumentation Level:\t" + item.DocumentationLevel;
                        textBox.SelectedText = "\nGenders affected:\t" + item.GendersEffected;
                        textBox.SelectedText = "\nDuration of Effect:\t" + item.DurationOfEffect;
                        textBox.SelectedText = "\n\n";
                    }
                }
            }
        }

        /// <summary>
        /// Writes one bullet per warning, or a bold notice when the array is null or empty.
        /// </summary>
        private void FormatLabelWarnings(RichTextBoxEx textBox, string[] warnings)
        {
            const int HANGING_INDENT = 12;
            // Null and empty arrays both take the notice branch.
            if (warnings != null && warnings.Length > 0)
            {
                textBox.SelectionBullet = true;
                textBox.SelectionHangingIndent = HANGING_INDENT;
                foreach (string item in warnings)
                {
                    textBox.SelectionFont = new Font("Arial", 10);
                    // Bullet is set again on each line, so each warning keeps bullet formatting
                    // after the newline.
                    textBox.SelectionBullet = true;
                    textBox.SelectedText = item + "\n";
                }
                textBox.SelectionBullet = false;
            }
            else
            {
                textBox.SelectionFont = new Font("Arial", 12, FontStyle.Bold);
                textBox.SelectedText = "No Warning Label information found in the database.";
            }
        }

        /// <summary>
        /// Builds the printout header: patient name, drug description, then tab-aligned
        /// prescription rows.
        /// </summary>
        private void FormatHeader(RichTextBoxEx textBox, DrugInformation info)
        {
            const int HANGING_INDENT = 100;

            textBox.SelectionFont = new Font("Arial", 14, FontStyle.Bold);
            textBox.SelectedText = info.PatientName + Environment.NewLine + Environment.NewLine;
            textBox.SelectionFont = new Font("Arial", 11, FontStyle.Bold);
            textBox.SelectedText = info.Description + Environment.NewLine;
            textBox.SelectionHangingIndent = HANGING_INDENT;

            textBox.SelectedText = "\nPrescriber:\t" + info.PrescriberName;
            // Dates use the invariant short-date pattern, so the printout does not change with the
            // user's culture.
            textBox.SelectedText = "\nStartDate:\t" + info.StartDate.ToString("d", DateTimeFormatInfo.InvariantInfo);
            textBox.SelectedText = "\nEndDate:\t" + info.EndDate.ToString("d", DateTimeFormatInfo.InvariantInfo);
            textBox.SelectedText = "\nInstructions:\t" + info.Instructions.Replace(Environment.NewLine, ", ");
            textBox.SelectedText = "\nSchedule:\t" + info.Schedule;
            textBox.SelectedText = Environment.NewLine + Environment.NewLine;
        }

        /// <summary>
        /// Handles clicks in both rich text boxes; the designer wires the label warnings box to
        /// this handler too.
        /// </summary>
        private void rtxtAdverseEffects_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // if the link contains a '#' grab the url to the right of the # and open in a browser, else
            // search for the medical condition in the text box and move to that location.
            if (e.LinkText.Contains('#'))
            {
                // Takes only the part between the first and second '#', if any.
                string url = e.LinkText.Split('#')[1];
                WebBrowserForm.Form.Url = url;
            }
            else
            {
                RichTextBoxEx textBox = sender as RichTextBoxEx;

                // Character index under the mouse, which lies inside the clicked link. Searching
                // from index plus link length plus 1 starts past it, so the next occurrence is
                // found, normally its detail entry from the second pass.
                var index = textBox.GetCharIndexFromPosition(textBox.PointToClient(Cursor.Position));

                // the + 1 is becuase the doted line for the hyperlink covers the trailing space
                // which we want to ignore.
                int searchIndex = textBox.Find(e.LinkText, 1 + index + e.LinkText.Length, RichTextBoxFinds.None);
                if (searchIndex > -1)
                {
                    // Moves the caret to the match before scrolling so the key presses act from
                    // there.
                    textBox.Select(searchIndex, 0);
                    int visibleLines = textBox.NumberOfVisibleLines;
                    try
                    {
                        for (int i = 0; i < visibleLines; i++)
                        {
                            // Pressing Down once per visible line pushes the caret past the bottom
                            // of the view, so the target line ends up near the top.
                            SendKeys.SendWait("{DOWN}");
                        }
                    }
                    catch { } // just in case the user scrolled it off the visible screen
                    finally
                    {
                        // Puts the caret back on the match after the key presses moved it, whether
                        // or not they failed.
                        textBox.Select(searchIndex, 0);

                    }
                }

            }
        }

        /// <summary>
        /// Toggles maximized and normal state from a title bar double click, since the skinned
        /// title bar is wired to this handler.
        /// </summary>
        private void TitleBar_DoubleClick(object sender, EventArgs e)
        {

            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Forces both boxes to repaint when the form first loads.
        /// </summary>
        private void DrugInformationDialog_Load(object sender, EventArgs e)
        {
            rtxtAdverseEffects.Invalidate();
            rtxtLabelWarning.Invalidate();
        }

        /// <summary>
        /// Tracks which print parts are still pending across PrintPage calls; bits are cleared with
        /// XOR once a part is done.
        /// </summary>
        [Flags]
        enum PrintingStage
        {
            None = 0,
            DrugImage = 1,
            DrugInfo = 2
        }

        /// <summary>
        /// Prints the cached data after the user picks sections and a printer; nothing is printed
        /// when no drug has loaded yet.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // _info is null until a DrugItem call has succeeded.
            if (_info == null) { return; }
            PrintingStage printingStage;
            int printedTextLength = 0;
            RichTextBoxEx printedTextBox;
            Padding zeroTextMargin;
            Padding textMargin;

            using (DrugInformationPrintingDialog frm = new DrugInformationPrintingDialog())
            {
                // Lets the options dialog know whether a real drug picture is available.
                frm.HasImage = _hasImage;
                if (frm.ShowDialog() != DialogResult.OK) { return; }

                using (PrintDialog printDialog = new PrintDialog())
                {
                    using (PrintDocument printDocument = new PrintDocument())
                    {
                        // define a new document for the print job to go to

                        printDialog.Document = printDocument;

                        // show the print dialog, send the job to the printer

                        if (printDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Hidden box used only for layout and printing; it gets its own copy
                            // of the formatted text from the same format methods.
                            printedTextBox = new RichTextBoxEx();

                            printedTextBox.Font = new Font("Segoe UI", 9.75f);
                            printingStage = PrintingStage.DrugInfo;
                            FormatHeader(printedTextBox, _info);

                            if (frm.PrintAdverseEffects)
                            {
                                printedTextBox.SelectionFont = new Font("Arial", 14, FontStyle.Bold);
                                printedTextBox.SelectedText = Environment.NewLine + "ADVERSE EFFECTS: " + Environment.NewLine;
                                FormatAdverseEffects(printedTextBox, _effects);
                            }
                            if (frm.PrintLabelWarning)
                            {
                                printedTextBox.SelectionFont = new Font("Arial", 14, FontStyle.Bold);
                                printedTextBox.SelectedText = Environment.NewLine + "LABEL WARNINGS: " + Environment.NewLine;
                                FormatLabelWarnings(printedTextBox, _warnings);
                            }
                            // Only the heading is written into the text; the picture itself is
                            // drawn by the second PrintPage handler.
                            if (frm.PrintImage)
                            {
                                printedTextBox.SelectionFont = new Font("Arial", 14, FontStyle.Bold);
                                printedTextBox.SelectedText = Environment.NewLine + "DRUG IMAGE: " + Environment.NewLine;
                            }

                            zeroTextMargin = new Padding(0);
                            textMargin = new Padding(0);
                            printedTextLength = 0;
                            // The lambdas capture printingStage, printedTextLength and textMargin,
                            // so those values carry over between pages. Both handlers run on every
                            // page, this one first.
                            printDocument.PrintPage += (s, a) =>
                            {

                                if (!printingStage.HasFlag(PrintingStage.DrugInfo)) { return; }
                                // The return value is used as the start of the next page, so each
                                // page resumes where the last one stopped.
                                printedTextLength = printedTextBox.Print(printedTextLength, printedTextBox.TextLength, a, zeroTextMargin);
                                a.HasMorePages = printedTextLength < printedTextBox.TextLength;
                                if (!a.HasMorePages)
                                {
                                    printingStage ^= PrintingStage.DrugInfo;
                                    // Full text height modulo page height estimates how far down
                                    // the last text page the text ends. Example: 2000 tall on a
                                    // 900 page gives 200, so the image starts 200 below the top.
                                    textMargin.Top += printedTextBox.CalculateRichTextHeight(a.MarginBounds.Width) % a.MarginBounds.Height;
                                    // Requests another page only for a pending image when the
                                    // offset already passes the page height.
                                    a.HasMorePages = printingStage.HasFlag(PrintingStage.DrugImage) && textMargin.Top > a.MarginBounds.Height;
                                }
                                else
                                {
                                    // Adds 50 to the offset for each text page that has more text
                                    // after it.
                                    textMargin.Top += 50;
                                }
                            };

                            if (frm.PrintImage)
                            {
                                printingStage |= PrintingStage.DrugImage;
                                // Added only when the image was chosen; it runs after the text
                                // handler on the same page.
                                printDocument.PrintPage += (s, a) =>
                                {
                                    // Waits until the text is fully printed; on the page where the
                                    // text ends, this runs right after the flag is cleared.
                                    if (!printingStage.HasFlag(PrintingStage.DrugImage) || printingStage.HasFlag(PrintingStage.DrugInfo)) { return; }
                                    // With text above, checks fit. Example: offset 800 plus image
                                    // height 300 exceeds 900, so a new page is requested.
                                    if (textMargin.Top > 0)
                                    {
                                        a.HasMorePages = (textMargin.Top + pbDrugImage.Height) > a.MarginBounds.Height;
                                    }
                                    // HasMorePages starts false on each page, so with no offset
                                    // the image is drawn at once.
                                    if (!a.HasMorePages)
                                    {
                                        a.Graphics.DrawImage(pbDrugImage.Image, a.MarginBounds.Left, a.MarginBounds.Top + textMargin.Top);
                                        printingStage ^= PrintingStage.DrugImage;
                                    }
                                    else
                                    {
                                        // The image moves to a fresh page and is drawn at its top.
                                        textMargin.All = 0;
                                    }
                                };
                            }
                            try
                            {
                                printDocument.Print();
                            }
                            catch (InvalidPrinterException ex)
                            {
                                ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
                            }
                            finally
                            {
                                // Disposes the hidden box whether or not printing succeeded.
                                printedTextBox.Dispose();
                            }
                        }
                    }
                }
            }
        }
    }
}
