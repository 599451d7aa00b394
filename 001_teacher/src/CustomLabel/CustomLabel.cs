/*
 * A label that, when autoSize is on, picks the largest font from 50 down to 20 at which the
 * unwrapped text fits its current width. The fit runs again whenever Text is set or the label gets
 * a new size.
 */
using System;
using Xamarin.Forms;


namespace CustomLabel
{
    public class CustomLabel : Label
    {
        private bool _justify = false;
        private bool _autoSize = false;

        public bool justify
        {
            get
            {
                return _justify;
            }
            set
            {
                _justify = value;
            }
        }

        public bool autoSize
        {
            get
            {
                return _autoSize;
            }
            set
            {
                _autoSize = value;
            }
        }

        /// <summary>
        /// Declared with new, so the refit only happens when Text is set through a CustomLabel
        /// reference.
        /// </summary>
        public new String Text {
            set {
                this.SetValue(TextProperty, value);
                SetFontToMaxWidth();
            }
            get
            {
                return (String)GetValue(TextProperty);
            }
        }

        protected void SetFontToMaxWidth()
        {
            if (!autoSize)
                return;

            // For example, at width 200, text that measures 240 at size 50 and 195 at size 41 ends
            // at 41. If it still doesn't fit, the loop stops at 20.
            double i = 50;
            while (MeasureFont(i) > this.Width && i > 20)
                i--;

            this.FontSize = i;
        }

        double MeasureFont(double fontSize)
        {
            this.FontSize = fontSize;
            SizeRequest request = this.OnMeasure(Double.PositiveInfinity, this.Height);
            return request.Request.Width;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            SetFontToMaxWidth();
        }
    }
}
