/*
 * A button that follows the mouse through three states (Normal, MouseOver, Pushed) and repaints
 * only when the state actually changes, leaving the painting to subclasses. Entering or releasing
 * gives MouseOver, a left press gives Pushed, and leaving gives Normal. Two helpers serve the
 * painting: one turns TextAlign into a StringFormat, and one builds a rounded-corner outline path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WCL
{
	/// <summary>
	/// Button that keeps its state from the mouse and repaints on each change. Subclasses paint
	/// the state.
	/// </summary>
	public class VistaButtonBase : Button
	{
		protected enum States
		{
			Normal,
			MouseOver,
			Pushed
		}

		protected States state = States.Normal;

		#region Overrides

		protected override void OnMouseEnter (EventArgs e)
		{
			base.OnMouseEnter (e);
			SetState (States.MouseOver);
		}

		protected override void OnMouseDown (MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Other buttons leave the state unchanged, so a right press keeps MouseOver.
			if (e.Button == MouseButtons.Left)
				SetState (States.Pushed);
		}

		protected override void OnMouseUp (MouseEventArgs e)
		{
			base.OnMouseUp (e);
			// Release always returns to MouseOver; the later OnMouseLeave sets Normal.
			SetState (States.MouseOver);
		}

		protected override void OnMouseLeave (EventArgs e)
		{
			base.OnMouseLeave (e);
			SetState (States.Normal);
		}

		#endregion

		#region Helpers

		private void SetState (States newState)
		{
			// Skipping an unchanged state avoids a repaint on every repeated event.
			if (state == newState)
				return;
			state = newState;
			Invalidate ();
		}

		/// <summary>
		/// A StringFormat placing the text as TextAlign says.
		/// </summary>
		protected StringFormat getAlignment ()
		{
			StringFormat sf = new StringFormat ();
			// For example, MiddleRight matches no left flag but matches a right flag, giving Far;
			// for line alignment it matches neither top nor bottom, giving Center.
			sf.Alignment = Align (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft,
			                      ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight);
			sf.LineAlignment = Align (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight,
			                          ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight);
			return sf;
		}

		private StringAlignment Align (ContentAlignment near, ContentAlignment far)
		{
			// Near is tested first; a TextAlign matching neither set falls through to Center.
			if ((TextAlign & near) != 0)
				return StringAlignment.Near;
			if ((TextAlign & far) != 0)
				return StringAlignment.Far;
			return StringAlignment.Center;
		}

		/// <summary>
		/// The outline from (0,0) to (width,height), its corners slightly rounded.
		/// </summary>
		protected GraphicsPath GetPath (int width, int height)
		{
			// Diameter of the corner arcs.
			int d = 4;
			// The arcs run clockwise from the top-left corner, and GraphicsPath joins each arc to
			// the previous one with a straight edge.
			GraphicsPath path = new GraphicsPath ();
			path.AddArc (0, 0, d, d, 180, 90);
			path.AddArc (width - d, 0, d, d, 270, 90);
			path.AddArc (width - d, height - d, d, d, 0, 90);
			path.AddArc (0, height - d, d, d, 90, 90);
			// Closing adds the left edge from the bottom-left arc back to the start.
			path.CloseFigure ();
			return path;
		}

		#endregion
	}
}
