/*
 * Follows the trend with two trailing lines, set off from an 11-bar Hull average of the input by
 * ATR(15) times Multiplier. After the first bar, each bar first decides the trend from the close
 * against the previous line. On a flip it starts the new side's line, bounded by the extreme of
 * the leg that just ended. Otherwise it ratchets the current side's line toward price. _th and _tl
 * carry those extremes from bar to bar, and theTrend holds the direction of the last marked flip
 * as an int series.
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
  using NinjaTrader.NinjaScript;
  #endregion


  /// <summary>
  /// The Luxury Trends lines with the multiplier given as a number, for the robots: theTrend holds
  /// 1 after an up flip and -1 after a down flip, 0 until the first flip that is marked.
  /// </summary>
  public class BGT : Indicator
  {
    #region Variables

    private Series<bool> _trend;
    private Series<double> _avg;
    /// <summary>
    /// Neither _length (the ATR period) nor _smooth (the HMA period) is a property, so Multiplier
    /// is the only setting that differs between instances.
    /// </summary>
    private int _length = 15;
    private int _smooth = 11;
    /// <summary>
    /// Lowest low since the last down flip, which sets the floor of a new up line. It starts at
    /// double.MaxValue, but bar 0 starts the trend up, so the first flip is always down and sets
    /// this before any up flip reads it.
    /// </summary>
    private double _tl = double.MaxValue;
    /// <summary>
    /// Highest high since the last up flip, seeded from bar 0, which caps a new down line.
    /// </summary>
    private double _th = 0;
    private double _offset;
    private Brush _barColorUp = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 117, 2, 255));
    private Brush _barColorDown = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 244, 42, 0));
    /// <summary>
    /// Copied into theTrend on every bar: 0 through the first flip, which is skipped, then 1 or -1
    /// from each later flip.
    /// </summary>
    private int trend = 0;
    private bool firstArrow = true;

    #endregion


    #region NinjaScript - OnStateChange

    protected override void OnStateChange()
    {

      if (State == State.SetDefaults)
      {

        Description = "Luxury Trends lines and trend for a given multiplier";
        Name = "BGT";

        Calculate = Calculate.OnBarClose;
        IsOverlay = true;
        ScaleJustification = ScaleJustification.Right;
        Multiplier = 2.5;

        AddPlot(new Stroke(_barColorUp, 1), PlotStyle.Line, "UpTrend");
        AddPlot(new Stroke(_barColorDown, 1), PlotStyle.Line, "DownTrend");

      }
      else if (State == State.DataLoaded)
      {

        _trend = new Series<bool>(this);
        theTrend = new Series<int>(this);
        _avg = HMA(Input, _smooth).Value;

      }

    }

    #endregion


    #region NinjaScript - OnBarUpdate

    protected override void OnBarUpdate()
    {

      // The same seeding, flip, ratchet and _th/_tl rules as the Luxury Trends indicator.
      if (CurrentBar < 1)
      {
        _trend[0] = true;
        UpTrend[0] = Input[0];
        DownTrend[0] = Input[0];
        _th = High[0];
        theTrend[0] = trend;
        return;
      }

      // For example, ATR 2 with Multiplier 2.5 gives an offset of 5, so with a Hull average of 100
      // the up candidate is 95 and the down candidate is 105.
      _offset = ATR(_length)[0] * Multiplier;

      if (UpTrend[1] > 0)
      {
        // An up trend ends once the close drops below the previous up line; a trend that was
        // already down stays down in this branch.
        _trend[0] = !(Close[0] < UpTrend[1]) && _trend[1];
      }
      else
      {
        _trend[0] = Close[0] > DownTrend[1];
      }

      if (_trend[0] && !_trend[1])
      {
        _th = High[0];
        // The new up line sits at the average minus the offset, but never below _tl, the low of
        // the down leg just ended.
        UpTrend[0] = Math.Max(_avg[0] - _offset, _tl);

        // As with the indicator's arrows, the first flip after loading is not marked.
        if (!firstArrow)
        {
          trend = 1;
        }
        firstArrow = false;
      }
      else if (!_trend[0] && _trend[1])
      {
        _tl = Low[0];
        // The mirror case: the new down line is never above _th, the high of the up leg just
        // ended.
        DownTrend[0] = Math.Min(_avg[0] + _offset, _th);

        if (!firstArrow)
        {
          trend = -1;
        }
        firstArrow = false;
      }
      else
      {
        if (_trend[0])
        {
          // The up line only rises: a candidate of 95 against a previous 96 keeps 96.
          UpTrend[0] = _avg[0] - _offset > UpTrend[1] ? _avg[0] - _offset : UpTrend[1];
          _th = Math.Max(_th, High[0]);
        }
        else
        {
          DownTrend[0] = _avg[0] + _offset < DownTrend[1] ? _avg[0] + _offset : DownTrend[1];
          _tl = Math.Min(_tl, Low[0]);
        }
      }

      // Written on every bar, not only on flip bars, so theTrend[0] always shows the last marked
      // direction.
      theTrend[0] = trend;

    }

    #endregion



    #region Properties

    [NinjaScriptProperty()]
    [Display(Name = "Multiplier", Description = "ATR multiplier of the trend lines", Order = 1, GroupName = "Settings")]
    public double Multiplier { get; set; }

    [Browsable(false)]
    [XmlIgnore()]
    public Series<int> theTrend { get; private set; }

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
    private SOLVINO.BGT[] cacheBGT;

    public SOLVINO.BGT BGT(ISeries<double> input, double multiplier)
    {
      // Reuses an instance only when its multiplier is exactly equal as a double and its input is
      // the same.
      if (cacheBGT != null)
        for (int idx = 0; idx < cacheBGT.Length; idx++)
          if (cacheBGT[idx] != null && cacheBGT[idx].Multiplier == multiplier && cacheBGT[idx].EqualsInput(input))
            return cacheBGT[idx];
      return CacheIndicator<SOLVINO.BGT>(new SOLVINO.BGT(){ Multiplier = multiplier }, input, ref cacheBGT);
    }
  }
}

namespace NinjaTrader.NinjaScript.Strategies
{
  public partial class Strategy : NinjaTrader.Gui.NinjaScript.StrategyRenderBase
  {
    public Indicators.SOLVINO.BGT BGT(ISeries<double> input, double multiplier)
    {
      return indicator.BGT(input, multiplier);
    }
  }
}

#endregion
