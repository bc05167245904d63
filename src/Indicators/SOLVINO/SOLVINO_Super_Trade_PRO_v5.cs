/*
 * Reuses the Strategy Operator chart indicator with only SystemName changed, so its name,
 * description and blank-serial banner read "Super Trade PRO v5". The serial check and the copying
 * of BGT's lines come unchanged from the base class.
 */
namespace NinjaTrader.NinjaScript.Indicators.SOLVINO
{

  /// <summary>
  /// The Super Trade robot's chart indicator: the Strategy Operator chart indicator under its own
  /// name.
  /// </summary>
  public class SOLVINO_Super_Trade_PRO_v5 : SOLVINO_Strategy_Operator_PRO_v2
  {

    /// <summary>
    /// The base class's OnStateChange reads this at SetDefaults and in the serial check, so this
    /// override is all it takes to rename the indicator.
    /// </summary>
    protected override string SystemName
    {
      get { return "Super Trade PRO v5"; }
    }

  }
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
  public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
  {
    private SOLVINO.SOLVINO_Super_Trade_PRO_v5[] cacheSOLVINO_Super_Trade_PRO_v5;

    /// <summary>
    /// A cache array of its own, so a request for this class never returns a Strategy Operator
    /// instance, even with the same serial, operator and input.
    /// </summary>
    public SOLVINO.SOLVINO_Super_Trade_PRO_v5 SOLVINO_Super_Trade_PRO_v5(ISeries<double> input, string licenseSerial, double theOperator)
    {
      if (cacheSOLVINO_Super_Trade_PRO_v5 != null)
        for (int idx = 0; idx < cacheSOLVINO_Super_Trade_PRO_v5.Length; idx++)
          if (cacheSOLVINO_Super_Trade_PRO_v5[idx] != null && cacheSOLVINO_Super_Trade_PRO_v5[idx].LicenseSerial == licenseSerial && cacheSOLVINO_Super_Trade_PRO_v5[idx].theOperator == theOperator && cacheSOLVINO_Super_Trade_PRO_v5[idx].EqualsInput(input))
            return cacheSOLVINO_Super_Trade_PRO_v5[idx];
      return CacheIndicator<SOLVINO.SOLVINO_Super_Trade_PRO_v5>(new SOLVINO.SOLVINO_Super_Trade_PRO_v5(){ LicenseSerial = licenseSerial, theOperator = theOperator }, input, ref cacheSOLVINO_Super_Trade_PRO_v5);
    }
  }
}

namespace NinjaTrader.NinjaScript.Strategies
{
  public partial class Strategy : NinjaTrader.Gui.NinjaScript.StrategyRenderBase
  {
    public Indicators.SOLVINO.SOLVINO_Super_Trade_PRO_v5 SOLVINO_Super_Trade_PRO_v5(string licenseSerial, double theOperator)
    {
      return indicator.SOLVINO_Super_Trade_PRO_v5(Input, licenseSerial, theOperator);
    }
  }
}

#endregion
