// Stand-in for the NinjaTrader 8 platform (the host program, not rebuilt here): account and
// connection types that the scripts read.
namespace NinjaTrader.Cbi
{
	public enum MarketPosition { Flat, Long, Short }

	public enum CalculationMode { Currency, Percent, Price, Ticks }

	public class Position
	{
		public MarketPosition MarketPosition { get; internal set; }
		public int Quantity { get; internal set; }
		public double AveragePrice { get; internal set; }
	}

	public class Instrument
	{
		public string FullName { get; set; }
	}

	/// <summary>No playback (market replay) connection exists here, so PlaybackConnection stays null.</summary>
	public class Connection
	{
		public static Connection PlaybackConnection { get; private set; }
	}
}
