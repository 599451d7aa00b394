/*
 * Sizes an Image so it keeps the proportions of its natural size inside whatever width and height
 * the layout offers. The natural size comes from measuring the base Image with no limits. Each
 * missing constraint is then derived from the other through that ratio, and when both are given
 * the image is scaled uniformly until it touches one edge.
 */
using System;
using Xamarin.Forms;

namespace teacher.module.Controls
{
    class AspectRatioImage: Image
    {
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            SizeRequest size = base.OnMeasure(double.PositiveInfinity, double.PositiveInfinity);
            // Ratio of natural width to height. A 0 by 0 natural size gives NaN, and then the
            // unscaled natural request is returned.
            double screenRatio = size.Request.Width / size.Request.Height;
            if (Double.IsNaN(screenRatio))
            {
                return size;
            }

            if (double.IsInfinity(heightConstraint))
            {
                if (double.IsInfinity(widthConstraint))
                {
                    widthConstraint = size.Request.Width;
                    heightConstraint = size.Request.Height;

                }
                else
                {
                    heightConstraint = widthConstraint * size.Request.Height / size.Request.Width;
                }
            }
            else
            {
                if (double.IsInfinity(widthConstraint))
                {
                    widthConstraint = heightConstraint * size.Request.Width / size.Request.Height;
                }
                else
                {
                    // If both constraints are specified, one dimension does not leave
                    // empty space and the other is equal or smaller

                    double maxRatio = widthConstraint / heightConstraint;
                    // Example: a natural size of 200x100 (ratio 2) in a 300x300 slot gives
                    // maxRatio 1, so scale is 300/200 = 1.5 and the request becomes 300x150.
                    double scale = screenRatio >= maxRatio ?
                                        widthConstraint / size.Request.Width : // use full width
                                        heightConstraint / size.Request.Height; // use full height

                    widthConstraint = size.Request.Width * scale;
                    heightConstraint = size.Request.Height * scale;
                }
            }

            size = new SizeRequest(new Size(widthConstraint, heightConstraint));
            return size;
        }
    }
}
