/*
 * Runs the trend indicator and the four robots over made-up one-minute bars through the host's
 * Run, then checks their drawings, sounds, mails and order fills. Moves turns a list of steps into
 * timed closes, Load writes them to a temporary bar file that Bars.Load reads, and Orders trims
 * each strategy's log down to the bar number and the fill. Most tests use one shape, a fall, a
 * rise and a fall of 30 bars each, so the trend flips land near bars 30 and 60. The class joins
 * the news feed collection, so it never runs alongside DownloadNewsTests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.AddOns;
using Xunit;
using LuxuryTrendsIndicator = NinjaTrader.NinjaScript.Indicators.SOLVINO.SOLVINO_Luxury_Trends_v1;
using LuxuryTrendsRobot = NinjaTrader.NinjaScript.Strategies.SOLVINO.SOLVINO_Luxury_Trends_v1;
using NewsRobot = NinjaTrader.NinjaScript.Strategies.SOLVINO.SOLVINO_Luxury_News_Robot_v1;
using OperatorRobot = NinjaTrader.NinjaScript.Strategies.SOLVINO.SOLVINO_Strategy_Operator_PRO_Robot_v2;
using SuperTradeRobot = NinjaTrader.NinjaScript.Strategies.SOLVINO.SOLVINO_Super_Trade_PRO_Robot_v5;

namespace NinjaScript.Tests
{
	/// <summary>The indicator and the strategies, run through the host stand-in as the start runs them.</summary>
	[Collection("news feed")]
	public class ScriptTests
	{
		private const string Serial = "serial typed by the user";
		/// <summary>
		/// Bars start one minute after these times, so on day 1 bar 0 is at 13:01 and bar 89 at
		/// 14:30.
		/// </summary>
		private static readonly DateTime Day1 = new DateTime(2024, 1, 16, 13, 0, 0);
		private static readonly DateTime Day2 = new DateTime(2024, 1, 17, 13, 0, 0);

		/// <summary>One-minute bars from start; each bar moves by the step given, at least one bar a step.</summary>
		private static IEnumerable<Tuple<DateTime, double>> Moves(DateTime start, double from, params double[] steps)
		{
			double close = from;
			for (int i = 0; i < steps.Length; i++)
				yield return Tuple.Create(start.AddMinutes(i + 1), close += steps[i]);
		}

		private static double[] Repeat(int count, double step)
		{
			return Enumerable.Repeat(step, count).ToArray();
		}

		/// <summary>30 bars falling 0.5, 30 rising 1, 30 falling 1.</summary>
		private static IEnumerable<Tuple<DateTime, double>> FallRiseFall(DateTime start)
		{
			// Closes run 120 to 105 by bar 29, up to 135 by bar 59 and back to 105 at bar 89. So
			// bar 31 closes at 107 and bar 61 at 133, the prices in the expected fills.
			return Moves(start, 120, Repeat(30, -0.5).Concat(Repeat(30, 1)).Concat(Repeat(30, -1)).ToArray());
		}

		private static Bars Load(IEnumerable<Tuple<DateTime, double>> bars)
		{
			string path = Path.GetTempFileName();
			// Each bar opens at the previous close and the first bar at its own close. The lambda
			// changes open as it goes, so the lines must be built once and in order.
			double open = bars.First().Item2;
			File.WriteAllLines(path, bars.Select(b =>
			{
				string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMdd HHmmss};{1};{2};{3};{4};100",
					b.Item1, open, Math.Max(open, b.Item2) + 0.25, Math.Min(open, b.Item2) - 0.25, b.Item2);
				open = b.Item2;
				return line;
			}));
			// The file is deleted in finally, after Bars.Load has read it, even if loading throws.
			try { return Bars.Load(path); }
			finally { File.Delete(path); }
		}

		private static string[] Orders(StrategyBase strategy)
		{
			// Drops the trail stop entries and cuts each line just after its bar stamp. For
			// example, "2024-01-16 13:32:00 bar 31 Buy ..." becomes "31 Buy ...".
			return strategy.OrderLog.Where(o => !o.StartsWith("TrailStop")).Select(o => o.Substring(o.IndexOf(" bar ") + 5)).ToArray();
		}

		[WpfFact]
		public void LuxuryTrendsIndicator_DrawsTheLinesMarksEveryFlipButTheFirstAndColoursTheBars()
		{
			var indicator = new LuxuryTrendsIndicator { LicenseSerial = Serial, TradingType = multiplicador_LT.MicroTrading, PlayAlert = true, ColorBars = true };
			indicator.Run(Load(FallRiseFall(Day1)));

			// Flips on bar 1 (down, not marked), 31 (up) and 61 (down); each plays its sound.
			Assert.Equal(new[] { "31 TriangleUp", "61 TriangleDown" }, indicator.DrawObjects.Values.Select(d => d.Bar + " " + d.Kind).ToArray());
			// Three sounds: one for each flip, including the unmarked first one.
			Assert.Equal(3, indicator.PlayedSounds.Count);
			// At the last bar (89), 55 bars ago is bar 34, inside the rise, while bar 89 itself is
			// in the fall.
			Assert.True(indicator.UpTrend.IsValidDataPoint(55));
			Assert.True(indicator.DownTrend.IsValidDataPoint(0));
			Assert.Same(indicator.BarColorDown, indicator.BarBrush);
		}

		[WpfFact]
		public void LuxuryTrendsIndicator_WithABlankSerial_ShowsTheNoticeAndPlotsNothing()
		{
			var indicator = new LuxuryTrendsIndicator { LicenseSerial = "  " };
			indicator.Run(Load(FallRiseFall(Day1)));

			// With a blank serial, the only drawing left is the notice, and neither trend series
			// gets a value.
			Assert.Equal(new[] { "SystemKOText" }, indicator.DrawObjects.Keys.ToArray());
			Assert.False(indicator.UpTrend.IsValidDataPoint(0) || indicator.DownTrend.IsValidDataPoint(0));
		}

		[WpfFact]
		public void LuxuryTrendsRobot_TradesPrincipalFlipsThatTheBigTrendConfirms()
		{
			var robot = new LuxuryTrendsRobot { LicenseSerial = Serial, CloseOnChange = true, PrincipalTrendTradingType = multiplicador_LT.MicroTrading, BigTrendTradingType = multiplicador_BT.MicroTrading, BigTrendTime = 1 };
			robot.Run(Load(FallRiseFall(Day1)));

			// At bar 61 the long is closed before the short opens, so the reversal shows as two
			// fills at the same close of 133.
			Assert.Equal(new[] { "31 Buy 1 @ 107 '' -> Long 1", "61 Sell 1 @ 133 '' -> Flat 0", "61 SellShort 1 @ 133 '' -> Short 1" }, Orders(robot));
		}

		[WpfFact]
		public void CapBanners_AreClearedAtTheNextSession()
		{
			var robot = new LuxuryTrendsRobot { LicenseSerial = Serial, CloseOnChange = true, BigTrendActive = false, PrincipalTrendTradingType = multiplicador_LT.MicroTrading, MaxLongTrades = 1 };
			// Day 1 turns up twice, so its second long is over the cap; day 2 only falls.
			var bars = FallRiseFall(Day1).Concat(Moves(Day1.AddMinutes(90), 105.5, Repeat(40, 1))).Concat(Moves(Day2, 145.5, Repeat(30, -1)));
			// The second rise is bars 90 to 129, from 14:31 on day 1 with a first close of 106.5.
			// Day 2 begins at bar 130.
			robot.Run(Load(bars.ToList()));

			// At the cap the second long flattens the position instead and shows the banner.
			Assert.Contains("91 BuyToCover 1 @ 107.5 '' -> Flat 0", Orders(robot));
			// The cap banner drawn on day 1 is expected to be gone after day 2's bars.
			Assert.DoesNotContain("BoxTextMaxLongTrades", robot.DrawObjects.Keys);
		}

		[WpfFact]
		public void OperatorRobot_TradesTheFlipsOfItsBGTAndShowsItsLines()
		{
			var robot = new OperatorRobot { LicenseSerial = Serial, theOperator = 1 };
			robot.Run(Load(FallRiseFall(Day1)));

			// This robot buys on bar 30 at 106, one bar earlier than the trend robot on the same
			// bars.
			Assert.Equal(new[] { "30 Buy 1 @ 106 '' -> Long 1", "61 Sell 1 @ 133 '' -> Flat 0", "61 SellShort 1 @ 133 '' -> Short 1" }, Orders(robot));
			var chart = (NinjaTrader.NinjaScript.Indicators.SOLVINO.SOLVINO_Strategy_Operator_PRO_v2)robot.ChartIndicators.Single();
			// The chart indicator and the robot's own BGT on the primary bars are expected to
			// agree at bar 50.
			Assert.Equal(chart.UpTrend.GetValueAt(50), robot.BGT(robot.BarsArray[0], 1).UpTrend.GetValueAt(50));
			Assert.True(chart.DownTrend.IsValidDataPoint(0));
		}

		[WpfFact]
		public void OperatorRobot_WithoutAChart_TradesTheSameFlips()
		{
			var robot = new OperatorRobot { LicenseSerial = Serial, theOperator = 1 };
			// Without a chart, ChartBars and ChartControl stay null, and the fills are expected to
			// be the same.
			robot.Run(Load(FallRiseFall(Day1)), onChart: false);

			Assert.Equal(new[] { "30 Buy 1 @ 106 '' -> Long 1", "61 Sell 1 @ 133 '' -> Flat 0", "61 SellShort 1 @ 133 '' -> Short 1" }, Orders(robot));
		}

		[WpfFact]
		public void OperatorRobot_SkipsBarsOlderThanTheHistoryWindow()
		{
			var robot = new OperatorRobot { LicenseSerial = Serial, theOperator = 1 };
			robot.lic_info[0].DataHDays = 1;
			robot.Run(Load(FallRiseFall(Day1).Concat(FallRiseFall(Day2)).ToList()));

			// Bar 89 (14:30 on day 1) is one day before the last bar: the first bar inside the window.
			Assert.StartsWith("89 SellShort", Orders(robot)[0]);
		}

		[WpfFact]
		public void SuperTradeRobot_MirroringTradesEachFlipTheOtherWay()
		{
			var robot = new SuperTradeRobot { LicenseSerial = Serial, theOperator = 1, Reverse = true };
			robot.Run(Load(FallRiseFall(Day1)));

			// With Reverse set, every fill is the mirror of the trend robot's, on the same bars
			// and at the same prices.
			Assert.Equal(new[] { "30 SellShort 1 @ 106 '' -> Short 1", "61 BuyToCover 1 @ 133 '' -> Flat 0", "61 Buy 1 @ 133 '' -> Long 1" }, Orders(robot));
			Assert.Equal("Super Trade PRO v5", robot.ChartIndicators.Single().Name);
		}

		[WpfFact]
		public void SuperTradeRobot_WithoutAChart_TradesTheSameFlips()
		{
			var robot = new SuperTradeRobot { LicenseSerial = Serial, theOperator = 1, Reverse = true };
			robot.Run(Load(FallRiseFall(Day1)), onChart: false);

			Assert.Equal(new[] { "30 SellShort 1 @ 106 '' -> Short 1", "61 BuyToCover 1 @ 133 '' -> Flat 0", "61 Buy 1 @ 133 '' -> Long 1" }, Orders(robot));
		}

		[WpfFact]
		public void NewsRobot_ShowsTheNextNewsAndAlertsBeforeItsRelease()
		{
			DateTime last = Day1.AddMinutes(90);
			// The feed is in UTC; the release is 15 minutes after the last bar, so its alert window starts there.
			DateTime release = last.AddMinutes(15).ToUniversalTime();
			// The date and time use the same form as the feed in DownloadNewsTests, such as
			// 01-16-2024 and 8:30am; the invariant culture makes the AM/PM text fixed.
			string calendar = "<weeklyevents><event><title>Core CPI m/m</title><country>USD</country><date>" + release.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture) +
				"</date><time>" + release.ToString("h:mmtt", CultureInfo.InvariantCulture).ToLowerInvariant() + "</time><impact>High</impact><forecast>0.3%</forecast><previous>0.2%</previous></event></weeklyevents>";
			// The feed stays open for the whole Run, since the robot downloads the calendar while
			// it runs.
			using (var feed = new DownloadNewsTests.Feed(calendar))
			{
				var robot = new NewsRobot { LicenseSerial = Serial, NewsXMLurl = feed.Url, ActiveEmailAlerts = true, EmailAddress = "trader@example.com" };
				robot.Run(Load(FallRiseFall(Day1)));

				Assert.Contains("Core CPI m/m", robot.DrawObjects["BoxTextTitle"].Text);
				// Only the last bar falls inside the alert window, so exactly one sound and one
				// mail are expected.
				Assert.Single(robot.PlayedSounds);
				Assert.Contains("to trader@example.com | Luxury News Robot v1.5 - USD High impact: Core CPI m/m", Assert.Single(robot.SentMails));
			}
		}
	}

	/// <summary>A fact that needs WPF, so .NET Framework on Windows; under Mono it is skipped.</summary>
	public sealed class WpfFactAttribute : FactAttribute
	{
		public WpfFactAttribute()
		{
			// Type.GetType finds Mono.Runtime only when the tests run under Mono.
			if (Type.GetType("Mono.Runtime") != null)
				Skip = "needs WPF: .NET Framework 4.8 on Windows";
		}
	}
}
