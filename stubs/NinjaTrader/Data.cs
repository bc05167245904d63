// Stand-in for the NinjaTrader 8 platform (the host program, not rebuilt here): bar data, loaded
// from NinjaTrader's minute-bar export format "yyyyMMdd HHmmss;open;high;low;close;volume"
// (time = bar close), and minute series built from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript;

namespace NinjaTrader.Data
{
	public enum BarsPeriodType { Tick, Volume, Range, Second, Minute, Day, Week, Month, Year }

	public class BarsPeriod
	{
		public BarsPeriodType BarsPeriodType { get; set; }
		public int Value { get; set; }
	}

	public class MarketDataEventArgs : EventArgs
	{
		public DateTime Time { get; set; }
	}

	public class Bars : ISeries<double>
	{
		private readonly List<DateTime> times = new List<DateTime>();
		private readonly List<double> opens = new List<double>(), highs = new List<double>(), lows = new List<double>(), closes = new List<double>();

		/// <summary>The last bar that the run has reached on this series.</summary>
		internal int CurrentBar = -1;

		public BarsPeriod BarsPeriod { get; private set; }
		public Instrument Instrument { get; private set; }
		public int Count { get { return times.Count; } }

		/// <summary>The first bar of a calendar day starts a session.</summary>
		public bool IsFirstBarOfSession
		{
			get { return CurrentBar == 0 || (CurrentBar > 0 && times[CurrentBar].Date != times[CurrentBar - 1].Date); }
		}

		public DateTime GetTime(int index) { return times[index]; }

		/// <summary>The first bar that closes at or after the time; the last bar for a later time.</summary>
		public int GetBar(DateTime time)
		{
			for (int i = 0; i < Count; i++)
				if (times[i] >= time)
					return i;
			return Count - 1;
		}

		public double GetOpen(int index) { return opens[index]; }
		public double GetHigh(int index) { return highs[index]; }
		public double GetLow(int index) { return lows[index]; }
		public double GetClose(int index) { return closes[index]; }

		public double this[int barsAgo] { get { return GetValueAt(CurrentBar - barsAgo); } }

		public double GetValueAt(int barIndex) { return closes[barIndex]; }

		public static Bars Load(string path)
		{
			Bars bars = new Bars { Instrument = new Instrument { FullName = Path.GetFileNameWithoutExtension(path) } };
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim().Length == 0)
					continue;
				string[] f = line.Split(';');
				if (f.Length != 6)
					throw new FormatException("Not a bar line: " + line);
				bars.Add(DateTime.ParseExact(f[0].Trim(), "yyyyMMdd HHmmss", CultureInfo.InvariantCulture),
					Parse(f[1]), Parse(f[2]), Parse(f[3]), Parse(f[4]));
			}
			// The period is the smallest gap between two bars, in minutes.
			int minutes = int.MaxValue;
			for (int i = 1; i < bars.Count; i++)
				minutes = Math.Min(minutes, Math.Max(1, (int)(bars.times[i] - bars.times[i - 1]).TotalMinutes));
			bars.BarsPeriod = new BarsPeriod { BarsPeriodType = BarsPeriodType.Minute, Value = minutes == int.MaxValue ? 1 : minutes };
			return bars;
		}

		/// <summary>An n-minute series: each bar gathers the bars that close up to its n-minute end.</summary>
		internal Bars ToMinutes(int minutes)
		{
			Bars bars = new Bars { Instrument = Instrument, BarsPeriod = new BarsPeriod { BarsPeriodType = BarsPeriodType.Minute, Value = minutes } };
			for (int i = 0; i < Count; i++)
			{
				DateTime end = times[i].Date.AddMinutes(Math.Ceiling(times[i].TimeOfDay.TotalMinutes / minutes) * minutes);
				int last = bars.Count - 1;
				if (last >= 0 && bars.times[last] == end)
				{
					bars.highs[last] = Math.Max(bars.highs[last], highs[i]);
					bars.lows[last] = Math.Min(bars.lows[last], lows[i]);
					bars.closes[last] = closes[i];
				}
				else
					bars.Add(end, opens[i], highs[i], lows[i], closes[i]);
			}
			return bars;
		}

		private void Add(DateTime time, double open, double high, double low, double close)
		{
			times.Add(time);
			opens.Add(open);
			highs.Add(high);
			lows.Add(low);
			closes.Add(close);
		}

		private static double Parse(string text)
		{
			return double.Parse(text, CultureInfo.InvariantCulture);
		}
	}
}
