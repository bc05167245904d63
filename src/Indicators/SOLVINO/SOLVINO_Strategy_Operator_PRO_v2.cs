/*
 * Copies BGT's two lines onto this indicator's own plots, with theOperator used as BGT's
 * multiplier, but only once a serial is present. At DataLoaded the serial check sets systemKO. A
 * blank or whitespace-only serial leaves it false and draws a fixed banner, and OnBarUpdate then
 * returns on every bar, so no plot is ever set. SystemName is virtual and feeds the name, the
 * description and the banner, so a subclass can reuse everything else.
 */
namespace NinjaTrader.NinjaScript.Indicators.SOLVINO
{
  #region Using declarations
  using System;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Windows.Media;
  using System.Xml.Serialization;

  using NinjaTrader.Gui;
  using NinjaTrader.Gui.Chart;
  using NinjaTrader.Gui.Tools;
  using NinjaTrader.NinjaScript;
  using NinjaTrader.NinjaScript.DrawingTools;
  #endregion


  /// <summary>
  /// The Strategy Operator robot's chart indicator: BGT's lines for the robot's operator number.
  /// </summary>
  [CategoryOrderAttribute("Client License Serial", 1), CategoryOrderAttribute("Settings", 2)]
  public class SOLVINO_Strategy_Operator_PRO_v2 : Indicator
  {
    #region Variables

    /// <summary>
    /// Read by every OnBarUpdate; only IsLicenseSerialValid writes it, and only at DataLoaded.
    /// </summary>
    private bool systemKO = false;
    private string fontFamily = "Verdana";
    /// <summary>
    /// Holds the serial already trimmed by the LicenseSerial setter.
    /// </summary>
    private string LicenseSerialVar = "";
    private Brush _barColorUp = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 117, 2, 255));
    private Brush _barColorDown = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 244, 42, 0));

    #endregion


    protected virtual string SystemName
    {
      get { return "Strategy Operator PRO v2"; }
    }


    #region NinjaScript - OnStateChange

    protected override void OnStateChange()
    {

      if (State == State.SetDefaults)
      {

        Description = SystemName + " | www.indicators.example";
        Name = SystemName;

        Calculate = Calculate.OnBarClose;
        IsOverlay = true;
        DisplayInDataBox = true;
        DrawOnPricePanel = true;
        ScaleJustification = ScaleJustification.Right;

        AddPlot(new Stroke(_barColorUp, 1), PlotStyle.Line, "UpTrend");
        AddPlot(new Stroke(_barColorDown, 1), PlotStyle.Line, "DownTrend");

      }
      else if (State == State.DataLoaded)
      {

        // The check runs once per load, so a serial changed afterwards takes effect only when
        // DataLoaded is reached again.
        IsLicenseSerialValid();

      }

    }

    #endregion


    #region NinjaScript - OnBarUpdate

    protected override void OnBarUpdate()
    {

      if (!systemKO)
      {
        return;
      }

      // Shows BGT's lines on the bars where BGT sets them.
      BGT trend = BGT(Input, theOperator);

      // BGT(Input, theOperator) returns the same cached instance on each bar. After its first bar
      // BGT sets only one of its two lines per bar, so these checks leave the other plot unset
      // rather than copy a value BGT never wrote.
      if (trend.UpTrend.IsValidDataPoint(0))
      {
        UpTrend[0] = trend.UpTrend[0];
      }

      if (trend.DownTrend.IsValidDataPoint(0))
      {
        DownTrend[0] = trend.DownTrend[0];
      }

    }

    #endregion
    #region Methods

    private void IsLicenseSerialValid()
    {

      // Any non-blank serial passes; nothing else about its content is tested.
      systemKO = true;
      if (string.IsNullOrWhiteSpace(LicenseSerialVar))
      {
        systemKO = false;
        // The tag "SystemKOText" is fixed, so drawing again replaces the same banner rather than
        // adding a second one.
        string SystemKOText = "\r   " + SystemName + " Invalid license ";
        SystemKOText += "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \r\r ";
        Draw.TextFixed(this, "SystemKOText", SystemKOText, TextPosition.TopLeft, Brushes.Black, new SimpleFont(fontFamily, 20), Brushes.Transparent, Brushes.Fuchsia, 80);
      }

    }

    #endregion



    #region Properties

    [NinjaScriptProperty()]
    [Display(Name = "License Serial", Order = 1, GroupName = "Client License Serial")]
    public string LicenseSerial
    {
      get
      {
        return LicenseSerialVar;
      }
      set
      {
        // Trimming makes a whitespace-only serial empty, which the check treats as blank; " AB12 "
        // is stored as "AB12".
        LicenseSerialVar = value.Trim();
      }
    }

    [NinjaScriptProperty()]
    [Display(Name = "The Operator", Description = "Operator number from Strategy Finder PRO", Order = 1, GroupName = "Settings")]
    public double theOperator { get; set; }

    [Browsable(false)]
    [XmlIgnore()]
    public Series<double> UpTrend
    {
      get { return Values[0]; }
    }

    [Browsable(false)]
    [XmlIgnore()]
    public Series<double> DownTrend
    {
      get { return Values[1]; }
    }
    #endregion

  }
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
  public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
  {
    private SOLVINO.SOLVINO_Strategy_Operator_PRO_v2[] cacheSOLVINO_Strategy_Operator_PRO_v2;

    public SOLVINO.SOLVINO_Strategy_Operator_PRO_v2 SOLVINO_Strategy_Operator_PRO_v2(ISeries<double> input, string licenseSerial, double theOperator)
    {
      // Reuses an instance whose serial, operator and input all match; otherwise a new one is made
      // and added to this cache.
      if (cacheSOLVINO_Strategy_Operator_PRO_v2 != null)
        for (int idx = 0; idx < cacheSOLVINO_Strategy_Operator_PRO_v2.Length; idx++)
          if (cacheSOLVINO_Strategy_Operator_PRO_v2[idx] != null && cacheSOLVINO_Strategy_Operator_PRO_v2[idx].LicenseSerial == licenseSerial && cacheSOLVINO_Strategy_Operator_PRO_v2[idx].theOperator == theOperator && cacheSOLVINO_Strategy_Operator_PRO_v2[idx].EqualsInput(input))
            return cacheSOLVINO_Strategy_Operator_PRO_v2[idx];
      return CacheIndicator<SOLVINO.SOLVINO_Strategy_Operator_PRO_v2>(new SOLVINO.SOLVINO_Strategy_Operator_PRO_v2(){ LicenseSerial = licenseSerial, theOperator = theOperator }, input, ref cacheSOLVINO_Strategy_Operator_PRO_v2);
    }
  }
}

namespace NinjaTrader.NinjaScript.Strategies
{
  public partial class Strategy : NinjaTrader.Gui.NinjaScript.StrategyRenderBase
  {
    public Indicators.SOLVINO.SOLVINO_Strategy_Operator_PRO_v2 SOLVINO_Strategy_Operator_PRO_v2(string licenseSerial, double theOperator)
    {
      // Always passes the strategy's own Input, so a strategy cannot choose another series through
      // this overload.
      return indicator.SOLVINO_Strategy_Operator_PRO_v2(Input, licenseSerial, theOperator);
    }
  }
}

#endregion
