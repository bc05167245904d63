/*
 * Draws a two-line trailing trend stop on the price panel from an 11-period HMA of the input,
 * offset by 15-period ATR times a multiplier chosen by trading type. OnStateChange sets up two
 * plots, checks the license serial at DataLoaded and builds the HMA series. OnBarUpdate runs only
 * when that check left systemKO true: it decides the trend, ratchets the active line, and marks
 * flips with arrows, sounds and optional bar colors. OnRenderTargetChanged and OnRender load and
 * draw a logo bitmap from a fixed public path when that file exists, and Terminated releases the
 * bitmap resources.
 */
namespace NinjaTrader.NinjaScript.Indicators.SOLVINO
{
  #region Using declarations
  using System;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.IO;
  using System.IO.Compression;
  using System.Linq;
  using System.Net.NetworkInformation;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using System.Windows.Media.Animation;
  using System.Windows.Media.TextFormatting;
  using System.Xml.Serialization;

  using NinjaTrader.Cbi;
  using NinjaTrader.Data;
  using NinjaTrader.Gui;
  using NinjaTrader.Gui.Chart;
  using NinjaTrader.Gui.NinjaScript;
  using NinjaTrader.Gui.Tools;
  using NinjaTrader.NinjaScript;
  using NinjaTrader.NinjaScript.DrawingTools;
  #endregion


  [CategoryOrderAttribute("Client License Serial", 1), CategoryOrderAttribute("Settings", 2), CategoryOrderAttribute("Sound Alerts", 3)]
  public class SOLVINO_Luxury_Trends_v1 : Indicator
  {
    #region Variables

    private bool systemKO = false;
    private int MinMaxPeriod = 14;
    private string fontFamily = "Verdana";
    private SharpDX.Direct2D1.Bitmap myBitmap;
    private SharpDX.WIC.BitmapDecoder bitmapDecoder;
    private SharpDX.IO.NativeFileStream fileStream;
  private string SystemName = "Luxury Trends v1.2";
    private string siglasVar = "LTTS";
  private string LicenseSerialVar = "";
    private Series<bool> _trend;
    private Series<double> _avg;
    private int _length = 15;
    private int _smooth = 11;
    /// <summary>
    /// Lowest low since the last down flip, used as the floor of a new up line; _th is the matching
    /// highest high since the last up flip and caps a new down line.
    /// </summary>
    private double _tl = double.MaxValue;
    private double _multiplier = 2;
    /// <summary>
    /// Bar that last played an alert, so a flip that repeats on later ticks of one bar sounds only
    /// once.
    /// </summary>
    private int _thisbar = -1;
    private bool _showArrows = true;
    private bool ShowArrows = true;
    private bool _colorBars = false;
    private bool _playAlert = false;
    private double _th = 0;
    private double _offset;
    private Brush _tempColor = null;
    private Brush _barColorUp = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 117, 2, 255));
    private Brush _barColorDown = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 244, 42, 0));
    private Brush DColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 244, 42, 0));
    private Brush UColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 117, 2, 255));
    private multiplicador_LT var_multiplicador_LT = multiplicador_LT.NormalTrading;
    private double Multiplier = 2.5;
    private int theTrend = 0;
    private int UTrend = 0;
    private int DTrend = 0;
    private double ULineInit = 0;
    private double ULineFinal = 0;
    private double DLineInit = 0;
    private double DLineFinal = 0;
    private int UBarInit = 0;
    private int DBarInit = 0;
    private int ULineInitBar = 0;
    private int ULineFinalBar = 0;
    private int DLineInitBar = 0;
    private int DLineFinalBar = 0;
    private double UArrow = 0;
    private double DArrow = 0;
    private Brush _prevColor = null;
    private bool firstArrow = true;
    private Random rnd = new Random();
    private string clientMAC="";
    [Browsable(false)]
    private string ResponseOk { get; set; }
    [Browsable(false)]
    private string ResponseMSG { get; set; }

    #endregion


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
        DrawHorizontalGridLines = true;
        DrawVerticalGridLines = true;
        PaintPriceMarkers = true;
        ScaleJustification = ScaleJustification.Right;

        IsSuspendedWhileInactive = false;

        LongAlert = @"C:\Program Files (x86)\NinjaTrader 8\sounds\Alert3.wav";
        ShortAlert = @"C:\Program Files (x86)\NinjaTrader 8\sounds\Alert4.wav";

        AddPlot(new Stroke(_barColorUp, 1), PlotStyle.Line, "UpTrend");
        AddPlot(new Stroke(_barColorDown, 1), PlotStyle.Line, "DownTrend");

      }
      else if (State == State.DataLoaded)
      {

        // Sets systemKO, which gates all of OnBarUpdate, so it must run before the first bar is
        // processed.
        IsLicenseSerialValid();

        _trend = new Series<bool>(this);
        _avg = new Series<double>(this);
        // _avg becomes the HMA of the input with period _smooth (11), the centre line the offset
        // is applied around.
        _avg = HMA(Input, _smooth).Value;

      }
      else if (State == State.Terminated)
      {

        if (myBitmap != null)
        {
          SharpDX.Utilities.Dispose(ref myBitmap);
        }

        if (bitmapDecoder != null)
        {
          SharpDX.Utilities.Dispose(ref bitmapDecoder);
        }

        if (fileStream != null)
        {
          SharpDX.Utilities.Dispose(ref fileStream);
        }

      }

    }

    #endregion


    #region NinjaScript - OnBarUpdate

    protected override void OnBarUpdate()
    {

      // systemKO is true only when IsLicenseSerialValid found a non-blank serial; otherwise no
      // plot values, arrows or colors are produced.
      if (!systemKO)
      {
        return;
      }

      // Bar 0 seeds an up trend and both lines at the input, so bar 1 has [1] values to read. Its
      // high starts _th, so a down flip on bar 1 caps the down line at that high, not at 0.
      if (CurrentBar < 1)
      {
        _trend[0] = true;
        UpTrend[0] = Input[0];
        DownTrend[0] = Input[0];
        _th = High[0];
        return;
      }

      // The trading type picks the ATR multiplier, from 6.1 for TurtleTrading down to 0.25 for
      // HighFrequencyTrading; a wider multiplier puts the lines farther from the average.
      switch (var_multiplicador_LT)
      {
      case multiplicador_LT.TurtleTrading:
        Multiplier = 6.1;
        break;
      case multiplicador_LT.SwingTrading:
        Multiplier = 5.1;
        break;
      case multiplicador_LT.MinimalTrading:
        Multiplier = 4.1;
        break;
      case multiplicador_LT.LowTrading:
        Multiplier = 3.5;
        break;
      case multiplicador_LT.ConservativeTrading:
        Multiplier = 3.1;
        break;
      case multiplicador_LT.NormalTrading:
        Multiplier = 2.5;
        break;
      case multiplicador_LT.DayTrading:
        Multiplier = 2.1;
        break;
      case multiplicador_LT.Scalping:
        Multiplier = 1.6;
        break;
      case multiplicador_LT.MicroTrading:
        Multiplier = 1.1;
        break;
      case multiplicador_LT.NanoTrading:
        Multiplier = 0.6;
        break;
      case multiplicador_LT.HighFrequencyTrading:
        Multiplier = 0.25;
        break;
      }


      // For example, with a 15-bar ATR of 4.0 and NormalTrading (2.5), the lines sit 10 points
      // from the HMA.
      _offset = ATR(_length)[0] * Multiplier;

      if (IsFirstTickOfBar)
      {
        // The color from before this bar is kept so that, if a flip seen on an earlier tick is
        // undone, the bar can revert to it.
        _prevColor = _tempColor;
      }

      // While the up line has a positive prior value, the trend stays up only if it was up and the
      // close has not fallen below that line; otherwise it turns up once the close exceeds the
      // prior down line.
      if (UpTrend[1] > 0)
      {
        _trend[0] = !(Close[0] < UpTrend[1]) && _trend[1];
      }
      else
      {
        _trend[0] = Close[0] > DownTrend[1];
      }

      // Since bar 0 starts in an up trend, the first flip that can occur is a down flip, so _tl
      // has been set from a real low before any up flip reads it.
      if (_trend[0] && !_trend[1])
      {
        _th = High[0];
        // A new up line starts at the average minus the offset but no lower than the lowest low of
        // the down leg: avg 100, offset 10 and _tl 92 give 92.
        UpTrend[0] = Math.Max(_avg[0] - _offset, _tl);
        _tempColor = _barColorUp;

        if (ShowArrows && !firstArrow)
        {
          // The arrow tag is the bar number, so the continuation branch can remove it by the same
          // tag; firstArrow hides only the very first flip.
          Draw.TriangleUp(this, CurrentBar.ToString(), true, 0, UpTrend[0], _barColorUp);
          theTrend = 1;
        }
        else
        {
          firstArrow = false;
        }

        if (PlayAlert && _thisbar != CurrentBar)
        {
          _thisbar = CurrentBar;
          PlaySound(LongAlert);
        }
      }
      else if (!_trend[0] && _trend[1])
      {
        _tl = Low[0];
        // Mirror of the up case: avg 100, offset 10 and _th 108 give a down line of 108, the lower
        // of 110 and the leg's highest high.
        DownTrend[0] = Math.Min(_avg[0] + _offset, _th);
        _tempColor = _barColorDown;

        if (ShowArrows && !firstArrow)
        {
          Draw.TriangleDown(this, CurrentBar.ToString(), true, 0, DownTrend[0], _barColorDown);
          theTrend = -1;
        }
        else
        {
          firstArrow = false;
        }

        if (PlayAlert && _thisbar != CurrentBar)
        {
          _thisbar = CurrentBar;
          PlaySound(ShortAlert);
        }
      }
      else
      {
        if (_trend[0])
        {
          // The up line can only rise: with a prior line of 90, a new value of 88 keeps 90 and 93
          // moves it to 93; the down line below only falls.
          UpTrend[0] = _avg[0] - _offset > UpTrend[1] ? _avg[0] - _offset : UpTrend[1];
          _th = Math.Max(_th, High[0]);
        }
        else
        {
          DownTrend[0] = _avg[0] + _offset < DownTrend[1] ? _avg[0] + _offset : DownTrend[1];
          _tl = Math.Min(_tl, Low[0]);
        }

        // Removes any arrow drawn on this bar by an earlier tick whose flip no longer holds, and
        // restores the color saved on the first tick.
        RemoveDrawObject(CurrentBar.ToString());
        _tempColor = _prevColor;
      }

      if (_colorBars)
      {
        CandleOutlineBrush = _tempColor;
        // Bars that close above their open get a transparent body, so only the outline shows the
        // trend color.
        BarBrush = Open[0] < Close[0] ? Brushes.Transparent : _tempColor;
      }

    }

    #endregion
    #region Methods

    /// <summary>
    /// Returns mult times the larger of highest high minus lowest close and highest close minus
    /// lowest low over nDay bars; for example, 110-100 versus 108-98 with mult 2 gives 20.
    /// </summary>
    private double Dtt(int nDay, double mult)
    {

      double high = MAX(High, nDay)[0];
      double closeh = MAX(Close, nDay)[0];
      double low = MIN(Low, nDay)[0];
      double closel = MIN(Close, nDay)[0];
      double Dt = mult * Math.Max(high - closel, closeh - low);
      return Dt;

    }

    private void GetMACAddress()
    {

      // Every interface that is up, has no "Virtual" or "Pseudo" in its description and has a
      // non-empty address overwrites clientMAC, so the last match in enumeration order wins.
      foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
      {

        if (netInterface.OperationalStatus == OperationalStatus.Up &&
          !netInterface.Description.Contains("Virtual") &&
          !netInterface.Description.Contains("Pseudo") &&
          netInterface.GetPhysicalAddress().ToString() != "")
        {
          clientMAC = netInterface.GetPhysicalAddress().ToString();
        }

      }

    }

    private void IsLicenseSerialValid()
    {

      // systemKO is set true first and cleared only for a null, empty or whitespace serial, which
      // also draws a fixed warning text at the top left.
      systemKO = true;
      if (string.IsNullOrWhiteSpace(LicenseSerialVar))
      {
        systemKO = false;
        string SystemKOText = "\r   " + SystemName + " Invalid license ";
        SystemKOText += "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \r\r ";
        SystemKOText += "  " + ResponseMSG + "\r\r";
        Draw.TextFixed(this, "SystemKOText", SystemKOText, TextPosition.TopLeft, Brushes.Black, new SimpleFont(fontFamily, 20), Brushes.Transparent, Brushes.Fuchsia, 80);
      }

    }

    public override void OnRenderTargetChanged()
    {

      // The logo name comes from siglasVar, so the file looked for is Logo_LTTS.png under the
      // public users folder.
      String pathImage = @"C:\Users\Public\Logo_" + siglasVar + ".png";

      // Without the logo file this returns before the base call and leaves myBitmap null, which
      // OnRender also checks.
      if (!File.Exists(pathImage))
      {
        return;
      }

      base.OnRenderTargetChanged();

      if (RenderTarget == null)
      {
        return;
      }

      if (myBitmap == null)
      {

        // Path.Combine returns its second argument when that argument is an absolute path, so this
        // opens pathImage itself and not a file under the user data folder.
        fileStream = new SharpDX.IO.NativeFileStream(Path.Combine(NinjaTrader.Core.Globals.UserDataDir, pathImage), SharpDX.IO.NativeFileMode.Open, SharpDX.IO.NativeFileAccess.Read, SharpDX.IO.NativeFileShare.Read);

        // The decoder and the file it reads on demand are kept in fields so later render targets
        // can rebuild the bitmap; they are disposed at Terminated.
        bitmapDecoder = new SharpDX.WIC.BitmapDecoder(
          NinjaTrader.Core.Globals.WicImagingFactory,
          fileStream,
          SharpDX.WIC.DecodeOptions.CacheOnDemand
          );

        SharpDX.WIC.BitmapSource firstFrame = bitmapDecoder.GetFrame(0);
        SharpDX.WIC.FormatConverter formatConverter = new SharpDX.WIC.FormatConverter(NinjaTrader.Core.Globals.WicImagingFactory);
        formatConverter.Initialize(firstFrame, SharpDX.WIC.PixelFormat.Format32bppPRGBA);
        // Converting the first frame to premultiplied 32-bit RGBA gives a format Direct2D can
        // build a bitmap from for this render target.
        myBitmap = SharpDX.Direct2D1.Bitmap.FromWicBitmap(RenderTarget, formatConverter);
        formatConverter.Dispose();
        firstFrame.Dispose();

      }
      else
      {

        // A Direct2D bitmap belongs to the render target that made it, so a new target needs a new
        // bitmap; the old one is released first.
        SharpDX.Utilities.Dispose(ref myBitmap);
        SharpDX.WIC.BitmapSource firstFrame = bitmapDecoder.GetFrame(0);
        SharpDX.WIC.FormatConverter formatConverter = new SharpDX.WIC.FormatConverter(NinjaTrader.Core.Globals.WicImagingFactory);
        formatConverter.Initialize(firstFrame, SharpDX.WIC.PixelFormat.Format32bppPRGBA);
        myBitmap = SharpDX.Direct2D1.Bitmap.FromWicBitmap(RenderTarget, formatConverter);
        formatConverter.Dispose();
        firstFrame.Dispose();

      }

    }

    protected override void OnRender(NinjaTrader.Gui.Chart.ChartControl chartControl, NinjaTrader.Gui.Chart.ChartScale chartScale)
    {

      string pathImage = @"C:\Users\Public\Logo_" + siglasVar + ".png";

      if (!File.Exists(pathImage))
      {
        return;
      }

      base.OnRender(chartControl, chartScale);

      if (RenderTarget == null || Bars == null || Bars.Instrument == null || myBitmap == null)
      {
        return;
      }

      // The logo is drawn 250 by 50 pixels at the left edge, with its top 100 pixels above the
      // bottom of the panel.
      RenderTarget.DrawBitmap(myBitmap, new SharpDX.RectangleF(0, ChartPanel.H - 100, 250, 50), 1.0f, SharpDX.Direct2D1.BitmapInterpolationMode.Linear);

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
        // Trimming means a serial of only spaces becomes empty and fails the blank check in
        // IsLicenseSerialValid.
        LicenseSerialVar = value.Trim();
      }
    }

    [NinjaScriptProperty()]
    [Display(Name = "TradingType", Description = "Type of Trading", Order = 1, GroupName = "Settings")]
    public multiplicador_LT TradingType
    {
      get { return var_multiplicador_LT; }
      set { var_multiplicador_LT = value; }
    }

    [Browsable(false), Display(Name = "LongAlert", Description = "long alert", Order = 1, GroupName = "Sound Alerts")]
    public string LongAlert { get; set; }

    [Browsable(false), Display(Name = "ShortAlert", Description = "short alert", Order = 2, GroupName = "Sound Alerts")]
    public string ShortAlert { get; set; }

    [Display(Name = "PlaySoundAlert", Description = "Play alert sounds", Order = 8, GroupName = "Sound Alerts")]
    public bool PlayAlert
    {
      get { return _playAlert; }
      set { _playAlert = value; }
    }

    [Display(Name = "ColorBars", Description = "Color the bars in the trend color", Order = 7, GroupName = "Visual")]
    public bool ColorBars
    {
      get { return _colorBars; }
      set { _colorBars = value; }
    }

    [XmlIgnore()]
    [Display(Name = "BarColorUp", Description = "Color of up bars", Order = 8, GroupName = "Visual")]
    public Brush BarColorUp
    {
      get { return _barColorUp; }
      set { _barColorUp = value; }
    }

    [Browsable(false)]
    public string BarColorUpSerializable
    {
      get { return Serialize.BrushToString(_barColorUp); }
      set { _barColorUp = Serialize.StringToBrush(value); }
    }

    [XmlIgnore()]
    [Display(Name = "BarColorDown", Description = "Color of down bars", Order = 9, GroupName = "Visual")]
    public Brush BarColorDown
    {
      get { return _barColorDown; }
      set { _barColorDown = value; }
    }

    [Browsable(false)]
    public string BarColorDownSerializable
    {
      get { return Serialize.BrushToString(_barColorDown); }
      set { _barColorDown = Serialize.StringToBrush(value); }
    }

    [Browsable(false)]
    [XmlIgnore()]
    public Series<double> UpTrend
    {
      // Values[0] and Values[1] are the plots in the order they were added in SetDefaults, UpTrend
      // first and DownTrend second.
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
