/*
 * Draws a button to a bitmap after each simulated mouse event and checks that the upper band shows
 * the fill colours for that state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WCL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControlLibrary.Tests
{
    public class VistaButtonTests
    {
        /// <summary>
        /// Exposes the protected mouse handlers so state changes happen without real input.
        /// </summary>
        class MouseButton : VistaButton
        {
            public void Hover() { OnMouseEnter(EventArgs.Empty); }
            public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)); }
            public void Release() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)); }
            public void Exit() { OnMouseLeave(EventArgs.Empty); }
        }

        // The middle of the upper band blends its first two fill colours.
        static void AssertUpperBand(MouseButton button, ButtonColors expected)
        {
            using (Bitmap bitmap = new Bitmap(button.Width, button.Height))
            {
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, button.Width, button.Height));
                // For a 30-pixel-high button, y = 8 lies inside the upper band.
                Color pixel = bitmap.GetPixel(button.Width / 2, 8);
                // Allows 8 levels per channel around the integer mean of the two fills, to absorb
                // gradient and rounding differences.
                Assert.InRange(pixel.R - (expected.FillColor1.R + expected.FillColor2.R) / 2, -8, 8);
                Assert.InRange(pixel.G - (expected.FillColor1.G + expected.FillColor2.G) / 2, -8, 8);
                Assert.InRange(pixel.B - (expected.FillColor1.B + expected.FillColor2.B) / 2, -8, 8);
            }
        }

        [Fact]
        public void PaintsTheColoursOfTheMouseState()
        {
            MouseButton button = new MouseButton();
            button.Size = new Size(100, 30);
            // The sequence follows a full click: normal, hover, pressed, back to hover on release,
            // then normal after leaving.
            AssertUpperBand(button, button.NormalColors);
            button.Hover();
            AssertUpperBand(button, button.HoverColors);
            button.Press();
            AssertUpperBand(button, button.PressedColors);
            button.Release();
            AssertUpperBand(button, button.HoverColors);
            button.Exit();
            AssertUpperBand(button, button.NormalColors);
        }
    }
}
