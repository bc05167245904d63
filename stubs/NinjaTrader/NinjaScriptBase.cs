// Stand-in for the NinjaTrader 8 platform (the host program, not rebuilt here): the script base
// classes with the state walk, the bar loop, per-bar series, cached child indicators, orders,
// drawing objects, sounds and mails, written from the calls that this project's scripts make.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript
{
	/// <summary>
	/// Plays only the historical half of the NinjaTrader 8 host. Run walks the states once, without
	/// NinjaTrader's Transition state, and calls OnBarUpdate once per primary bar whatever
	/// Calculate is set to. Before each update, the child indicators catch up to the caller's bar.
	/// Orders, drawings, sounds and mails are only written to lists that tests read.
	/// </summary>
	public enum State { SetDefaults, Configure, DataLoaded, Historical, Realtime, Terminated }

	public enum Calculate { OnBarClose, OnEachTick, OnPriceChange }

	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute { }

	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }
		T GetValueAt(int barIndex);
	}

	internal interface IOwnedSeries
	{
		NinjaScriptBase Owner { get; }
	}

	/// <summary>One value per bar of its owner; [barsAgo] counts back from the owner's current bar.</summary>
	public class Series<T> : ISeries<T>, IOwnedSeries
	{
		private readonly List<T> values = new List<T>();
		private readonly List<bool> set = new List<bool>();

		public Series(NinjaScriptBase owner) { Owner = owner; }

		public NinjaScriptBase Owner { get; private set; }

		public T this[int barsAgo]
		{
			get { return GetValueAt(Owner.CurrentBar - barsAgo); }
			set
			{
				int index = Owner.CurrentBar - barsAgo;
				while (values.Count <= index) { values.Add(default(T)); set.Add(false); }
				values[index] = value;
				set[index] = true;
			}
		}

		public T GetValueAt(int barIndex)
		{
			// A bar before the first one gives default(T) here, where NinjaTrader stops the script
			// with an out-of-range index error.
			return barIndex >= 0 && barIndex < values.Count ? values[barIndex] : default(T);
		}

		public bool IsValidDataPoint(int barsAgo)
		{
			int index = Owner.CurrentBar - barsAgo;
			return index >= 0 && index < set.Count && set[index];
		}
	}

	/// <summary>A read-only view of bar data (prices, times or an indicator's input) at the owner's bar.</summary>
	internal class BarSeries<T> : ISeries<T>, IOwnedSeries
	{
		private readonly Func<int, T> valueAt;

		public BarSeries(NinjaScriptBase owner, Func<int, T> valueAt) { Owner = owner; this.valueAt = valueAt; }

		public NinjaScriptBase Owner { get; private set; }

		public T this[int barsAgo] { get { return GetValueAt(Owner.CurrentBar - barsAgo); } }

		public T GetValueAt(int barIndex) { return barIndex >= 0 ? valueAt(barIndex) : default(T); }
	}

	public abstract class NinjaScriptBase
	{
		private readonly List<IndicatorBase> children = new List<IndicatorBase>();
		private readonly Series<Brush> barBrushes, candleOutlineBrushes, backBrushesAll;
		private ISeries<double> input;
		private int lastUpdatedBar = -1;
		private bool isFirstTickOfBar;

		public readonly Dictionary<string, DrawingTool> DrawObjects = new Dictionary<string, DrawingTool>();
		public readonly List<string> PlayedSounds = new List<string>();
		public readonly List<string> SentMails = new List<string>();

		protected NinjaScriptBase()
		{
			barBrushes = new Series<Brush>(this);
			candleOutlineBrushes = new Series<Brush>(this);
			backBrushesAll = new Series<Brush>(this);
			Open = new BarSeries<double>(this, i => Bars.GetOpen(i));
			High = new BarSeries<double>(this, i => Bars.GetHigh(i));
			Low = new BarSeries<double>(this, i => Bars.GetLow(i));
			Close = new BarSeries<double>(this, i => Bars.GetClose(i));
			Time = new BarSeries<DateTime>(this, i => Bars.GetTime(i));
			SetState(State.SetDefaults);
		}

		public State State { get; private set; }
		public Calculate Calculate { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool DrawHorizontalGridLines { get; set; }
		public bool DrawVerticalGridLines { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public ScaleJustification ScaleJustification { get; set; }

		public Bars[] BarsArray { get; private set; }
		public int[] CurrentBars { get; private set; }
		public Bars Bars { get { return BarsArray[0]; } }
		public BarsPeriod BarsPeriod { get { return Bars.BarsPeriod; } }
		public int CurrentBar { get { return CurrentBars == null ? -1 : CurrentBars[0]; } }
		/// <summary>The series whose bar is being processed: always the primary (0), as only its bars call OnBarUpdate here.</summary>
		public int BarsInProgress { get; }
		public int Count { get { return Bars.Count; } }
		public bool IsFirstTickOfBar { get { return isFirstTickOfBar; } }
		public ChartBars ChartBars { get; internal set; }
		public ChartControl ChartControl { get; internal set; }

		public ISeries<double> Open { get; private set; }
		public ISeries<double> High { get; private set; }
		public ISeries<double> Low { get; private set; }
		public ISeries<double> Close { get; private set; }
		public ISeries<DateTime> Time { get; private set; }
		public ISeries<double> Input { get { return input ?? Close; } }

		public Brush BarBrush { get { return barBrushes[0]; } set { barBrushes[0] = value; } }
		public Brush CandleOutlineBrush { get { return candleOutlineBrushes[0]; } set { candleOutlineBrushes[0] = value; } }
		public Brush BackBrushAll { get { return backBrushesAll[0]; } set { backBrushesAll[0] = value; } }

		protected virtual void OnStateChange() { }
		protected virtual void OnBarUpdate() { }
		protected virtual void OnMarketData(MarketDataEventArgs marketDataUpdate) { }

		/// <summary>
		/// The host's part: walks the states and feeds every bar of the file to the script, as a
		/// chart does with historical data; without a chart (a backtest) ChartBars and ChartControl stay null.
		/// </summary>
		public void Run(Bars bars, bool onChart = true)
		{
			BarsArray = new[] { bars };
			CurrentBars = new[] { -1 };
			ChartBars = onChart ? new ChartBars(bars) : null;
			ChartControl = onChart ? new ChartControl() : null;
			SetState(State.Configure);
			SetState(State.DataLoaded);
			SetState(State.Historical);
			for (int i = 0; i < bars.Count; i++)
			{
				// Each series moves on to its last bar that has closed by the primary bar's time.
				for (int k = 0; k < BarsArray.Length; k++)
					while (CurrentBars[k] + 1 < BarsArray[k].Count && BarsArray[k].GetTime(CurrentBars[k] + 1) <= bars.GetTime(i))
						BarsArray[k].CurrentBar = ++CurrentBars[k];
				OnMarketData(new MarketDataEventArgs { Time = bars.GetTime(i) });
				Update();
			}
			SetState(State.Realtime);
			SetState(State.Terminated);
		}

		private void SetState(State state)
		{
			State = state;
			OnStateChange();
			if (state >= State.Realtime)
				foreach (IndicatorBase child in children)
					child.SetState(state);
		}

		private void Update()
		{
			foreach (IndicatorBase child in children.ToArray())
				child.CatchUp(TargetFor(child.Bars));
			// Each bar is one update here (its close), so every update is the bar's first tick.
			isFirstTickOfBar = CurrentBar != lastUpdatedBar;
			lastUpdatedBar = CurrentBar;
			OnBarUpdate();
		}

		private void CatchUp(int target)
		{
			while (CurrentBars[0] < target)
			{
				CurrentBars[0]++;
				Update();
			}
		}

		private int TargetFor(Bars bars)
		{
			int k = Array.IndexOf(BarsArray, bars);
			return k >= 0 ? CurrentBars[k] : bars.CurrentBar;
		}

		/// <summary>Joins a child indicator to this script: it runs on its input's bars, up to this script's bar.</summary>
		internal void AddChild(IndicatorBase child, ISeries<double> source)
		{
			Bars bars = source as Bars ?? ((IOwnedSeries)source).Owner.Bars;
			child.BarsArray = new[] { bars };
			child.CurrentBars = new[] { -1 };
			child.input = new BarSeries<double>(child, source.GetValueAt);
			child.ChartBars = ChartBars;
			child.ChartControl = ChartControl;
			children.Add(child);
			child.SetState(State.Configure);
			child.SetState(State.DataLoaded);
			child.SetState(State.Historical);
			child.CatchUp(TargetFor(bars));
		}

		public void AddDataSeries(BarsPeriodType barsPeriodType, int barsPeriodValue)
		{
			if (State != State.Configure)
				throw new InvalidOperationException("AddDataSeries can only be called in State.Configure, not in " + State + ".");
			if (barsPeriodType != BarsPeriodType.Minute)
				throw new NotSupportedException("Only minute series are built from the primary bars.");
			BarsArray = BarsArray.Concat(new[] { Bars.ToMinutes(barsPeriodValue) }).ToArray();
			CurrentBars = CurrentBars.Concat(new[] { -1 }).ToArray();
		}

		public int ToTime(DateTime time)
		{
			return time.Hour * 10000 + time.Minute * 100 + time.Second;
		}

		/// <summary>
		/// No sound is played, unlike NinjaTrader: only the file name is recorded, with the bar's
		/// time and number.
		/// </summary>
		public void PlaySound(string fileName)
		{
			PlayedSounds.Add(Stamp() + " " + fileName);
		}

		/// <summary>
		/// No mail is sent, unlike NinjaTrader: the recipient, subject and text are only recorded,
		/// with the bar stamp.
		/// </summary>
		public void SendMail(string to, string subject, string text)
		{
			SentMails.Add(Stamp() + " to " + to + " | " + subject + " | " + text);
		}

		public void TriggerCustomEvent(Action<object> customEvent, object state)
		{
			customEvent(state);
		}

		public void RemoveDrawObject(string tag)
		{
			DrawObjects.Remove(tag);
		}

		internal string Stamp()
		{
			return CurrentBar < 0 ? "(no bar)" : Time[0].ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " bar " + CurrentBar;
		}
	}

	public class Plot
	{
		public string Name { get; set; }
		public Stroke Stroke { get; set; }
		public PlotStyle PlotStyle { get; set; }
	}

	public abstract class IndicatorBase : NinjaScriptBase, ISeries<double>, IOwnedSeries
	{
		private ISeries<double> inputSource;
		internal NinjaScriptBase factoryOwner;

		public Series<double>[] Values { get; private set; } = new Series<double>[0];
		public Plot[] Plots { get; private set; } = new Plot[0];
		public Series<double> Value { get { return Values[0]; } }

		public double this[int barsAgo] { get { return Value[barsAgo]; } }

		public double GetValueAt(int barIndex) { return Value.GetValueAt(barIndex); }

		NinjaScriptBase IOwnedSeries.Owner { get { return this; } }

		public void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Plots = Plots.Concat(new[] { new Plot { Name = name, Stroke = stroke, PlotStyle = plotStyle } }).ToArray();
			Values = Values.Concat(new[] { new Series<double>(this) }).ToArray();
		}

		public bool EqualsInput(ISeries<double> input)
		{
			return ReferenceEquals(inputSource, input);
		}

		/// <summary>Keeps a new child indicator in the factory's cache and joins it to the calling script.</summary>
		protected T CacheIndicator<T>(T indicator, ISeries<double> input, ref T[] cache) where T : IndicatorBase
		{
			indicator.inputSource = input;
			(factoryOwner ?? this).AddChild(indicator, input);
			cache = (cache ?? new T[0]).Concat(new[] { indicator }).ToArray();
			return indicator;
		}
	}

	public abstract class StrategyBase : NinjaScriptBase
	{
		public readonly List<string> OrderLog = new List<string>();
		public readonly List<IndicatorBase> ChartIndicators = new List<IndicatorBase>();

		public Position Position { get; } = new Position();
		/// <summary>
		/// Nothing here reads this flag, so a position is never closed at the session end as
		/// NinjaTrader does when it is true.
		/// </summary>
		public bool IsExitOnSessionCloseStrategy { get; set; } = true;

		public void AddChartIndicator(IndicatorBase indicator)
		{
			ChartIndicators.Add(indicator);
		}

		/// <summary>
		/// These settings are only logged and never close a position here, unlike NinjaTrader,
		/// which submits the matching stop and target orders.
		/// </summary>
		public void SetStopLoss(CalculationMode mode, double value) { OrderLog.Add("StopLoss " + mode + " " + value); }
		public void SetTrailStop(CalculationMode mode, double value) { OrderLog.Add("TrailStop " + mode + " " + value); }
		public void SetProfitTarget(CalculationMode mode, double value) { OrderLog.Add("ProfitTarget " + mode + " " + value); }

		public void EnterLong(int quantity, string signalName) { Enter(MarketPosition.Long, quantity, signalName); }
		public void EnterShort(int quantity, string signalName) { Enter(MarketPosition.Short, quantity, signalName); }
		public void ExitLong() { ExitLong(Position.Quantity); }
		public void ExitShort() { ExitShort(Position.Quantity); }

		public void ExitLong(int quantity)
		{
			if (Position.MarketPosition == MarketPosition.Long)
				Fill("Sell", quantity, "");
		}

		public void ExitShort(int quantity)
		{
			if (Position.MarketPosition == MarketPosition.Short)
				Fill("BuyToCover", quantity, "");
		}

		/// <summary>One entry per direction; an opposite position is closed first (a reversal).</summary>
		private void Enter(MarketPosition side, int quantity, string signalName)
		{
			if (Position.MarketPosition == side)
				return;
			if (Position.MarketPosition != MarketPosition.Flat)
				Fill(side == MarketPosition.Long ? "BuyToCover" : "Sell", Position.Quantity, signalName);
			Fill(side == MarketPosition.Long ? "Buy" : "SellShort", quantity, signalName);
		}

		/// <summary>Market orders fill at the close of the bar being processed.</summary>
		private void Fill(string action, int quantity, string signalName)
		{
			// On historical bars NinjaTrader by default fills a market order at the next bar's
			// open, not at this bar's close as done here.
			if (action == "Buy" || action == "SellShort")
			{
				Position.MarketPosition = action == "Buy" ? MarketPosition.Long : MarketPosition.Short;
				Position.Quantity = quantity;
				Position.AveragePrice = Close[0];
			}
			else
			{
				quantity = Math.Min(quantity, Position.Quantity);
				Position.Quantity -= quantity;
				if (Position.Quantity == 0)
				{
					Position.MarketPosition = MarketPosition.Flat;
					Position.AveragePrice = 0;
				}
			}
			OrderLog.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} @ {3} '{4}' -> {5} {6}",
				Stamp(), action, quantity, Close[0], signalName, Position.MarketPosition, Position.Quantity));
		}
	}
}
