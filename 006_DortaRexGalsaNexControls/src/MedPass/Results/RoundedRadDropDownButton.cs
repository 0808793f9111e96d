/*
 * Draws a Telerik drop-down button whose action part is filled with a rounded rectangle and whose
 * border is not painted. All four corners are rounded, at radius 10 unless Radius is changed. One
 * RoundRectShape is created in the constructor and kept for the control's lifetime, so the Radius
 * property can alter it later. FillColor and TextFont read and write the action button's fill and
 * text elements directly.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class RoundedRadDropDownButton : RadDropDownButton
    {
        #region Public Methods

        /// <summary>
        /// Shared by the constructor and the Radius setter; the fill element is given this same
        /// instance both times.
        /// </summary>
        readonly RoundRectShape _shape;

        public RoundedRadDropDownButton()
        {
            _shape = new RoundRectShape
            {
                BottomLeftRounded = true,
                BottomRightRounded = true,
                TopLeftRounded = true,
                TopRightRounded = true,
                Radius = 10
            };

            // Removes the element's registered shortcuts; the key map is also switched off just
            // below.
            this.DropDownButtonElement.Shortcuts.Clear();

            this.EnableKeyMap = false;
            this.DropDownButtonElement.EnableHighlight = true;
            this.DropDownButtonElement.BorderElement.ShouldPaint = false;

            this.DropDownButtonElement.ActionButton.ButtonFillElement.Shape = _shape;
            this.DropDownButtonElement.ActionButton.ButtonFillElement.NumberOfColors = 0;
        }

        #endregion Public Methods

        #region Public Properties

        public int Radius
        {
            get => _shape.Radius;

            set
            {
                _shape.Radius = value;
                // The shape is assigned again after its radius changes, so the fill element is
                // handed the updated shape and is not just left holding a mutated one.
                this.DropDownButtonElement.ActionButton.ButtonFillElement.Shape = _shape;
            }
        }

        public System.Drawing.Color FillColor
        {
            get => this.DropDownButtonElement.ActionButton.ButtonFillElement.BackColor;

            set => this.DropDownButtonElement.ActionButton.ButtonFillElement.BackColor = value;
        }

        public System.Drawing.Font TextFont
        {
            get => this.DropDownButtonElement.ActionButton.TextElement.Font;

            set => this.DropDownButtonElement.ActionButton.TextElement.Font = value;
        }

        #endregion Public Properties
    }
}
