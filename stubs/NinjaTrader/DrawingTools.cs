// Stand-in for the NinjaTrader 8 platform (the host program, not rebuilt here): Draw keeps each
// drawing object of a script by its tag (kind, text, bar, price); nothing is rendered.
using System;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class DrawingTool
	{
		public string Tag { get; set; }
		public string Kind { get; set; }
		public string Text { get; set; }
		public int Bar { get; set; }
		public double Price { get; set; }
	}

	public static class Draw
	{
		public static DrawingTool TextFixed(NinjaScriptBase owner, string tag, string text, TextPosition textPosition, Brush textBrush, SimpleFont font, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			// Kept here at the current bar with no price, whereas the platform's TextFixed is
			// pinned to a corner of the chart panel and has no bar or price anchor.
			return Keep(owner, tag, "TextFixed " + textPosition, text, 0, double.NaN);
		}

		public static DrawingTool Text(NinjaScriptBase owner, string tag, bool isAutoScale, string text, int barsAgo, double y, int yPixelOffset, Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return Keep(owner, tag, "Text", text, barsAgo, y);
		}

		public static DrawingTool TriangleUp(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Keep(owner, tag, "TriangleUp", null, barsAgo, y);
		}

		public static DrawingTool TriangleDown(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Keep(owner, tag, "TriangleDown", null, barsAgo, y);
		}

		public static DrawingTool ArrowUp(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Keep(owner, tag, "ArrowUp", null, barsAgo, y);
		}

		public static DrawingTool ArrowDown(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Keep(owner, tag, "ArrowDown", null, barsAgo, y);
		}

		/// <summary>Kept at its end point; the start point is in the text.</summary>
		public static DrawingTool Line(NinjaScriptBase owner, string tag, bool isAutoScale, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Keep(owner, tag, "Line", "from bar " + (owner.CurrentBar - startBarsAgo) + " @ " + startY, endBarsAgo, endY);
		}

		/// <summary>Kept at the bar of its start time; the time span is in the text.</summary>
		public static DrawingTool RegionHighlightX(NinjaScriptBase owner, string tag, DateTime startTime, DateTime endTime, Brush brush, Brush areaBrush, int areaOpacity)
		{
			int bar = owner.Bars.GetBar(startTime);
			return Keep(owner, tag, "RegionHighlightX", startTime + " - " + endTime, owner.CurrentBar - bar, double.NaN);
		}

		private static DrawingTool Keep(NinjaScriptBase owner, string tag, string kind, string text, int barsAgo, double price)
		{
			DrawingTool tool = new DrawingTool { Tag = tag, Kind = kind, Text = text, Bar = owner.CurrentBar - barsAgo, Price = price };
			owner.DrawObjects[tag] = tool;
			return tool;
		}
	}
}
