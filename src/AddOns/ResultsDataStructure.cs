/*
 * Carries one strategy result as settable properties, with no validation or logic; callers fill
 * and read every value.
 */
namespace NinjaTrader.NinjaScript.AddOns
{
    public class ResultsDataStructure
    {
        public string StrategyId { get; set; }
        public string Text { get; set; }
        public string TradesSeq { get; set; }
		public double Ticks { get; set; }
		public double LongTicks { get; set; }
		public double ShortTicks { get; set; }
		public int Entries { get; set; }
		public int LongEntries { get; set; }
		public int ShortEntries { get; set; }
		public double MaxDD { get; set; }
		public double MaxPP { get; set; }
		public double Op { get; set; }
		public bool Mirroring { get; set; }
		public bool ActiveHours { get; set; }
		/// <summary>
		/// StartHours and EndHours are strings, so their time format is set by whatever code fills
		/// them.
		/// </summary>
		public string StartHours { get; set; }
		public string EndHours { get; set; }
		public string ChartValue { get; set; }
		public string ChartType { get; set; }
		public string Market { get; set; }
		/// <summary>
		/// DateFrom and DateTo are also strings, not DateTime, so no parsing or range check happens
		/// here.
		/// </summary>
		public string DateFrom { get; set; }
		public string DateTo { get; set; }
		public double TickValue { get; set; }
		public double StopAv { get; set; }
		public double Investment { get; set; }
    }
}
