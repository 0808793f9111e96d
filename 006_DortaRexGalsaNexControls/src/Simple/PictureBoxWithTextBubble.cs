/*
 * Picture box that paints a coloured text bubble over its image and can make that bubble blink. A
 * worker thread started by PerformFlashAnimation posts FlashIcon calls to the UI thread, and each
 * call sets _invertColors and repaints so that OnPaint swaps the bubble and text colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class PictureBoxWithTextBubble : PictureBox
    {
        private String _bubbleText;
        private Boolean _invertColors;

        private Color _bubbleColor = Color.Red;
        private Color _textColor = Color.White;
        public PictureBoxWithTextBubble()
        {

        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            try
            {
                // Nothing is drawn for null or blank text; the bubble is laid over the whole
                // control area, with the two colours swapped while inverted.
                if (!string.IsNullOrWhiteSpace(_bubbleText))
                {
                    Color backgroundColor = (_invertColors) ? _textColor : _bubbleColor;
                    Color textColor = (_invertColors) ? _bubbleColor : _textColor;
                    ControlsCommon.DrawTextBubble(pe.Graphics, _bubbleText, backgroundColor, textColor, new Rectangle(new Point(0, 0), Size));
                }
            }
            catch (Exception ex)
            {

            }
        }

        [Browsable(true)]
        public String BubbleText
        {
            get { return _bubbleText; }
            // Only a text change repaints; the two colour setters take effect at the next paint.
            set { _bubbleText = value; Invalidate(); }
        }
        [Browsable(true)]
        public Color BubbleBackgroundColor
        {
            get { return _bubbleColor; }
            set { _bubbleColor = value; }
        }
        [Browsable(true)]
        public Color BubbleTextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public delegate void FlashAnimationProcess(Color flashColor, int interval, int duration);
        private struct FlashParams
        {
            public Color FlashColor;
            public Int32 Duration;
            public Int32 Interval;
        }
        public void PerformFlashAnimation(Color flashColor, int interval, int duration)
        {
            Thread animation = new Thread(BeginFlashAnimation);
            // The struct is boxed into the thread's object parameter and unboxed in
            // BeginFlashAnimation.
            animation.Start(new FlashParams { FlashColor = flashColor, Duration = duration, Interval = interval });
        }

        private void BeginFlashAnimation(Object settings)
        {
            try
            {
                FlashParams flashSettings = (FlashParams)settings;
                DateTime cutDate = DateTime.Now.AddMilliseconds(flashSettings.Duration);
                int counter = 0;
                // With interval 250 and duration 1000 this posts about four toggles, inverted on
                // even counts, then a final false that restores the normal colours. BeginInvoke
                // needs the control's window handle.
                while (cutDate > DateTime.Now)
                {
                    BeginInvoke(new Action<Boolean>(FlashIcon), counter % 2 == 0);
                    counter++;
                    Thread.Sleep(flashSettings.Interval);
                }
                BeginInvoke(new Action<Boolean>(FlashIcon), false);
            }
            catch (Exception ex)
            {

            }

        }

        private void FlashIcon(Boolean invert)
        {
            try
            {
                _invertColors = invert;
                // Refresh paints at once instead of waiting for the message queue.
                Refresh();
                Application.DoEvents();
            }
            catch (Exception ex)
            {

            }
        }

    }
}
