/*
 * A drop-down button that opens its menu only when the arrow part is pressed; a press anywhere
 * else cancels the opening and raises ClickWithoutPopup instead. With ShowArrow off, every Click
 * raises ClickWithoutPopup.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class DropDownButtonEx : RadDropDownButton
    {
        /// <summary>
        /// Set by a mouse-down on the arrow and cleared after each opening attempt, so only the
        /// opening that follows an arrow press goes through.
        /// </summary>
        private bool _flag;
        private IContainer components;
        #region Construction

        public DropDownButtonEx()
        {
            InitializeComponent();
            DropDownButtonElement.ArrowButton.MouseDown += (x, y) => { _flag = true; };
            DropDownOpening += (x, y) =>
            {
                if (!_flag)
                {
                    (y as RadPopupOpeningEventArgs).Cancel = true;
                    ClickWithoutPopup?.Invoke(this, new EventArgs());
                }
                _flag = false;
            };
            Click += (x, y) =>
            {
                if (!ShowArrow)
                {
                    ClickWithoutPopup?.Invoke(this, new EventArgs());
                }
            };
        }

        #endregion
        public event EventHandler ClickWithoutPopup;
        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
