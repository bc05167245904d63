// Stand-in for the NinjaTrader 8 platform (the host program, not rebuilt here): the chart and
// property-grid types that the scripts name. No chart is drawn here; WPF itself is the real one.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;

namespace NinjaTrader.Gui
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CategoryOrderAttribute : Attribute
	{
		public CategoryOrderAttribute(string category, int order) { Category = category; Order = order; }

		public string Category { get; private set; }
		public int Order { get; private set; }
	}

	public enum PlotStyle { Line, Dot, Bar, Hash, Square, TriangleUp, TriangleDown }

	public enum DashStyleHelper { Solid, Dash, DashDot, DashDotDot, Dot }

	public class Stroke
	{
		public Stroke(Brush brush, float width) { Brush = brush; Width = width; }

		public Brush Brush { get; set; }
		public float Width { get; set; }
	}

	/// <summary>Saves brushes in a workspace as text and reads them back.</summary>
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return new BrushConverter().ConvertToInvariantString(brush);
		}

		public static Brush StringToBrush(string text)
		{
			return (Brush)new BrushConverter().ConvertFromInvariantString(text);
		}
	}
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public SimpleFont(string family, double size) { Family = family; Size = size; }

		public string Family { get; set; }
		public double Size { get; set; }
		public bool Bold { get; set; }
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification { Left, Right, Overlay }

	/// <summary>The chart that hosts the script; its dispatcher is the thread that started the run.</summary>
	public class ChartControl
	{
		public Dispatcher Dispatcher { get; } = Dispatcher.CurrentDispatcher;
	}

	public class ChartScale { }

	public class ChartPanel
	{
		public int H { get; set; }
	}

	public class ChartBars
	{
		public ChartBars(Bars bars) { Bars = bars; }

		public Bars Bars { get; private set; }
		public int Count { get { return Bars.Count; } }
	}
}

namespace NinjaTrader.Gui.NinjaScript
{
	/// <summary>No renderer runs here: RenderTarget stays null and OnRender is never called by the host.</summary>
	public abstract class IndicatorRenderBase : IndicatorBase
	{
		public SharpDX.Direct2D1.RenderTarget RenderTarget { get; protected set; }
		public Chart.ChartPanel ChartPanel { get; protected set; }

		public virtual void OnRenderTargetChanged() { }

		protected virtual void OnRender(Chart.ChartControl chartControl, Chart.ChartScale chartScale) { }
	}

	public abstract class StrategyRenderBase : StrategyBase
	{
		public ObservableCollection<FrameworkElement> UserControlCollection { get; } = new ObservableCollection<FrameworkElement>();
	}
}
