/*
 * Plain holder for a flag, a product string and two integer counts.
 */
namespace NinjaTrader.NinjaScript.AddOns
{
    public class LicDataStructure
    {
        public bool DataOk { get; set; }
        public string DataProduct { get; set; }
        public int DataHDays { get; set; }
        public int DataSearchs { get; set; }
    }
}
