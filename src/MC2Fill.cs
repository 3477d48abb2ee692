using System;
using System.Linq;
using System.Drawing;
using ZedGraph;

namespace welroNor
{
    /// <summary>
    /// MC2Fill adds a "foreground" image to the regular fill repertoire
    /// </summary>
    public class MC2Fill : Fill
    {
        /// <summary>
        /// Drawn on top of the base fill near the top-right of the filled area; a null value draws
        /// no image.
        /// </summary>
        private Image _fgImage;

        public Image FGImage
        {
            get { return _fgImage; }
            set { _fgImage = value; }
        }

        #region Constructors

        /// <summary>
        /// All constructors only forward to the matching Fill constructor; the foreground image
        /// starts out null and must be set through FGImage.
        /// </summary>
        public MC2Fill()
            : base()
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object using the specified parameters.
        /// </summary>
        /// <param name="color">
        /// A <see cref="System.Drawing.Color">Color</see> instance that is used as the
        /// base color for ALL fill types (use the simple form of the constructor if
        /// you want to specify any angle different from zero).
        /// </param>
        /// <param name="brush">
        /// A standard .Net <see cref="System.Drawing.Brush">Brush</see> object that represents
        /// the drawing color.
        /// </param>
        public MC2Fill(Color color, Brush brush, FillType type)
            : base(color, brush, type)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object of the specified color using a solid fill.
        /// </summary>
        /// <param name="color">
        /// A <see cref="System.Drawing.Color">Color</see> instance that is used as the
        /// base color.
        /// </param>
        public MC2Fill(Color color)
            : base(color)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object of the specified color, using the
        ///  specified angle.
        /// </summary>
        /// <param name="color1">
        /// The starting <see cref="System.Drawing.Color"/> instance that is used for the
        /// horizontal gradient near X = 0.
        /// </param>
        /// <param name="color2">
        /// The ending <see cref="System.Drawing.Color"/> instance that is used for the
        /// horizontal gradient near X = 1.
        /// </param>
        /// <param name="angle">
        /// The angle in degrees that will be used for the gradient.  This angle is relative
        /// to the horizontal axis, so an angle of +90 degrees would represent a vertical gradient.
        /// </param>
        public MC2Fill(Color color1, Color color2, float angle)
            : base(color1, color2, angle)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object of the specified color using a gradient
        ///  with an angle of 90 degrees (left to right).
        /// </summary>
        /// <param name="color1">
        /// The starting <see cref="System.Drawing.Color"/> instance that is used for the
        /// left side gradient.
        /// </param>
        /// <param name="color2">
        /// The ending <see cref="System.Drawing.Color"/> instance that is used for the
        /// right side gradient.
        /// </param>
        public MC2Fill(Color color1, Color color2)
            : base(color1, color2)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object with the specified colors using a multi-
        ///  color gradient and an adefault angle of 90.
        /// </summary>
        /// <param name="color1">
        /// The first <see cref="System.Drawing.Color"/> value in the gradient
        /// </param>.
        /// <param name="color2">
        /// The second <see cref="System.Drawing.Color"/> value in the gradient
        /// </param>.
        /// <param name="color3">
        /// The third <see cref="System.Drawing.Color"/> value in the gradient
        /// </param>.
        /// <remarks>In this version of the constructor, the two middle color values are blended
        //// uniformly between the first and last values</remarks>
        public MC2Fill(Color color1, Color color2, Color color3)
            : base(color1, color2, color3)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object with the specified colors using a multi-
        ///  color gradient and an arbitrary angle of orientation.
        /// </summary>
        /// <param name="color1">
        /// The first <see cref="System.Drawing.Color"/> value in the gradient
        /// </param>.
        /// <param name="color2">
        /// The second <see cref="System.Drawing.Color"/> value in the gradient
        /// </param>.
        /// <param name="color3">
        /// The third <see cref="System.Drawing.Color"/> value in the gradient
        /// </param>.
        /// <param name="angle">The angle of the gradient, in degrees.  Zero degrees is horizontal/</param>
        /// <remarks>In this version of the constructor, the two middle color values are blended
        //// uniformly between the first and last values</remarks>
        public MC2Fill(Color color1, Color color2, Color color3, float angle)
            : base(color1, color2, color3, angle)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object using the specified <see cref="System.Drawing.Drawing2D.ColorBlend"/> with an
        /// angle of 90 degrees.
        /// </summary>
        public MC2Fill(System.Drawing.Drawing2D.ColorBlend blend)
            : base(blend)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object using the specified
        ///  <see cref="System.Drawing.Drawing2D.ColorBlend"/> using the specified angle.
        /// </summary>
        /// <param name="angle">The angle of the gradient, in degrees.  Zero degrees is horizontal</param>
        public MC2Fill(System.Drawing.Drawing2D.ColorBlend blend, float angle)
            : base(blend, angle)
        {
            return;
        }


        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object with the specified array of colors using a multicolor
        ///  gradient with equal intervals between colors and an angle of 90 degrees.
        /// </summary>
        /// <param name="colors">Array of <see cref="System.Drawing.Color"/> values.  Values are evenly
        /// distributed from beginning to end.</param>
        public MC2Fill(Color[] colors)
            : base(colors)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object with the specified array of colors using a multicolor
        ///  gradient with equal intervals between colors and an arbitrary angle.
        /// </summary>
        /// <param name="colors">Array of <see cref="System.Drawing.Color"/> values.  Values are evenly
        /// distributed from beginning to end.</param>
        /// <param name="angle">The angle of the gradient, in degrees.  Zero degrees is horizontal</param>
        public MC2Fill(Color[] colors, float angle)
            : base(colors, angle)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object with the specified array of colors and the
        ///  specified relative positions (0.0-1.0) in a interval using a multicolor
        ///  gradient with an angle of 90 degrees.
        /// </summary>
        /// <param name="colors">Array of <see cref="System.Drawing.Color"/> values.</param>
        /// <param name="positions">Array of float values (0.0-1.0) that specify the relative position
        /// of each color along the gradient.</param>
        public MC2Fill(Color[] colors, float[] positions)
            : base(colors, positions)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object with the specified array of colors and the
        ///  specified relative positions (0.0-1.0) in a interval using a multicolor
        ///  gradient with an arbitrary angle.
        /// </summary>
        /// <param name="colors">Array of <see cref="System.Drawing.Color"/> values.</param>
        /// <param name="positions">Array of float values (0.0-1.0) that specify the relative position
        /// of each color along the gradient.</param>
        /// <param name="angle">The angle of the gradient, in degrees.  Zero degrees is horizontal</param>
        public MC2Fill(Color[] colors, float[] positions, float angle)
            : base(colors, positions, angle)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object using the specified
        ///  <see cref="System.Drawing.Image"/> instance.
        /// </summary>
        /// <param name="image">
        /// A <see cref="System.Drawing.Image"/> instance that defines the image to be used as the
        /// fill brush.
        /// </param>
        /// <param name="wrapMode">
        /// The <see cref="System.Drawing.Drawing2D.WrapMode"/> enumeration member that determines
        /// how the image will be tiled if the planned area is larger than the image.
        /// </param>
        public MC2Fill(Image image, System.Drawing.Drawing2D.WrapMode wrapMode)
            : base(image, wrapMode)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object using the specified
        ///  <see cref="System.Drawing.Brush"/> instance.
        /// </summary>
        /// <param name="brush">
        /// A <see cref="System.Drawing.Brush"/> instance that defines the brush to be used as the
        /// fill.
        /// </param>
        /// <remarks>
        /// This version of the constructor will stretch the brush as needed to fit the
        /// filled area.  Use the isScaled=true overridden version of this construction to
        /// avoid any stretching.
        /// </remarks>
        public MC2Fill(Brush brush)
            : base(brush)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object using the specified
        ///  <see cref="System.Drawing.Brush"/> instance and a specification of
        ///  whether or not to scale the image.
        /// </summary>
        /// <param name="brush">
        /// A <see cref="System.Drawing.Brush"/> instance that defines the brush to be used as the
        /// fill.
        /// </param>
        /// <param name="isScaled">
        /// True to scale (stretch) the brush as necessary to fill the planned area, false to
        /// simply repeat the brush area and not stretch it.</param>
        public MC2Fill(Brush brush, bool isScaled)
            : base(brush, isScaled)
        {
            return;
        }

        /// <summary>
        ///  Construct a <see cref="MC2Fill"/> object using the specified
        ///  <see cref="System.Drawing.Brush"/> instance and absolute alignment position
        /// </summary>
        /// <param name="brush">
        /// A <see cref="System.Drawing.Brush"/> instance that defines the brush to be used as the
        /// fill.
        /// </param>
        /// <param name="alignH">
        /// An <see cref="AlignH"/> enum that specifies the horizontal alignment of the
        /// top/left corner of the fill image in relation to the target fill area.
        /// </param>
        /// <param name="alignV">
        /// An <see cref="AlignV"/> enum that specifies the vertical alignment of the
        /// top/left corner of the fill image in relation to the target fill area.
        /// </param>
        /// <remarks>
        /// The <see cref="Brush"/> image will be displayed using absolute alignment (no stretch).
        /// </remarks>
        public MC2Fill(Brush brush, AlignH alignH, AlignV alignV)
            : base(brush, alignH, alignV)
        {
            return;
        }

        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The Fill object to be copied.</param>
        public MC2Fill(Fill rhs)
            : base(rhs)
        {
            return;
        }
        #endregion

        /// <summary>
        /// Draw the background and foreground images which compose the Fill to the specified graphics device.
        /// </summary>
        /// <param name="g">The graphics device to which the fill should be drawn.</param>
        /// <param name="rect">The <see cref="System.Drawing.RectangleF">RectangleF</see> structure representing the rectangular area in
        /// which to draw.</param>
        public new void Draw( Graphics g, RectangleF rect, PointPair pt )
        {
            // The base fill is painted first so that the foreground image lands over it rather
            // than being covered.
            base.Draw( g, rect, pt );

            // The image obeys the same IsVisible flag as the base fill, so hiding the fill hides
            // the image too.
            if (IsVisible && _fgImage != null)
            {
                // Puts the image's right edge 40 pixels inside the right border of the area; for
                // example a 600 wide area at Left 0 with a 100 wide image gives a left edge of
                // 460.
                float foreLeft = rect.Right - _fgImage.Width - 40;
                // The top edge is always 40 pixels below the area top, with no check against the
                // bottom, so an area shorter than the image plus 40 spills the image below it.
                float foreTop = rect.Top + 40;
                // Keeps the left edge inside the area when the image is wider than the space left,
                // in which case the image spills past the right border instead.
                if (foreLeft < rect.Left)
                    foreLeft = rect.Left;
                // Drawn at its own size with no scaling or clipping to rect.
                g.DrawImage(_fgImage,
                    foreLeft,
                    foreTop);
            }
        }
    }
}
