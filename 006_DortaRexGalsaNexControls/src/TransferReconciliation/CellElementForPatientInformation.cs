/*
 * Draws one grid cell for a reconciliation comparison row. The cell shows wrapped description
 * text, an optional flag or note image on the left, and Approve/Reject buttons on the right when
 * the item needs review. SetContentCore stores the bound wrapper in _data and SetData resets and
 * then reveals the parts that item needs. CalculateDesiredSize measures the wrapped text to get
 * the row height, and ArrangeOverride places the image, text and buttons. Mouse and click events
 * go to the wrapper's methods, filtered by item type, and every handler reads the same _data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using static DortaRex.GalsaNex.Controls.TransferReconciliation.TreatmentsInformation;
using static DortaRex.GalsaNex.Controls.TransferReconciliation.TreatmentsInformation.ComparisonItem;

namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
    public class CellElementForPatientInformation : GridDataCellElement
    {
        //binding - NeedReview, ItemType, TextValue, FlagIndex

        private LightVisualElement _txtDetails;
        private Font _casualFont;
        private Font _underlineFont;
        private RadButtonElement _btnApprove;
        private RadButtonElement _btnReject;
        private LightVisualElement _img;
        /// <summary>
        /// Side length in pixels of the square image area. Layout reserves it only when an image
        /// can appear.
        /// </summary>
        private const int _imgWidth = 20;

        /// <summary>
        /// Set on each SetContentCore call. It is null when the value is not a
        /// ComparisonItemWrapper, and then the layout overrides fall back to the base sizes.
        /// </summary>
        private ComparisonItemWrapper _data;
        
        public CellElementForPatientInformation(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }

        /// <summary>
        /// Reports the plain data cell type so this cell takes the theme styling of a standard data
        /// cell.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridDataCellElement);
            }
        }

        /// <summary>
        /// Lets the grid reuse this element only for cells of the patient-information column in
        /// data rows.
        /// </summary>
        public override bool IsCompatible(GridViewColumn data, object context)
        {
            return data is ColumnForPatientInformation && context is GridDataRowElement;
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();

            _txtDetails = new LightVisualElement();
            // Both fonts are bold and are derived from the text element's default font. The hover
            // handlers swap between them, so the underline toggles without the text changing
            // weight.
            _casualFont = new Font(_txtDetails.Font, FontStyle.Bold);
            _underlineFont = new Font(_txtDetails.Font, FontStyle.Bold | FontStyle.Underline);
            _txtDetails.TextAlignment = ContentAlignment.MiddleLeft;
            _txtDetails.AutoSize = false;
            _txtDetails.ClipDrawing = true;
            _txtDetails.TextWrap = true;
            _txtDetails.MouseEnter += TxtDetailsMouseEnter;
            _txtDetails.MouseLeave += TxtDetailsMouseLeave;
            _txtDetails.Click += TxtDetailsClick;
            Children.Add(_txtDetails);

            _img = new LightVisualElement();
            _img.Click += ImgClick;
            _img.MouseEnter += ImgMouseEnter;
            _img.MouseLeave += ImgMouseLeave;
            Children.Add(_img);

            // CreateButton adds each button to Children. SetData collapses them until an item
            // needs review.
            _btnApprove = CreateButton("Approve");
            _btnApprove.Click += BtnApproveClick;
            _btnReject = CreateButton("Reject");
            _btnReject.Click += BtnRejectClick;
        }

        private void TxtDetailsMouseLeave(object sender, EventArgs e)
        {
            // Only DrugRow text acts like a link: underlined on hover and clickable.
            if (_data.ItemType != ComparisonItemType.DrugRow)
                return;
            _txtDetails.Font = _casualFont;
        }

        private void TxtDetailsMouseEnter(object sender, EventArgs e)
        {
            if (_data.ItemType != ComparisonItemType.DrugRow)
                return;
            _txtDetails.Font = _underlineFont;
        }

        private void TxtDetailsClick(object sender, EventArgs e)
        {
            if (_data.ItemType != ComparisonItemType.DrugRow)
                return;
            _data.TextWasClicked();
        }

        /// <summary>
        /// Only note rows react, and the wrapper receives the image element itself.
        /// </summary>
        private void ImgClick(object sender, EventArgs e)
        {
            if (_data.ItemType != ComparisonItemType.NoteRow)
                return;
            _data.ImageWasClicked(_img);
        }

        private void ImgMouseLeave(object sender, EventArgs e)
        {
            if (_data.ItemType != ComparisonItemType.NoteRow)
                return;
            _img.EnableHighlight = false;
        }

        private void ImgMouseEnter(object sender, EventArgs e)
        {
            if (_data.ItemType != ComparisonItemType.NoteRow)
                return;
            _img.EnableHighlight = true;
        }

        private RadButtonElement CreateButton(string text)
        {
            var btn = new RadButtonElement();
            btn.Margin = new Padding(1);
            btn.Text = text;
            Children.Add(btn);
            return btn;
        }

        /// <summary>
        /// Detaches every handler attached in CreateChildElements before the base disposal runs.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            _btnReject.Click -= BtnRejectClick;
            _btnApprove.Click -= BtnApproveClick;
            _txtDetails.Click -= TxtDetailsClick;
            _txtDetails.MouseEnter -= TxtDetailsMouseEnter;
            _txtDetails.MouseLeave -= TxtDetailsMouseLeave;
            _img.Click -= ImgClick;
            _img.MouseEnter -= ImgMouseEnter;
            _img.MouseLeave -= ImgMouseLeave;

            base.DisposeManagedResources();
        }

        protected override void SetContentCore(object value)
        {
            _data = value as ComparisonItemWrapper;
            SetData(_data);
        }

        private void SetData(ComparisonItemWrapper data)
        {
            // Everything is cleared and collapsed first, so nothing from an item shown earlier in
            // this element remains when a null, stub or simpler item arrives.
            _txtDetails.Text = "";
            _btnApprove.Visibility = _btnReject.Visibility = ElementVisibility.Collapsed;
            _img.Visibility = ElementVisibility.Collapsed;
            // A null or stub item leaves the cell empty, with text, buttons and image all hidden.
            if (data == null || data.IsStub)
                return;
            // Only DrugRow text is styled as clickable; other row types keep whatever color and
            // font the element already has.
            if (data.ItemType == ComparisonItemType.DrugRow)
            {
                _txtDetails.ForeColor = Color.CornflowerBlue;
                _txtDetails.Font = _casualFont;
            }
            _txtDetails.Text = data.TextValue;

            if (data.NeedReview)
            {
                _btnApprove.Visibility =_btnReject.Visibility = ElementVisibility.Visible;
                // The buttons are visible for every item under review but are clickable only when
                // the user holds the ReviewOrders right and the facility's review scope does not
                // exclude the user's own items.
                _btnApprove.Enabled = _btnReject.Enabled = UserCanReviewOrders && IsUserCanReviewCreatedOrders();
            }
            // FlagIndex doubles as the image index. An index above 1, or any red-flag row, shows
            // the image.
            if (data.FlagIndex > 1 ||
                data.ItemType == ComparisonItemType.RedFlagRow)
            {
                _img.ImageIndex = data.FlagIndex;
                _img.Visibility = ElementVisibility.Visible;
            }
        }

        protected bool UserCanReviewOrders
        {
            get
            {
                // Reads the logged-in user without a null check, unlike IsCreatedByCurrentUser.
                var user = UserIdentity.LoggedInUser;
                return user.IsAllowed(global::GalsaNex.Security.SecurityRight.ReviewOrders);
            }
        }

        public bool IsCreatedByCurrentUser()
        {
            // With nobody logged in, the item counts as not created by the current user.
            if (UserIdentity.LoggedInUser == null) return false;
            return _data.CreatedByUser == UserIdentity.LoggedInUser.ContactGUID;
        }

        private bool IsUserCanReviewCreatedOrders()
        {
            // The buttons stay enabled whenever the facility's ReviewScope lacks the
            // CreatedByCurrentUser bit; when the bit is set, they are enabled only if the
            // current user did not create this item.
            return (EnvironmentInfo.CurrentFacility.ReviewScope & Objects.Business.TreatmentReview.ReviewScope.CreatedByCurrentUser) <= 0 || !IsCreatedByCurrentUser();
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            if (_data == null)
                return finalSize;
            const float btnWidth = 56;
            const float border = 2;
            // Acts as a 0/1 multiplier, so the button width is subtracted only when review is
            // needed. The image flag below works the same way, and it also reserves space for note
            // rows.
            float btnApprove = _data.NeedReview ? 1 : 0;
            float imgWidth = _data.FlagIndex > 1 ||
                             _data.ItemType == ComparisonItemType.RedFlagRow ||
                             _data.ItemType == ComparisonItemType.NoteRow
                                 ? 1
                                 : 0;
            // Seven borders come off the width. Example: width 400 with review and an image gives
            // 400 − 14 − 112 − 20 = 254.
            float nicedTextWidth = finalSize.Width - 7*border - 2*btnWidth*btnApprove - _imgWidth*imgWidth;
            float height = finalSize.Height;

            //img
            var imgRect = new RectangleF(border, border, _imgWidth, _imgWidth);
            _img.Arrange(imgRect);

            //final txt
            var txtRect = new RectangleF(border + (border + _imgWidth)*imgWidth, border,
                nicedTextWidth - border, height - border);
            // The element is sized 4 pixels smaller than its arrange rectangle in each direction.
            _txtDetails.Size = txtRect.Size.ToSize() - new Size(4, 4);
            _txtDetails.Arrange(txtRect);

            // Without review the buttons stay collapsed, so they get no placement.
            if (!_data.NeedReview) return finalSize;

            var rct = btnWidth - border;
            // Button height is capped at 20 and centred vertically. A 30-pixel cell gives height
            // 20 and a top offset of 5.
            var btnHeight = Math.Min(finalSize.Height - 2*border, 20);
            var btnPadding = (finalSize.Height - btnHeight)/2; //center by y
            // Buttons are anchored to the right edge, each 54 wide. At width 400, Reject starts at
            // 344 and Approve at 288.
            var rectReject = new RectangleF(finalSize.Width - btnWidth, btnPadding, rct, btnHeight);
            var rectApprove = new RectangleF(finalSize.Width - 2*btnWidth, btnPadding, rct, btnHeight);

            _btnApprove.Arrange(rectApprove);
            _btnReject.Arrange(rectReject);
            return finalSize;
        }

        protected override SizeF CalculateDesiredSize(SizeF availableSize, SizeF desiredSize, SizeF elementsDesiredSize)
        {
            if (_data == null)
                return elementsDesiredSize;
            const float btnWidth = 56;
            float btnApprove = _data.NeedReview ? 1 : 0;
            float imgWidth = _data.FlagIndex > 1 ||
                             _data.ItemType == ComparisonItemType.RedFlagRow ||
                             _data.ItemType == ComparisonItemType.NoteRow
                                 ? 1
                                 : 0;

            // One image width is always subtracted, and a second one when an image can appear.
            // Example: 400 with review and an image gives 400 − 112 − 20 − 20 = 248 for measuring.
            float width = availableSize.Width - 2*btnWidth*btnApprove - _imgWidth - _imgWidth*imgWidth;
            var txtParams = new TextParams
            {
                text = _data.TextValue,
                textWrap = true,
                font = _txtDetails.Font,
                useCompatibleTextRendering = true
            };
            // Text is measured with wrapping at the computed width, so longer text produces a
            // taller row.
            SizeF size = _txtDetails.GetTextSize(
                new SizeF(width, elementsDesiredSize.Height), txtParams);
            // The returned width is the measured text width. Only the height gets padding.
            size.Height += 8; //vertical padding

            return size;
        }

        /// <summary>
        /// The buttons only forward the click; the wrapper decides what approval or rejection does.
        /// </summary>
        private void BtnRejectClick(object sender, EventArgs e)
        {
            _data.RejectWasClicked();
        }

        private void BtnApproveClick(object sender, EventArgs e)
        {
            _data.ApproveWasClicked();
        }
        
    }
}
