// Stand-in for the NinjaTrader 8 platform (the host program, not rebuilt here): the Indicator and
// Strategy classes that scripts derive from, and the platform's own indicators that this
// project calls (HMA, ATR, MAX, MIN, Bollinger), computing their usual formulas.
using System;
using System.Windows.Media;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		private HMA[] cacheHMA;
		private ATR[] cacheATR;
		private MAX[] cacheMAX;
		private MIN[] cacheMIN;
		private Bollinger[] cacheBollinger;

		public HMA HMA(ISeries<double> input, int period)
		{
			return Cached(ref cacheHMA, input, i => i.Period == period, () => new HMA { Period = period });
		}

		public ATR ATR(int period)
		{
			return ATR(Input, period);
		}

		public ATR ATR(ISeries<double> input, int period)
		{
			return Cached(ref cacheATR, input, i => i.Period == period, () => new ATR { Period = period });
		}

		public MAX MAX(ISeries<double> input, int period)
		{
			return Cached(ref cacheMAX, input, i => i.Period == period, () => new MAX { Period = period });
		}

		public MIN MIN(ISeries<double> input, int period)
		{
			return Cached(ref cacheMIN, input, i => i.Period == period, () => new MIN { Period = period });
		}

		public Bollinger Bollinger(ISeries<double> input, double numStdDev, int period)
		{
			return Cached(ref cacheBollinger, input, i => i.NumStdDev == numStdDev && i.Period == period, () => new Bollinger { NumStdDev = numStdDev, Period = period });
		}

		private T Cached<T>(ref T[] cache, ISeries<double> input, Func<T, bool> sameParameters, Func<T> create) where T : IndicatorBase
		{
			if (cache != null)
				foreach (T indicator in cache)
					if (indicator.EqualsInput(input) && sameParameters(indicator))
						return indicator;
			return CacheIndicator(create(), input, ref cache);
		}

		/// <summary>Number of bars a period-based indicator can look back at this bar.</summary>
		protected int Window(int period)
		{
			return Math.Max(1, Math.Min(CurrentBar + 1, period));
		}

		protected void AddLine(string name)
		{
			AddPlot(new Stroke(Brushes.Goldenrod, 1), PlotStyle.Line, name);
		}
	}

	/// <summary>Hull moving average: WMA(2 x WMA(n/2) - WMA(n)) over the square root of n.</summary>
	public class HMA : Indicator
	{
		private Series<double> diff;

		public int Period { get; set; }

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
				AddLine("HMA");
			else if (State == State.DataLoaded)
				diff = new Series<double>(this);
		}

		protected override void OnBarUpdate()
		{
			diff[0] = 2 * Wma(Input, Period / 2) - Wma(Input, Period);
			Value[0] = Wma(diff, (int)Math.Sqrt(Period));
		}

		private double Wma(ISeries<double> series, int period)
		{
			int n = Window(period);
			double sum = 0;
			for (int k = 0; k < n; k++)
				sum += (n - k) * series[k];
			return sum / (n * (n + 1) / 2.0);
		}
	}

	/// <summary>Average true range: the true range averaged over the period.</summary>
	public class ATR : Indicator
	{
		public int Period { get; set; }

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
				AddLine("ATR");
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar == 0)
			{
				Value[0] = High[0] - Low[0];
				return;
			}
			double trueRange = Math.Max(High[0] - Low[0], Math.Max(Math.Abs(High[0] - Close[1]), Math.Abs(Low[0] - Close[1])));
			int n = Window(Period);
			Value[0] = ((n - 1) * Value[1] + trueRange) / n;
		}
	}

	/// <summary>Highest or lowest input value over the period, the current bar included.</summary>
	public abstract class Extreme : Indicator
	{
		public int Period { get; set; }

		protected abstract double Pick(double a, double b);

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
				AddLine(GetType().Name);
		}

		protected override void OnBarUpdate()
		{
			double value = Input[0];
			for (int k = 1; k < Window(Period); k++)
				value = Pick(value, Input[k]);
			Value[0] = value;
		}
	}

	public class MAX : Extreme
	{
		protected override double Pick(double a, double b) { return Math.Max(a, b); }
	}

	public class MIN : Extreme
	{
		protected override double Pick(double a, double b) { return Math.Min(a, b); }
	}

	/// <summary>Bollinger bands: the SMA of the period, plus and minus NumStdDev standard deviations.</summary>
	public class Bollinger : Indicator
	{
		public double NumStdDev { get; set; }
		public int Period { get; set; }
		public Series<double> Upper { get { return Values[0]; } }
		public Series<double> Middle { get { return Values[1]; } }
		public Series<double> Lower { get { return Values[2]; } }

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				AddLine("Upper band");
				AddLine("Middle band");
				AddLine("Lower band");
			}
		}

		protected override void OnBarUpdate()
		{
			int n = Window(Period);
			double sum = 0, squares = 0;
			for (int k = 0; k < n; k++)
				sum += Input[k];
			double sma = sum / n;
			for (int k = 0; k < n; k++)
				squares += (Input[k] - sma) * (Input[k] - sma);
			double stdDev = Math.Sqrt(squares / n);
			Upper[0] = sma + NumStdDev * stdDev;
			Middle[0] = sma;
			Lower[0] = sma - NumStdDev * stdDev;
		}
	}
}

namespace NinjaTrader.NinjaScript.Strategies
{
	public partial class Strategy : NinjaTrader.Gui.NinjaScript.StrategyRenderBase
	{
		private Indicators.Indicator indicatorFactory;

		/// <summary>Makes the strategy's indicators, as children of the strategy.</summary>
		protected Indicators.Indicator indicator
		{
			get { return indicatorFactory ?? (indicatorFactory = new Indicators.Indicator { factoryOwner = this }); }
		}

		public Indicators.MAX MAX(int period)
		{
			return indicator.MAX(Input, period);
		}

		public Indicators.MIN MIN(int period)
		{
			return indicator.MIN(Input, period);
		}

		public Indicators.Bollinger Bollinger(double numStdDev, int period)
		{
			return indicator.Bollinger(Input, numStdDev, period);
		}
	}
}
