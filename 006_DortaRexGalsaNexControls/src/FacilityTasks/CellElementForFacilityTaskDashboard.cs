/*
 * Draws one facility task as a custom Telerik grid cell with a state badge, a bold title, due
 * text, assignee text and up to four icon buttons. The grid builds the child elements once in
 * CreateChildElements and then hands each row's value to SetContentCore. SetData copies the texts,
 * button enable flags, row striping and state colours from the wrapper, and ArrangeOverride places
 * every child at fixed pixel positions. Button clicks only forward to the wrapper's Open, Accept,
 * AssignTo and CompleteTask, which hold all the task logic. The wrapper shown is kept in _data so
 * that layout and clicks act on the row currently displayed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FacilityTasks {
    public class CellElementForFacilityTaskDashboard : GridDataCellElement {
        private LightVisualElement _txtDetails;
        private LightVisualElement _txtWhen;
        private LightVisualElement _txtAssign;
        
        private ImagePrimitive _imgState;
        private RadPanelElement _backgroundPanel;
        private RadPanelElement _bottomPanel;

        private RadButtonElement _btnEdit;
        private RadButtonElement _btnTake;
        private RadButtonElement _btnAssign;
        private RadButtonElement _btnDone;

        /// <summary>
        /// Wrapper for the row currently shown. It is null when the row value is not a wrapper, and
        /// then every click handler does nothing.
        /// </summary>
        private WrapperForTaskForUsingInGrid _data;

        public CellElementForFacilityTaskDashboard(GridViewColumn column, GridRowElement row)
            : base(column, row) { }

        protected override void CreateChildElements() {
            base.CreateChildElements();

            // Full-size panel added to Children first, so the later children paint over it. Its
            // colour gives the alternating row stripe.
            _bottomPanel = new RadPanelElement {
                PanelFill = { GradientStyle = GradientStyles.Solid },
                PanelBorder = { Visibility = ElementVisibility.Collapsed }
            };
            Children.Add(_bottomPanel);

            // Small 32x34 square behind the state icon, filled with a colour that depends on the
            // task state.
            _backgroundPanel = new RadPanelElement {
                PanelFill = { GradientStyle = GradientStyles.Solid },
                PanelBorder = { Visibility = ElementVisibility.Collapsed }
            };
            Children.Add(_backgroundPanel);

            _imgState = new ImagePrimitive();
            Children.Add(_imgState);

            _txtDetails = new LightVisualElement {
                TextAlignment = ContentAlignment.MiddleLeft
        };
            // Derives a bold font from the element's default font instead of setting a fixed font.
            _txtDetails.Font = new Font(_txtDetails.Font, FontStyle.Bold);
            Children.Add(_txtDetails);

            _txtWhen = new LightVisualElement();
            Children.Add(_txtWhen);

            _txtAssign = new LightVisualElement();
            Children.Add(_txtAssign);

            // CreateButton has already added each button to Children. Their positions are set only
            // in ArrangeOverride.
            _btnDone = CreateButton("Complete Task");
            _btnDone.Image = Resources.fa_check;
            _btnDone.Click += BtnDoneOnClick;
            
            _btnAssign = CreateButton("Assign Task");
            _btnAssign.Image = Resources.fa_hand_o_right;
            _btnAssign.Click += BtnAssignOnClick;

            _btnTake = CreateButton("Accept Task");
            _btnTake.Image = Resources.HandsHand;
            _btnTake.Click += BtnTakeOnClick;

            _btnEdit = CreateButton("Open Task");
            _btnEdit.Image = Resources.fa_pencil_square_o;
            _btnEdit.Click += BtnEditOnClick;
        }

        private void BtnEditOnClick(object sender, EventArgs eventArgs) {
            _data?.Open();
        }

        private void BtnTakeOnClick(object sender, EventArgs eventArgs) {
            _data?.Accept();
        }

        private void BtnAssignOnClick(object sender, EventArgs eventArgs) {
            _data?.AssignTo();
        }

        private void BtnDoneOnClick(object sender, EventArgs eventArgs) {
            _data?.CompleteTask();
        }

        /// <summary>
        /// Builds an icon-only button whose text appears as its tooltip and adds it to Children.
        /// The caller supplies the image and the click handler.
        /// </summary>
        private RadButtonElement CreateButton(string toolTip) {
            RadButtonElement btn = new RadButtonElement {
                Margin = new Padding(1),
                ImageAlignment = ContentAlignment.MiddleCenter,
                TextImageRelation = TextImageRelation.ImageAboveText,
                ToolTipText = toolTip
        };
            Children.Add(btn);
            return btn;
        }

        /// <summary>
        /// Detaches the click handlers before the base disposes the children, so the buttons keep
        /// no references back to this cell.
        /// </summary>
        protected override void DisposeManagedResources() {
            _btnDone.Click -= BtnDoneOnClick;
            _btnAssign.Click -= BtnAssignOnClick;
            _btnTake.Click -= BtnTakeOnClick;
            _btnEdit.Click -= BtnEditOnClick;
            base.DisposeManagedResources();
        }

        /// <summary>
        /// The grid calls this with the row's cell value, and again when a recycled element
        /// receives a new row. A value of any other type becomes null and clears the cell.
        /// </summary>
        protected override void SetContentCore(object value) {
            _data = value as WrapperForTaskForUsingInGrid;
            SetData(_data);
        }

        private void SetData(WrapperForTaskForUsingInGrid data) {
            if (data == null) {
                // Resets every visual so that a recycled element shows nothing left over from its
                // previous row.
                _txtDetails.Text = _txtWhen.Text = _txtAssign.Text = "";
                _btnEdit.Enabled = _btnTake.Enabled = _btnAssign.Enabled = _btnDone.Enabled = false;
                _imgState.Image = null;
                _backgroundPanel.PanelFill.BackColor = Color.Transparent;
                _bottomPanel.PanelFill.BackColor = Color.White;
                this.ToolTipText = "";
                return;
            }            
            
            // Set the mouse-hover tooltip
            this.ToolTipText = data.Info;

            // Make 'striped'-row
            _bottomPanel.PanelFill.BackColor = _data.Index % 2 == 0 ? Color.Azure : Color.White;

            // Apply content to the task elements
            _txtDetails.Text = data.Details;
            _txtWhen.Text = data.When;
            _txtAssign.Text = data.Assign;

            // CanClose also decides in ArrangeOverride whether the Done button is placed at all.
            _btnDone.Enabled = data.CanClose;
            _btnAssign.Enabled = data.CanAssign;
            _btnEdit.Enabled = data.CanEdit;
            _btnTake.Enabled = data.CanTake;

            // Normal shows no badge, Due shows orange and Overdue shows red.
            switch (data.State) {
                case TaskState.Normal:
                    _imgState.Image = null;
                    _backgroundPanel.PanelFill.BackColor = Color.Transparent;
                    break;
                case TaskState.Due:
                    _imgState.Image = Resources.fa_exclamation;
                    _backgroundPanel.PanelFill.BackColor = Color.Orange;
                    break;
                case TaskState.Overdue:
                    _imgState.Image = Resources.fa_exclamation_triangle;
                    _backgroundPanel.PanelFill.BackColor = Color.Red;
                    break;
            }
        }

        #region - - - - - - Inheritance - - - - - -

        /// <summary>
        /// The theme styles this element as a plain data cell.
        /// </summary>
        protected override Type ThemeEffectiveType => typeof(GridDataCellElement);

        /// <summary>
        /// The grid reuses this element only for the dashboard column in data rows.
        /// </summary>
        public override bool IsCompatible(GridViewColumn data, object context) {
            return (data is ColumnForFacilityTaskDashboard) && (context is GridDataRowElement);
        }
        
        /// <summary>
        /// Lays out the children from right to left around a text area. Example: width 400, height
        /// 60, CanClose true gives v=1, txtX=40, txtWidth=400-40-6-144=210 and lineHeight=26. The
        /// badge square lands at (2,13) and the icon at (6,18).
        /// </summary>
        protected override SizeF ArrangeOverride(SizeF finalSize) {
            bool canClose = _data != null && _data.CanClose;
            var v = canClose ? 1 : 0;
            float btn = 36f, brd = 2f;
            float txtX = 34f + 3 * brd;
            // This is the width left after the badge column, the borders and three or four
            // 36-pixel button slots. With CanClose false it grows by 36, to 246 in the example.
            float txtWidth = finalSize.Width - txtX - 3 * brd - (3 + v) * btn;
            // The cell is split into two text lines. The title takes the top line, and the due and
            // assignee texts share the bottom line.
            float lineHeight = (finalSize.Height / 2) - 2 * brd;

            var rFull = new RectangleF(0, 0,
                                       finalSize.Width, finalSize.Height);
            var rBack = new RectangleF(brd, (finalSize.Height - 34f) / 2, 32, 34);


            var rImgS = new RectangleF(brd + 4, (finalSize.Height - 24) / 2, 24, 24);

            var rTxtT = new RectangleF(txtX + 2 * brd, brd,
                                       txtWidth - brd, lineHeight + brd);

            var rTxtW = new RectangleF(txtX + 2 * brd, lineHeight + 4,
                                       _txtWhen.DesiredSize.Width, lineHeight);

            // The assignee text is right-aligned so that its right edge sits 2 pixels left of the
            // Edit button.
            var rTxtA = new RectangleF(finalSize.Width - brd - _txtAssign.DesiredSize.Width - (3 + v) * btn, lineHeight + 4,
                                       _txtAssign.DesiredSize.Width, lineHeight);

            var bf = btn - brd;
            var bh = finalSize.Height - 2 * brd;
            var rBtnC = new RectangleF(finalSize.Width - btn, brd, bf, bh);
            // With v=1 and width 400, Done sits at x 364, Assign at 328, Take at 292 and Edit at
            // 256. With v=0 each button moves one slot right and Assign takes x 364.
            var rBtnAt = new RectangleF(finalSize.Width - (1 + v) * btn, brd, bf, bh);
            var rBtnOk = new RectangleF(finalSize.Width - (2 + v) * btn, brd, bf, bh);
            var rBtnE = new RectangleF(finalSize.Width - (3 + v) * btn, brd, bf, bh);

            _bottomPanel.Arrange(rFull);
            _backgroundPanel.Arrange(rBack);
            _imgState.Arrange(rImgS);

            _txtDetails.Arrange(rTxtT);
            _txtWhen.Arrange(rTxtW);
            _txtAssign.Arrange(rTxtA);

            // When completion is not allowed, Done is left unarranged and its slot goes to the
            // other buttons.
            if (canClose) {
                _btnDone.Arrange(rBtnC);
            }

            _btnAssign.Arrange(rBtnAt);
            _btnTake.Arrange(rBtnOk);
            _btnEdit.Arrange(rBtnE);

            return finalSize;
        }

        #endregion
    }
}
