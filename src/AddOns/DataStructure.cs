/*
 * Plain holder for one result string and two double values, with no logic of its own.
 */
namespace NinjaTrader.NinjaScript.AddOns
{
    public class DataStructure
    {
        public string DataResults { get; set; }
		public double DataTicks { get; set; }
		public double DataOp { get; set; }
    }
}
