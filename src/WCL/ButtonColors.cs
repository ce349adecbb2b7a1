using System;
using System.Drawing;

namespace WCL
{
	/// <summary>
	/// The colours of one button state: a vertical border gradient and the four fill colours of
	/// the two bands.
	/// </summary>
	public struct ButtonColors
	{
		public Color BorderColor1;
		public Color BorderColor2;
		public Color FillColor1;
		public Color FillColor2;
		public Color FillColor3;
		public Color FillColor4;
	}
}
