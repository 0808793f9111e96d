/*
 * Shows one ImportLog in a dialog with three tabs: a General tab with the receive date, change
 * counts, error text, processing flags and an HTML view of the parsed message XML; the raw source
 * message; and the log details text. Show copies the log fields into the controls and then opens
 * the dialog modelessly over its owner. The HTML comes from DisplayHtml, which loads _translations
 * and passes the XML to ConvertXmlToHtml. That method walks the tree through ConvertNodeToUL,
 * ConvertElementToUL and GetNodeOutputName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Xml;
using System.Web;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class ImportLogDetailDialog : SkinnedFormBase
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadButton FormOkButton;
        private System.Windows.Forms.TextBox txtLog;
        private Telerik.WinControls.UI.RadPageView tabMain;
        private Telerik.WinControls.UI.RadPageViewPage tpGeneral;
        private Telerik.WinControls.UI.RadPageViewPage tpDetails;
        private Telerik.WinControls.UI.RadPageViewPage tpSourceMsg;
        private System.Windows.Forms.TextBox txtSourceMessage;
        private System.Windows.Forms.Label lblDateReceived;
        private System.Windows.Forms.Label lblFlagList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _lblReceived;
        private System.Windows.Forms.WebBrowser webOutput;
        private System.Windows.Forms.Label lblChanges;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblError;

        /// <summary>
        /// Maps XML element names to display labels, such as Treatment to Order. InitTranslations
        /// fills it and GetNodeOutputName reads it; names without an entry are shown unchanged.
        /// </summary>
        Dictionary<String, String> _translations = new Dictionary<string, string>();

        public ImportLogDetailDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills every tab before calling the owner overload of Form.Show, so the dialog appears
        /// fully populated; it does not block the caller.
        /// </summary>
        public void Show(Form parentForm, ImportLog log)
        {
            this.txtLog.Text = log.Details;
            lblDateReceived.Text = log.ImportStartDate.ToString(DateFormat.ShortDateTimeFormat);
            // A null flag list becomes empty, and each comma becomes a line break, so "A,B" shows
            // as two lines in the flags label.
            lblFlagList.Text = (log.ProcessingFlags ?? "").Replace(',', '\r');
            // Residents are inserts plus updates, and orders are discontinued plus updated plus
            // new; 2 inserts and 3 updates give "5 Residents Changed".
            lblChanges.Text = String.Format("{0} Residents Changed;  {1} Orders Changed",
                            log.PatientInsertCount + log.PatientUpdateCount,
                            log.DCOrderCount + log.UpdateOrderCount + log.NewOrderCount);
                 
            // lblError starts hidden in the designer and is shown only when the log carries
            // non-blank error details.
            if (!String.IsNullOrWhiteSpace(log.ErrorDetails))
            {
                lblError.Text = log.ErrorDetails;
                lblError.Visible = true;
            }

            // The two replacements below first collapse CRLF to CR and then expand every CR to
            // CRLF. Without the first step, an existing "\r\n" would become "\r\r\n" and show a
            // blank line in the TextBox.
            txtSourceMessage.Text = log.SourceEventMessage ?? "";
            txtSourceMessage.Text = txtSourceMessage.Text.Replace("\r\n", "\r"); // just to be safe
            txtSourceMessage.Text = txtSourceMessage.Text.Replace("\r", "\r\n");

            DisplayHtml(log.ParsedMessageXml);

            this.Show(parentForm);
        }

        private void FormOkButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DisplayHtml(string data)
        {   
            // Must run before the conversion because GetNodeOutputName reads _translations. Add
            // throws on an existing key, so this runs once per dialog instance.
            InitTranslations();

            var fullDoc = ConvertXmlToHtml(data);
            
            // avoid js warnings when doc is reset below
            webOutput.Navigate("about:blank");
            // Before the first navigation completes, Document may be null, or writing to it may
            // throw; either case is ignored and the new content is still assigned below.
            try
            {
                if (webOutput.Document != null)
                    webOutput.Document.Write(String.Empty);
            }
            catch (System.Exception)
            { }

            webOutput.DocumentText = fullDoc;
        }

        private void InitTranslations()
        {
            _translations.Add("Treatment", "Order");
            _translations.Add("AdminSchedule", "Schedule");
        }

        private string ConvertXmlToHtml(string rawXml)
        {
            // Inline CSS styles the nested output: every div is shifted 12px, so each nesting
            // level indents further, and the h5 node headings get a gray band.
            string htmlHeader = "<html><head><title>Interface Data</title>\r\n" + 
                "    <style type=\"text/css\">\r\n" +
                "        body\r\n" +
                "        {\r\n" +
                "            font-family: Arial, Helvetica, sans-serif;\r\n" +
                "            font-size: x-small;\r\n" +
                "        }\r\n" +
                "        li\r\n" +
                "        {\r\n" +
                "            text-indent: 2px;\r\n" +
                "            list-style-type: none;\r\n" +
                "            list-style-position: outside;\r\n" +
                "        }\r\n" +
                "        div\r\n" +
                "        {\r\n" +
                "            position: relative;\r\n" +
                "            border-collapse: collapse;\r\n" +
                "            left: 12px;\r\n" +
                "            border-style: none;\r\n" +
                "        }\r\n" +
                "        h5\r\n" +
                "        {\r\n" +
                "            font-size:small;\r\n" +
                "            background-color: #EDEDED;\r\n" +
                "            border-collapse: collapse;\r\n" +
                "            margin-bottom: 4px;\r\n" +
                "            margin-top:8px;\r\n" +
                "        }\r\n" +
                "    </style></head><body>";

            string htmlFooter = "</body></html>";

            try
            {
                XmlDocument doc = new XmlDocument();
                // A null input is replaced by a small placeholder document, so a page with
                // "unknown" values is still rendered.
                doc.LoadXml(rawXml ?? "<root><Patient>unknown<Treatment>unknown</Treatment></Patient></root>");

                // For Patient and Treatment elements, the listed children are printed first and in
                // this order, with "-not specified-" for any that are absent.
                Dictionary<string, String> requiredFirstLastChildren = new Dictionary<String, String>();
                requiredFirstLastChildren.Add("Patient", "PatientId,LastName,FirstName,DOB,IsActive,AdminDate,DepartureDate");
                requiredFirstLastChildren.Add("Treatment", "Title,StartDate,EndDate,RXCode,IsPRN");

                // look for Patient node
                var node = doc.DocumentElement.SelectSingleNode("//Patient");

                // The XPath //Patient matches the first Patient element at any depth. Only that
                // subtree is rendered, and when no Patient exists the whole document from the root
                // is rendered.
                return htmlHeader + ConvertNodeToUL(node ?? doc.DocumentElement, requiredFirstLastChildren) + htmlFooter;
            }
            catch (XmlException ex)
            {
                // Truncated XML is recognised by the parser message prefix; the raw text is then
                // shown HTML-encoded under a "too large" note.
                if (ex.Message.StartsWith("Unexpected end of file while parsing"))
                {
                    return String.Format(
                        "{0}<h2>Data is too  large to display</h2><br/><i>(does not imply any issues with the original message)</i></br><b>Truncated Message Content:</b><br/>{1}<br/>{2}", htmlHeader, String.IsNullOrEmpty(rawXml) ? "NULL" : HttpUtility.HtmlEncode(rawXml), htmlFooter);
                }

                // Any other parse error shows its encoded message in red, followed by the encoded
                // raw text. Note that argument {2} appears before {1} in the format.
                return String.Format(
                    "{0}<h2>Unexpected log formatting error encountered</h2><br/><i>(does not imply any issues with the original message)</i></br><b><font color=\"red\">{2}</font></b><br/>{1}</br>{3}", htmlHeader, String.IsNullOrEmpty(rawXml) ? "NULL" : HttpUtility.HtmlEncode(rawXml), HttpUtility.HtmlEncode(ex.Message), htmlFooter);
            }
        }

        /// <summary>
        /// Produces one div per element. The heading is the translated name plus any attributes,
        /// red for ValidationIssue and blue otherwise, and the div holds the required children,
        /// then the leaf children in document order, then the nested children rendered recursively.
        /// A Patient holding LastName text and a Treatment subtree prints LastName's line before
        /// the "Order" block.
        /// </summary>
        private string ConvertNodeToUL(XmlNode node, Dictionary<String, String> requiredNames)
        {
            var requiredSubNames = new string[0];
            if (requiredNames.ContainsKey(node.Name))
            {
                requiredSubNames = requiredNames[node.Name].Split(',');
            }
            
            StringBuilder sb = new StringBuilder();
            var parentNodeName = GetNodeOutputName(node.Name);
            if (node.Attributes.Count > 0)
            {
                foreach (XmlAttribute attrib in node.Attributes)
                {
                    parentNodeName += String.Format("  ({0}:<b>{1}</b>)", HttpUtility.HtmlEncode(attrib.Name), HttpUtility.HtmlEncode(attrib.Value));
                }
            }

            // Elements whose names end in "List" get a div without a heading, so their items
            // appear directly under the parent's heading.
            if (node.Name.EndsWith("List"))
            {
                sb.Append("<div>");     // node element
            }
            else if (node.Name == "ValidationIssue")
            {
                sb.Append("<div style=\"position: relative;left: 12px;\"><span style=\"color:Red\"><h5>" + parentNodeName + "</h5></span>");    // node element
            }
            else
            {
                sb.Append("<div style=\"position: relative;left: 12px;\"><span style=\"color:Blue\"><h5>" + parentNodeName + "</h5></span>");    // node element
            }

            // always place required elements FIRST
            foreach (var subNodeName in requiredSubNames)
            {
                // Uses a relative XPath, so only a direct child with that name is found; if there
                // is none, the line reads "-not specified-".
                sb.Append(ConvertElementToUL(subNodeName, node.SelectSingleNode(subNodeName)));
            }

            List<XmlNode> parentNodes = new List<XmlNode>();
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // An element is a leaf when its only child is a text node. Required names are
                // skipped here because they were already printed above. A bare text node mixed
                // into the element falls to the last branch and prints as "#text".
                if (childNode.ChildNodes.Count == 1 && childNode.ChildNodes[0] is XmlText)      // append an xml text node
                {
                    if (!requiredSubNames.Contains(childNode.Name))
                        sb.Append(ConvertElementToUL(childNode.Name, childNode));
                }
                else if (childNode.HasChildNodes)
                {
                    // Nested elements are held back so that all scalar values of this node appear
                    // before any sub-blocks.
                    parentNodes.Add(childNode);
                }
                else      // no child nodes, just placehold the element
                {
                    if (!requiredSubNames.Contains(childNode.Name))
                        sb.Append(ConvertElementToUL(childNode.Name, childNode));
                }

            }

            // append all child nodes that had nested data
            foreach(var parentNode in parentNodes)
            {
                sb.Append(ConvertNodeToUL(parentNode, requiredNames));
            }
            
            sb.Append("</div>");
            return sb.ToString();
        }

        private string ConvertElementToUL(String nodeName, XmlNode node)
        {
            // Writes one "Name: value" line. InnerText is HTML-encoded and joins the text of all
            // descendants when the element is not a leaf.
            return String.Format("{0}:&nbsp;&nbsp;<b>{1}</b><br/>\r\n", 
                GetNodeOutputName(nodeName),
                node != null ? HttpUtility.HtmlEncode(node.InnerText) : "-not specified-");
        }
        
        private string GetNodeOutputName(String nodeName)
        {
            if (!_translations.ContainsKey(nodeName))
                return nodeName;
            return _translations[nodeName];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with three tabs. The Close button is the AcceptButton, so Enter closes
        /// the dialog, and lblError begins invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.FormOkButton = new Telerik.WinControls.UI.RadButton();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tabMain = new Telerik.WinControls.UI.RadPageView();
            this.tpGeneral = new Telerik.WinControls.UI.RadPageViewPage();
            this.lblError = new System.Windows.Forms.Label();
            this.lblChanges = new System.Windows.Forms.Label();
            this.lblDateReceived = new System.Windows.Forms.Label();
            this.lblFlagList = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._lblReceived = new System.Windows.Forms.Label();
            this.webOutput = new System.Windows.Forms.WebBrowser();
            this.tpSourceMsg = new Telerik.WinControls.UI.RadPageViewPage();
            this.txtSourceMessage = new System.Windows.Forms.TextBox();
            this.tpDetails = new Telerik.WinControls.UI.RadPageViewPage();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpSourceMsg.SuspendLayout();
            this.tpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tabMain);
            this.contentPanel.Controls.Add(this.FormOkButton);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 42);
            this.contentPanel.Size = new System.Drawing.Size(742, 448);
            // 
            // FormOkButton
            // 
            this.FormOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.FormOkButton.Location = new System.Drawing.Point(651, 412);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(89, 28);
            this.FormOkButton.TabIndex = 2;
            this.FormOkButton.TabStop = false;
            this.FormOkButton.Text = "Close";
            this.FormOkButton.Click += new System.EventHandler(this.FormOkButton_Click);
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.BackColor = System.Drawing.Color.White;
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(3, 3);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(707, 352);
            this.txtLog.TabIndex = 4;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpGeneral);
            this.tabMain.Controls.Add(this.tpSourceMsg);
            this.tabMain.Controls.Add(this.tpDetails);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(8, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedPage = this.tpGeneral;
            this.tabMain.Size = new System.Drawing.Size(734, 406);
            this.tabMain.TabIndex = 5;
            this.tabMain.Text = "General";
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tpGeneral.Controls.Add(this.lblError);
            this.tpGeneral.Controls.Add(this.lblChanges);
            this.tpGeneral.Controls.Add(this.lblDateReceived);
            this.tpGeneral.Controls.Add(this.lblFlagList);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this._lblReceived);
            this.tpGeneral.Controls.Add(this.webOutput);
            this.tpGeneral.ItemSize = new System.Drawing.SizeF(55F, 28F);
            this.tpGeneral.Location = new System.Drawing.Point(10, 37);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(713, 358);
            this.tpGeneral.Text = "General";
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblError.AutoEllipsis = true;
            this.lblError.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(69, 24);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(476, 30);
            this.lblError.TabIndex = 6;
            this.lblError.Text = "lblError";
            this.lblError.Visible = false;
            // 
            // lblChanges
            // 
            this.lblChanges.AutoSize = true;
            this.lblChanges.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblChanges.Location = new System.Drawing.Point(251, 6);
            this.lblChanges.Name = "lblChanges";
            this.lblChanges.Size = new System.Drawing.Size(65, 13);
            this.lblChanges.TabIndex = 6;
            this.lblChanges.Text = "lblChanges";
            // 
            // lblDateReceived
            // 
            this.lblDateReceived.AutoSize = true;
            this.lblDateReceived.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDateReceived.Location = new System.Drawing.Point(66, 6);
            this.lblDateReceived.Name = "lblDateReceived";
            this.lblDateReceived.Size = new System.Drawing.Size(90, 13);
            this.lblDateReceived.TabIndex = 6;
            this.lblDateReceived.Text = "lblDateReceived";
            // 
            // lblFlagList
            // 
            this.lblFlagList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFlagList.BackColor = System.Drawing.Color.White;
            this.lblFlagList.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlagList.Location = new System.Drawing.Point(551, 57);
            this.lblFlagList.Name = "lblFlagList";
            this.lblFlagList.Size = new System.Drawing.Size(159, 300);
            this.lblFlagList.TabIndex = 5;
            this.lblFlagList.Text = "lblFlagList";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(551, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Processing Flags:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(186, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Changes:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Data:";
            // 
            // _lblReceived
            // 
            this._lblReceived.AutoSize = true;
            this._lblReceived.Location = new System.Drawing.Point(1, 6);
            this._lblReceived.Name = "_lblReceived";
            this._lblReceived.Size = new System.Drawing.Size(55, 13);
            this._lblReceived.TabIndex = 4;
            this._lblReceived.Text = "Received:";
            // 
            // webOutput
            // 
            this.webOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webOutput.Location = new System.Drawing.Point(0, 57);
            this.webOutput.MinimumSize = new System.Drawing.Size(20, 20);
            this.webOutput.Name = "webOutput";
            this.webOutput.Size = new System.Drawing.Size(545, 298);
            this.webOutput.TabIndex = 3;
            // 
            // tpSourceMsg
            // 
            this.tpSourceMsg.Controls.Add(this.txtSourceMessage);
            this.tpSourceMsg.ItemSize = new System.Drawing.SizeF(98F, 28F);
            this.tpSourceMsg.Location = new System.Drawing.Point(10, 37);
            this.tpSourceMsg.Name = "tpSourceMsg";
            this.tpSourceMsg.Size = new System.Drawing.Size(713, 358);
            this.tpSourceMsg.Text = "Source Message";
            // 
            // txtSourceMessage
            // 
            this.txtSourceMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSourceMessage.BackColor = System.Drawing.Color.White;
            this.txtSourceMessage.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceMessage.Location = new System.Drawing.Point(3, 3);
            this.txtSourceMessage.Multiline = true;
            this.txtSourceMessage.Name = "txtSourceMessage";
            this.txtSourceMessage.ReadOnly = true;
            this.txtSourceMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSourceMessage.Size = new System.Drawing.Size(707, 352);
            this.txtSourceMessage.TabIndex = 5;
            this.txtSourceMessage.WordWrap = false;
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.txtLog);
            this.tpDetails.ItemSize = new System.Drawing.SizeF(35F, 28F);
            this.tpDetails.Location = new System.Drawing.Point(10, 37);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Size = new System.Drawing.Size(713, 358);
            this.tpDetails.Text = "Log";
            // 
            // ImportLogDetailDialog
            // 
            this.AcceptButton = this.FormOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Import Log Details";
            this.ClientSize = new System.Drawing.Size(754, 504);
            this.Name = "ImportLogDetailDialog";
            this.Text = "Import Log Details";
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpSourceMsg.ResumeLayout(false);
            this.tpSourceMsg.PerformLayout();
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
