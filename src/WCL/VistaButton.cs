/*
 * Paints a button with a two-tone glossy face whose colors follow the mouse state. The constructor
 * fills three ButtonColors sets, and OnPaint picks one from the inherited state field and layers a
 * gradient fill, a border, an opaque top half, a glow in the bottom half, then the text and focus
 * rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WCL
{
	public class VistaButton : VistaButtonBase
	{
		public ButtonColors NormalColors;
		public ButtonColors HoverColors;
		public ButtonColors PressedColors;


		#region Ctor

		public VistaButton ()
		{
			NormalColors.BorderColor1 = Color.FromArgb (142, 143, 143);
			NormalColors.BorderColor2 = Color.FromArgb (142, 143, 143);
			NormalColors.FillColor1 = Color.FromArgb (240, 240, 240);
			NormalColors.FillColor2 = Color.FromArgb (235, 235, 235);
			NormalColors.FillColor3 = Color.FromArgb (224, 224, 224);
			NormalColors.FillColor4 = Color.FromArgb (215, 215, 215);

			// Hover and pressed sets start from the normal set, and all six of their colors are
			// then overwritten below.
			HoverColors = NormalColors;
			PressedColors = NormalColors;

			HoverColors.BorderColor1 = Color.FromArgb (142, 143, 143);
			HoverColors.BorderColor2 = Color.FromArgb (142, 143, 143);
			HoverColors.FillColor1 = Color.FromArgb (255, 254, 227);
			HoverColors.FillColor2 = Color.FromArgb (255, 231, 151);
			HoverColors.FillColor3 = Color.FromArgb (254, 214, 101);
			HoverColors.FillColor4 = Color.FromArgb (255, 239, 179);

			PressedColors.BorderColor1 = Color.FromArgb (60, 127, 177);
			PressedColors.BorderColor2 = Color.FromArgb (60, 127, 177);
			PressedColors.FillColor1 = Color.FromArgb (221, 242, 252);
			PressedColors.FillColor2 = Color.FromArgb (215, 239, 252);
			PressedColors.FillColor3 = Color.FromArgb (189, 228, 250);
			PressedColors.FillColor4 = Color.FromArgb (171, 221, 248);
		}
		#endregion

		#region Overrides

		protected override void OnPaint (PaintEventArgs pevent)
		{
			ButtonColors c = NormalColors;

			if (state == States.MouseOver)
				c = HoverColors;

			// Pushed is tested after MouseOver, so the pressed colors win over the hover colors.
			if (state == States.Pushed)
				c = PressedColors;



			Rectangle r = new Rectangle (0,0, this.Width, this.Height);
			Rectangle r2 = r;

			LinearGradientBrush lgb;

			lgb = new LinearGradientBrush (new Point (0,0), new Point (0, this.Height), Color.White, Color.White);
			ColorBlend cb = new ColorBlend ();

			int alpha = 220;


			cb.Colors = new Color[] { Color.FromArgb (alpha, c.FillColor1),
		                                                        Color.FromArgb (alpha, c.FillColor2),
		                                                        Color.FromArgb (alpha, c.FillColor3),
		                                                        Color.FromArgb (alpha, c.FillColor4) };
			// The repeated 0.5 stop makes a hard break at mid-height: the top half blends
			// FillColor1 to FillColor2, and the bottom half blends FillColor3 to FillColor4, each
			// at alpha 220.
			cb.Positions = new float [] { 0.0f, 0.5f, 0.5f, 1.0f };
			lgb.InterpolationColors = cb;


			pevent.Graphics.FillRectangle (lgb, r2);

			lgb.Dispose ();

			lgb = new LinearGradientBrush (new Point (0,0), new Point (0, this.Height), c.BorderColor1, c.BorderColor2);
			Pen pen = new Pen (lgb);
			// Width-1 and Height-1 keep the right and bottom border edges inside the client area.
			pevent.Graphics.DrawPath (pen, GetPath(this.Width-1, this.Height-1));
			pen.Dispose ();
			lgb.Dispose ();

			// For a 100x30 button, r2 becomes (2,2,96,26), then its height is halved to 13, so the
			// top half covers y 2 to 15.
			r2.Inflate (-2, -2);
			r2.Height /= 2;


			lgb = new LinearGradientBrush (r2, c.FillColor1, c.FillColor2, LinearGradientMode.Vertical);

			pevent.Graphics.FillRectangle (lgb, r2);
			lgb.Dispose ();

			Rectangle rect = new Rectangle (0, this.Height, this.Width, this.Height/2);

			// For 100x30, rect is (0,30,100,15) and rad is 101, so the ellipse is
			// (-1,-13,101,101), centred near the bottom edge for a glow rising from below.
			int rad = (int) Math.Sqrt (rect.Width*rect.Width + rect.Height*rect.Height);
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse (rect.X - (rad - rect.Width), rect.Y - (rad - rect.Height) /2 , rad, rad);

			SolidBrush sb = new SolidBrush (c.FillColor3);
			// Moves r2 to the lower half, y 15 to 28 in the example, laid over a solid FillColor3
			// base.
			r2.Y += r2.Height;
			pevent.Graphics.FillRectangle (sb, r2);
			sb.Dispose ();

			PathGradientBrush pgb = new PathGradientBrush (path);
			pgb.FocusScales = new PointF (0.2f, 0.2f);
			pgb.CenterColor = c.FillColor4;
			pgb.SurroundColors = new Color[]{ c.FillColor3 };
			pevent.Graphics.FillRectangle(pgb, r2);
			pgb.Dispose ();
			path.Dispose ();

			StringFormat sf = getAlignment ();
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

			RectangleF rf = r;
			// The text sits 4 pixels in from every edge, trims with an ellipsis, and shows
			// ampersand hotkeys as underlines.
			rf.Inflate (-4, -4);

			SolidBrush brush = new SolidBrush (this.ForeColor);
			pevent.Graphics.DrawString (this.Text, this.Font, brush, rf, sf);

			brush.Dispose ();

			if (this.Focused)
			{
				Rectangle r1 = r;
				r1.Inflate (-3, -3);
				ControlPaint.DrawFocusRectangle (pevent.Graphics, r1);
			}

		}

		#endregion
	}
}
