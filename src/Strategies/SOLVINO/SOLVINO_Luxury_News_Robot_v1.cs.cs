/*
 * Runs as a NinjaTrader chart strategy that downloads an economic-news calendar, marks past and
 * upcoming events on the price chart, counts down and alerts before the next event, and trades a
 * breakout signal only inside a window after each event has passed. OnStateChange sets defaults,
 * checks the serial, adds the logo, starts a 5-second UI timer and sets the stop or target orders.
 * OnMarketData keeps DateTimeNow as the local time of the latest tick. OnBarUpdate works only on
 * the last bars: it loads news through LoadAndDrawNews, applies the trading-hours filter, reloads
 * news when the next event passes, computes trend and Bollinger bandwidth growth, and calls
 * LongOrder or ShortOrder. The timer callback reads nextNewsDate and DateTimeNow, which those
 * methods set, to redraw the countdown.
 */
#region Using declarations
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Windows.Forms;
using NinjaTrader.Gui.Tools;
using System.Net.Mail;
using MailMessage = System.Net.Mail.MailMessage;
using Timer = System.Windows.Forms.Timer;
using System.Collections;
using System.ComponentModel;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.AddOns;
using System.Net.Security;
using System.Windows.Media.Imaging;
using SharpDX;
using System.Windows.Media.Effects;


#endregion


namespace NinjaTrader.NinjaScript.Strategies.SOLVINO
{
	[CategoryOrder("Client License Serial", 1)]
	[CategoryOrder("News settings", 2)]
	[CategoryOrder("Currencies", 3)]
	[CategoryOrder("Alerts", 4)]
	[CategoryOrder("Investment", 5)]
	[CategoryOrder("Trading Timer", 6)]

	public class SOLVINO_Luxury_News_Robot_v1 : Strategy
	{
		/// <summary>
		/// WPF grid that holds the logo; it is built on the chart dispatcher and removed from
		/// UserControlCollection on termination.
		/// </summary>
		private Grid logo_grid;
		private TextBlock text_logo;
		string LicenseSerialVar = "";
		string NewsXMLurlVar = "https://nfs.faireconomy.media/ff_calendar_thisweek.xml";
		private SolidColorBrush LowImpactBrush = new SolidColorBrush();
		private SolidColorBrush MediumImpactBrush = new SolidColorBrush();
		private SolidColorBrush HighImpactBrush = new SolidColorBrush();
		/// <summary>
		/// Flips between 1 and 0 on each countdown redraw, so the box background alternates between
		/// red and orange on every 5-second tick.
		/// </summary>
		int swBlink = 1;
		Brush AlertColor = Brushes.Red;
		/// <summary>
		/// Length of the trading window after each event. When an event time passes, newsActiveTime
		/// becomes that time plus these minutes, and signals fire only before then.
		/// </summary>
		int minutesNewsActive = 30;
		int loadNewsMinutes = 15;
		System.Windows.Forms.Timer alertTimer = new System.Windows.Forms.Timer();
		SimpleFont myFont = new SimpleFont("Courier New", 12) { Size = 20, Bold = false };
		string nextNewsCountry = "";
		string nextNewsTitle = "";
		string nextNewsDateEmail = "";
		string nextNewsHourEmail = "";
		string nextNewsPrevious = "";
		string nextNewsForecast = "";
		string nextNewsPreviousBoxText = "";
		string nextNewsForecastBoxText = "";
		/// <summary>
		/// Starts 600 minutes ahead so the news-passed and alert checks stay false until
		/// LoadAndDrawNews stores a real next event.
		/// </summary>
		private DateTime nextNewsDate = DateTime.Now.AddMinutes(600);
		bool firstLoad = false;
		string BoxText = "";
		Random rnd = new Random();
		string fontFamily = "Verdana";
		string SystemName = "Luxury News Robot v1.5";
		/// <summary>
		/// Half-width of each event highlight, in minutes or seconds depending on the bar type;
		/// LoadAndDrawNews recomputes it for each event.
		/// </summary>
		double lineWidth = 5;
		/// <summary>
		/// True when a playback connection existed at defaults time; email alerts are skipped while
		/// it is set.
		/// </summary>
		bool MarketReplayCon = false;
		bool alertTimerOn = false;
		double minutesForNextNews = 0;
		/// <summary>
		/// Bollinger settings for the bandwidth-growth signal, used for the current and the
		/// previous bar.
		/// </summary>
		int bb_Period = 14;
		double bb_StdDev = 2;
		Brush UColor = Brushes.Blue;
		Brush DColor = Brushes.Red;
		bool swSoundAlert1 = false;
		bool swEmailAlert1 = false;
		bool newsActive = false;
		DateTime newsActiveTime;
		string clientMAC = "";
		SharpDX.Direct2D1.Bitmap myBitmap;
		SharpDX.WIC.BitmapDecoder bitmapDecoder;
		BitmapImage logoBitmapImage = new BitmapImage();
		ImageBrush logoBackgroundImage = new ImageBrush();

		int newsCount = 0;              // Contador de noticias
		int preTextCount = 0;        // Contador PRE Noticia
		int postTextCount = 0;     // Contador POST Noticia
		Severity_r nextNewsImpact = Severity_r.Low;
		/// <summary>
		/// Set true by IsLicenseSerialValid when the serial is not blank; OnBarUpdate returns at
		/// once while it is false.
		/// </summary>
		bool systemKO = false;
		DateTime dateWidth;
		/// <summary>
		/// 1 after a close at or above the 12-bar high, -1 after a close at or below the 12-bar
		/// low; otherwise it keeps its last value, and it is 0 only before the first breakout.
		/// </summary>
		int theTrend = 0;
		double bbandwidth = 0;          // Bollinger Bands
		double bbandwidth_last = 0;     // Bollinger Bands
		double percent = 0;             // Bollinger Bands
		double percentToShow = 0;       // Bollinger Bands
		/// <summary>
		/// Latches set by a long or short signal, so each direction fires once until the opposite
		/// signal or a passed event clears it.
		/// </summary>
		int UTrend = 0;
		int DTrend = 0;
		/// <summary>
		/// Signal line state. The Init values hold the entry close and its absolute bar. The Final
		/// values track the highest high (long) or lowest low (short) since then, with the absolute
		/// bar where it occurred; the drawing code turns these bars into bars-ago offsets.
		/// </summary>
		double ULineInit = 0;
		double ULineFinal = 0;
		double DLineInit = 0;
		double DLineFinal = 0;
		int UBarInit = 0;
		int DBarInit = 0;
		int ULineInitBar = 0;
		int ULineFinalBar = 0;
		int DLineInitBar = 0;
		int DLineFinalBar = 0;
		double UArrow = 0;
		double DArrow = 0;

		/// <summary>
		/// Latest tick time, first as UTC and then as local time. DateTimeNow stays
		/// DateTime.MinValue until the first current tick arrives, and it is the clock for every
		/// news and alert comparison.
		/// </summary>
		DateTime dtBarUniversal;
		DateTime DateTimeNow;

		/// <summary>
		/// Becomes true once news has been loaded after the first tick, so the initial load runs
		/// only once.
		/// </summary>
		bool StableConnection = false;
		bool StopLossOnVar = false;
		bool ProfitTargetOnVar = false;
		bool TradingTimerActiveVar = false;
		bool estrategiaEnHorario;
		int horaActual;
		bool EntryOnFlatVar = true;
		int StopLossTicksVar = 25;
		bool TrailStopOnVar = true;
		int TrailStopQuantityVar = 25;
		int ProfitTargetQuantityVar = 100;
		/// <summary>
		/// Trading hours as HHmmss integers, compared with ToTime of the bar time; 130000 is
		/// 13:00:00.
		/// </summary>
		int FromHourVar = 130000;
		int ToHourVar = 200000;
		/// <summary>
		/// Per-session entry caps; the counters restart on the first tick of each session's first
		/// bar.
		/// </summary>
		int maxLongTrades = 3;
		int maxShortTrades = 3;
		int tradeLongCounter = 0;
		int tradeShortCounter = 0;
		int OrderQuantityVar = 1;
		/// <summary>
		/// Static, so it is shared by all instances of this strategy in the process;
		/// LoadAndDrawNews sets it to the load time.
		/// </summary>
		static DateTime _lastUpdate = DateTime.MinValue;
		/// <summary>
		/// Event list replaced by each download. Its event times are changed in place by
		/// LoadAndDrawNews.
		/// </summary>
		IList<NewsEvent_r> _news = new List<NewsEvent_r>();

		[Browsable(false)]
		string ResponseOk { get; set; }

		[Browsable(false)]
		string ResponseMSG { get; set; }

		/// <summary>
		/// Configure runs the serial check before OnBarUpdate can read systemKO. It also registers
		/// the timer handler that Terminated later stops and removes.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description = SystemName + " for trade financial news events on your chart and account";
				Name = SystemName;
				Calculate = Calculate.OnBarClose;
				IsOverlay = true;
				DisplayInDataBox = false;
				DrawOnPricePanel = true;
				ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Right;

				ShowLow = true;
				ShowHigh = true;
				ShowMedium = true;

				currency_USD = true;
				currency_EUR = true;
				currency_GBP = true;
				currency_AUD = true;
				currency_CAD = true;
				currency_CHF = true;
				currency_CNY = true;
				currency_JPY = true;
				currency_NZD = true;

				ActiveSoundAlerts = true;
				ActiveEmailAlerts = false;
				EmailAddress = "";

				ShowPastNews = true;
				PastNewsHours = 6;
				FutureNewsHours = 24;

				minutesBeforeAlert = 15;
				TimeOffset = 0;

				PropLowImpactBrush = Brushes.RoyalBlue;
				PropMediumImpactBrush = Brushes.DarkOrange;
				PropHighImpactBrush = Brushes.Firebrick;

				// Read only at defaults time, so a replay connection opened later is not seen
				// here.
				if (Connection.PlaybackConnection != null)
					MarketReplayCon = true;
			}
			else if (State == State.Configure)
			{
				//--------------------------------------------------
				//--- License Serial
				//--------------------------------------------------
				IsLicenseSerialValid();

				//--------------------------------------------------
				//--- News Logo Interface (only on a chart)
				//--------------------------------------------------
				if (ChartControl != null)
					CreateShowLogoInterface();

				//--------------------------------------------------
				//--- News data
				//--------------------------------------------------
				_lastUpdate = DateTime.MinValue;
				// The update time is static, shared by every instance of this strategy; the news
				// list is this instance's own, so the times it shifts are shifted once. Both are
				// reset on each configure.
				_news = new List<NewsEvent_r>();

				//--------------------------------------------------
				//--- News Alerts 
				//--------------------------------------------------
				alertTimer.Tick += new EventHandler(alertTimerFunction);
				alertTimer.Interval = 5000; // 5 seconds
				// The WinForms timer ticks on the UI thread; its handler passes the drawing work
				// to the strategy thread through TriggerCustomEvent.
				alertTimer.Start();

        //--------------------------------------------------
				//--- Investment settings
				//--------------------------------------------------
          			if (StopLossOnVar)
					SetStopLoss(CalculationMode.Ticks, StopLossTicksVar);
				// Only one of the stop loss and the trailing stop is set; with both switched on,
				// the fixed stop loss wins. All three values are read here, so later property
				// changes apply only at the next configure.
				if (TrailStopOnVar && !StopLossOnVar)
					SetTrailStop(CalculationMode.Ticks, TrailStopQuantityVar);
				if (ProfitTargetOnVar)
					SetProfitTarget(CalculationMode.Ticks, ProfitTargetQuantityVar);					
			}
			else if (State == State.Terminated)
			{
				//----------------------------------------------
				//--- Picture News Logo dispose
				//----------------------------------------------
				if (myBitmap != null)
					Utilities.Dispose(ref myBitmap);

				if (bitmapDecoder != null)
					Utilities.Dispose(ref bitmapDecoder);

				//----------------------------------------------
				//--- News Logo interface remove
				//----------------------------------------------
				if (ChartControl != null && logo_grid != null)
					ChartControl.Dispatcher.InvokeAsync((new Action(() => UserControlCollection.Remove(logo_grid))));

				//----------------------------------------------
				//--- Timer news alerts dispose
				//----------------------------------------------
				alertTimer.Stop();
				// A new delegate for the same method and target compares equal, so this removes
				// the handler added in Configure.
				alertTimer.Tick -= new EventHandler(alertTimerFunction);
			}
		}

		//--------------------------------------------------
		//--- alertTimerFunction
		//--------------------------------------------------
		private void alertTimerFunction(Object myObject, EventArgs myEventArgs)
		{
			// The timer runs from Configure onward and can tick before any bar exists, so Close[0]
			// is read only once CurrentBar is above 0.
			if (CurrentBar > 0)
			{
				if (alertTimerOn == true)
					TriggerCustomEvent(alertTimerEject, Close[0]);
			}
			// Outside the alert window, the countdown box is removed on the next tick.
			if (alertTimerOn == false)
				RemoveDrawObject("BoxBlink");
		}
		/// <summary>
		/// Redraws the countdown on the strategy thread. The minutes to the next event are split
		/// into whole minutes and seconds: 7.05 minutes gives 7 and 0.05 × 60 = 3, padded to 03, so
		/// it shows 7:03.
		/// </summary>
		private void alertTimerEject(object nada)
		{
			if (swBlink == 1)
			{
				swBlink = 0;
				AlertColor = Brushes.Orange;
			}
			else
			{
				swBlink = 1;
				AlertColor = Brushes.Red;
			}
			TimeSpan result = nextNewsDate - DateTimeNow;
			minutesForNextNews = result.TotalMinutes;
			int numEntero = (int)minutesForNextNews;
			double numDecimal = minutesForNextNews - numEntero;
			numDecimal = Math.Round((numDecimal * 60), 0);
			string secondDecimal = numDecimal.ToString();
			// Pads single-digit seconds, so 3 becomes 03.
			if (numDecimal < 10)
				secondDecimal = "0" + numDecimal.ToString();

			// Adding a new draw object under the same BoxBlink tag replaces the earlier box, so
			// only one countdown is shown at a time.
			string textTimer = " " + numEntero.ToString() + ":" + secondDecimal + " minutes for next news ";
			Draw.TextFixed(this, "BoxBlink", textTimer, TextPosition.BottomRight, Brushes.White, new SimpleFont(fontFamily, 18), Brushes.Transparent, AlertColor, 80);
		}

		//--------------------------------------------------
		//--- OnMarketData
		//--------------------------------------------------
		protected override void OnMarketData(MarketDataEventArgs marketDataUpdate)
		{
			// Ignores ticks until processing reaches the last two bars, so only current data moves
			// the clock.
			if (CurrentBar < Count - 2)
				return;
			dtBarUniversal = marketDataUpdate.Time.ToUniversalTime();
			// Converts the tick time to the machine's local zone, the same zone that event times
			// are converted to.
			DateTimeNow = System.TimeZoneInfo.ConvertTime(dtBarUniversal, TimeZoneInfo.Local);
		}

		//--------------------------------------------------
		//--- GetMACAddress
		//--------------------------------------------------		
		private void GetMACAddress()
		{
			// Scans the network interfaces and keeps the physical address of the last one that is
			// up, has no Virtual or Pseudo in its description, and has a non-empty address.
			// clientMAC stays empty if no interface matches.
			var interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
			foreach (var inter in interfaces)
			{
				if (inter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && !inter.Description.Contains("Virtual") && !inter.Description.Contains("Pseudo") && (inter.GetPhysicalAddress().ToString() != ""))
				{
					clientMAC = inter.GetPhysicalAddress().ToString();
				}
			}
		}

		//--------------------------------------------------
		//--- OnBarUpdate
		//--------------------------------------------------
		protected override void OnBarUpdate()
		{
			// Main per-bar logic. systemKO is true only after a non-blank serial, so with a blank
			// serial nothing below runs.
			if (systemKO == false)
				return;

			// Skips historical bars older than the second-to-last, so signals, orders and drawings
			// come only from current data.
			if (CurrentBar < Count - 2)
				return;

			//-------------------------------------------------------
			//--- Definición de Contadores de Operaciones
			//-------------------------------------------------------

			if (Bars.IsFirstBarOfSession && IsFirstTickOfBar)
			{
				// Trade counters and their notices reset once per session, on the first tick of
				// its first bar.
				tradeLongCounter = 0;
				tradeShortCounter = 0;
				RemoveDrawObject("BoxTextMaxLongTrades");
				RemoveDrawObject("BoxTextMaxShortTrades");
			}

			//------------------------------------------------------
			//--- Connection check announce
			//------------------------------------------------------
			if (DateTimeNow == DateTime.MinValue)
			{
				// No tick has set the clock yet, so a waiting message is drawn and the bar is
				// skipped.
				string textInfoConnection = "";
				textInfoConnection += "\r";
				textInfoConnection += "   " + SystemName + " information ";
				textInfoConnection += "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \r";
				textInfoConnection += "\r ";
				textInfoConnection += "   \r";
				textInfoConnection += "   Establishing connection to market data ...\r";
				textInfoConnection += "   (The system only works when the price is active)\r";
				textInfoConnection += "  ";
				Draw.TextFixed(this, "WaitingDataText", textInfoConnection, TextPosition.BottomLeft, Brushes.OrangeRed, new SimpleFont(fontFamily, 20), Brushes.Transparent, Brushes.Black, 80);
				return;
			}
			if (StableConnection == false)
			{
				// This is the first bar with a valid clock: the waiting text is cleared and news
				// is loaded once.
				RemoveDrawObject("WaitingDataText");
				LoadAndDrawNews();
				StableConnection = true;
			}

			//------------------------------------------------------
			//--- Trading Timer
			//------------------------------------------------------
			if (TradingTimerActiveVar == true)
			{
				BoxText = "\n   Trading Timer ON / " + FromHourVar.ToString() + " to " + ToHourVar.ToString() + " \t\t\n";
				// ToTime gives HHmmss, so 14:30:00 becomes 143000. The bounds are exclusive: a bar
				// stamped exactly 130000 is outside the hours.
				horaActual = ToTime(Time[0]);
				if ((horaActual > FromHourVar) && (horaActual < ToHourVar))
				{
					estrategiaEnHorario = true;
				}
				else 
				{
					estrategiaEnHorario = false;
					// Outside the hours any open position is closed. Both exits are sent, since
					// the side of the position is not checked.
					if (Position.MarketPosition.ToString() != "Flat")
					{
						ExitLong(OrderQuantityVar);
						ExitShort(OrderQuantityVar);
					}
				}
			}
			
			//------------------------------------------------------
			//--- Load and Draw New News
			//------------------------------------------------------
			if (DateTimeNow > nextNewsDate && postTextCount != 0)
			{
				// The stored next event has passed. This opens the active window of
				// minutesNewsActive minutes, clears both latches so a new signal can fire, and
				// reloads news to find the following event. If the last load found no upcoming
				// event, postTextCount is 0 and no reload happens here.
				newsActive = true;
				UTrend = 0;
				DTrend = 0;
				RemoveDrawObject("signalBox");
				newsActiveTime = nextNewsDate.AddMinutes(minutesNewsActive);
				PlaySound("C:\\Users\\Public\\Sound_LNTS-2.wav");
				LoadAndDrawNews();
			}

			//--------------------------------------------------
			//--- News Active
			//--------------------------------------------------			
			if (DateTimeNow < newsActiveTime)
				newsActive = true;

			// At exactly newsActiveTime neither branch runs, and newsActive keeps its value.
			if (DateTimeNow > newsActiveTime)
				newsActive = false;

			//--------------------------------------------------
			//--- Current Trend
			//--------------------------------------------------
			if (Close[0] >= Math.Round(MAX(12)[0], 6))
				theTrend = 1;
			// Both MAX and MIN are rounded to six places before they are compared with the close.
			if (Close[0] <= Math.Round(MIN(12)[0], 6))
				theTrend = -1;

			//--------------------------------------------------
			//--- Bollinger
			//--------------------------------------------------
			bbandwidth = Math.Round(Bollinger(bb_StdDev, bb_Period).Upper[0] - Bollinger(bb_StdDev, bb_Period).Lower[0], 8);
			bbandwidth_last = Math.Round(Bollinger(bb_StdDev, bb_Period).Upper[1] - Bollinger(bb_StdDev, bb_Period).Lower[1], 8);
			// Percent is the bar-to-bar growth in bandwidth. For example, 0.012 now and 0.010
			// before give 120 − 100 = 20, which passes the 15 threshold used below.
			percent = Math.Round((bbandwidth * 100) / bbandwidth_last, 0) - 100;
			// The shown probability updates only while the trend agrees with the active latch, and
			// it is clamped to 0–100.
			if ((theTrend == 1 && UTrend == 1) || (theTrend == -1 && DTrend == 1))
			{
				percentToShow = percent;
				if (percentToShow <= 0)
					percentToShow = 0;
				if (percentToShow > 100)
					percentToShow = 100;
			}

			//--------------------------------------------------
			//--- Long Signal
			//--------------------------------------------------
			if (theTrend == 1 && UTrend == 0 && percent >= 15 && DateTimeNow < newsActiveTime)
			{
				//--------------------------------------------------
				//--- UpSignal
				//--------------------------------------------------
				UTrend = 1;
				// A long signal needs an upward breakout, no long latch, bandwidth growth of at
				// least 15 percent, and a clock before newsActiveTime. Until the first event
				// passes, newsActiveTime is DateTime.MinValue, so no signal fires.
				DTrend = 0;
				ULineInit = Close[0];
				UBarInit = CurrentBar;
				// ULineFinalBar is 0 here, but it is overwritten on this same bar below, because
				// the high is never below the close stored in ULineFinal.
				ULineFinalBar = CurrentBar - UBarInit;
				ULineFinal = ULineInit;
				Draw.ArrowUp(this, "UArrow" + UBarInit.ToString(), false, 0, Close[0], UColor);
				PlaySound("C:\\Users\\Public\\Signal_LNTS-1.wav");
				// With EntryOnFlat set, only a flat position may enter. Otherwise LongOrder is
				// called anyway, and it refuses only when the position is already long. The
				// trading-timer gate applies in both paths.
				if (EntryOnFlatVar == true)
				{
					if (Position.MarketPosition.ToString() == "Flat")
					{
						if (TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario == true)
							{
								LongOrder();	
							}
						}
						else
						{
							LongOrder();
						}
					}
				}
				else
				{
					if (TradingTimerActiveVar == true)
					{
						if (estrategiaEnHorario == true)
							LongOrder();
					}
					else
						LongOrder();
				}
			}
			if (theTrend == 1 || theTrend == 0)
			{
				if (UTrend == 1)
				{
					// Converts the absolute bars into bars-ago offsets for Draw.Line: the start is
					// the bars since the signal, and the end is the bars since the highest high.
					ULineInitBar = CurrentBar - UBarInit;
					if (High[0] >= ULineFinal)
					{
						ULineFinal = High[0];
						ULineFinalBar = CurrentBar;
					}
					// Line and marker tags include the signal bar, so each signal keeps its own
					// drawings, while signalBox is one shared box.
					Draw.Line(this, "ULine" + UBarInit.ToString(), false, ULineInitBar, ULineInit, CurrentBar - ULineFinalBar, ULineFinal, UColor, DashStyleHelper.Solid, 1);
					Draw.TriangleDown(this, "UDot" + UBarInit.ToString(), false, CurrentBar - ULineFinalBar, ULineFinal, UColor);
					Draw.TextFixed(this, "signalBox", " LONG PROBABILITY " + percentToShow.ToString() + " % ", TextPosition.TopRight, Brushes.White, new SimpleFont(fontFamily, 18), Brushes.Transparent, Brushes.Green, 80);
				}
			}

			//--------------------------------------------------
			//--- Short Signal
			//--------------------------------------------------
			if (theTrend == -1 && DTrend == 0 && percent >= 15 && DateTimeNow < newsActiveTime)
			{
				//--------------------------------------------------
				//--- DownSignal
				//--------------------------------------------------
				DTrend = 1;
				// Mirror of the long signal: a downward breakout, no short latch, the same 15
				// percent bandwidth growth, and the same active window.
				UTrend = 0;
				DLineInit = Close[0];
				DBarInit = CurrentBar;
				DLineFinalBar = CurrentBar - DBarInit;
				DLineFinal = DLineInit;
				Draw.ArrowDown(this, "DArrow" + DBarInit.ToString(), false, 0, Close[0], DColor);
				PlaySound("C:\\Users\\Public\\Signal_LNTS-2.wav");
				if (EntryOnFlatVar == true)
				{
					if (Position.MarketPosition.ToString() == "Flat")
					{
						if (TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario == true)
							{
								ShortOrder();	
							}
						}
						else
						{
							ShortOrder();
						}
					}
				}
				else
				{
					if (TradingTimerActiveVar == true)
					{
						if (estrategiaEnHorario == true)
							ShortOrder();
					}
					else
						ShortOrder();
				}
			}
			if (theTrend == -1 || theTrend == 0)
			{
				if (DTrend == 1)
				{
					DLineInitBar = CurrentBar - DBarInit;
					// Tracks the lowest low since the signal. The low is never above the close, so
					// DLineFinalBar is set on the signal bar itself.
					if (Low[0] <= DLineFinal)
					{
						DLineFinal = Low[0];
						DLineFinalBar = CurrentBar;
					}
					Draw.Line(this, "DLine" + DBarInit.ToString(), false, DLineInitBar, DLineInit, CurrentBar - DLineFinalBar, DLineFinal, DColor, DashStyleHelper.Solid, 1);
					Draw.TriangleUp(this, "DDot" + DBarInit.ToString(), false, CurrentBar - DLineFinalBar, DLineFinal, DColor);
					Draw.TextFixed(this, "signalBox", " SHORT PROBABILITY " + percentToShow.ToString() + " % ", TextPosition.TopRight, Brushes.White, new SimpleFont(fontFamily, 18), Brushes.Transparent, Brushes.Red, 80);
				}
			}
			
			//--------------------------------------------------
			//--- Alerts - Coincidence in time 
			//--------------------------------------------------
			if (DateTimeNow >= nextNewsDate.AddMinutes(minutesBeforeAlert * -1) && DateTimeNow <= nextNewsDate)
			{
				// The alert window runs from minutesBeforeAlert minutes before the next event up
				// to the event time. With 15 and an event at 14:30, it lasts from 14:15 to 14:30.
				alertTimerOn = true;
				// The switch makes the sound play once per window; leaving the window clears it
				// again.
				if (swSoundAlert1 == false && ActiveSoundAlerts == true)
				{
					swSoundAlert1 = true;
					PlaySound("C:\\Users\\Public\\Sound_LNTS-1.wav");
				}
				// The email is sent only in the first minute of the window. With 15, the clock
				// must be no later than 14 minutes before the event, which is 14:15 to 14:16 in
				// the example. It is skipped under playback.
				if (swEmailAlert1 == false && ActiveEmailAlerts == true && DateTimeNow <= nextNewsDate.AddMinutes((minutesBeforeAlert - 1) * -1))
				{
					if (MarketReplayCon == false)
					{
						swEmailAlert1 = true;
						// The subject carries the currency, impact and title; the body adds the
						// local date, the time, and the previous and forecast values.
						SendMail(EmailAddress, SystemName + " - " + nextNewsCountry + " " + nextNewsImpact + " impact: " + nextNewsTitle,
							nextNewsCountry + " / " + nextNewsImpact + " impact\n" + nextNewsTitle + "\n" + nextNewsDateEmail + " " + nextNewsHourEmail + "\nPrevious: " + nextNewsPrevious + "\nForecast: " + nextNewsForecast);
					}
				}
			}
			else
			{
				alertTimerOn = false;
				swSoundAlert1 = false;
				swEmailAlert1 = false;
			}

			//--------------------------------------------------
			//--- Last News Count
			//--------------------------------------------------
			if (postTextCount == 0)
			{
				// With no upcoming event in range, the next-news box is removed.
				RemoveDrawObject("BoxTextTitle");
				return;
			}
		}

		//----------------------------------------------------------------------------------------------------------------

		private void LoadAndDrawNews()
		{
			// Downloads the calendar and filters it by currency and impact. It converts event
			// times to local time plus TimeOffset, then draws a highlight and a label for each
			// event. The next-news fields and box are filled from the first upcoming event. All
			// three counters restart at zero on every call, and afterwards postTextCount tells
			// callers whether an upcoming event was found.
			postTextCount = 0;         // Contador POST Noticia
			preTextCount = 0;         // Contador PRE Noticia
			newsCount = 0;                // Contador de noticias

			DownloadNews_r.NewsXMLurl = NewsXMLurlVar;
			// The static _lastUpdate receives the current clock before each download.
			_lastUpdate = DateTimeNow;

			// A fresh list is downloaded on every call, so the time conversion below is applied
			// only once to each event.
			_news = DownloadNews_r.Download();

			//--- News
			SolidColorBrush brush = Brushes.Aqua;
			// brush2 colours the box background. It stays Aqua unless an upcoming event sets it to
			// that event's impact brush.
			SolidColorBrush brush2 = Brushes.Aqua;
			foreach (var e in _news)
			{
				// Events for a switched-off currency are dropped before any conversion or drawing;
				// other country codes always pass.
				if (e.Country == "USD" && currency_USD == false)
					continue;
				if (e.Country == "EUR" && currency_EUR == false)
					continue;
				if (e.Country == "GBP" && currency_GBP == false)
					continue;
				if (e.Country == "CAD" && currency_CAD == false)
					continue;
				if (e.Country == "AUD" && currency_AUD == false)
					continue;
				if (e.Country == "CHF" && currency_CHF == false)
					continue;
				if (e.Country == "CNY" && currency_CNY == false)
					continue;
				if (e.Country == "JPY" && currency_JPY == false)
					continue;
				if (e.Country == "NZD" && currency_NZD == false)
					continue;

				switch (e.Impact)
				{
					case Severity_r.Low:
						brush = LowImpactBrush;
						break;
					case Severity_r.Medium:
						brush = MediumImpactBrush;
						break;
					case Severity_r.High:
						brush = HighImpactBrush;
						break;
				}

				// Event times are treated as UTC, converted to local time, and then shifted by
				// TimeOffset hours. The event object is changed in place.
				DateTime specifiedTime = new DateTime(e.Date.Ticks, DateTimeKind.Utc);
				e.Date = System.TimeZoneInfo.ConvertTime(specifiedTime, TimeZoneInfo.Local);
				e.Date = e.Date.AddHours(TimeOffset);

				// The impact filters run after the conversion, so skipped events still have their
				// times converted.
				if (e.Impact == Severity_r.High && !ShowHigh)
					continue;
				if (e.Impact == Severity_r.Medium && !ShowMedium)
					continue;
				if (e.Impact == Severity_r.Low && !ShowLow)
					continue;

				//----------------------------------
				int indexNews = Bars.GetBar(e.Date) - CurrentBar;

				// The highlight width is half the bar period, in minutes or seconds. Example:
				// 5-minute bars give 5 / 2 = 2 in integer division. For 1-unit bars the width is
				// 1. For other bar types the last width is kept, in minutes (5 at first).
				dateWidth = e.Date.AddMinutes(lineWidth);
				if (BarsPeriod.BarsPeriodType.ToString() == "Minute")
				{
					if (BarsPeriod.Value != 1)
						lineWidth = BarsPeriod.Value / 2;
					else
						lineWidth = BarsPeriod.Value;

					dateWidth = e.Date.AddMinutes(lineWidth);
				}
				if (BarsPeriod.BarsPeriodType.ToString() == "Second")
				{
					if (BarsPeriod.Value != 1)
						lineWidth = BarsPeriod.Value / 2;
					else
						lineWidth = BarsPeriod.Value;

					dateWidth = e.Date.AddSeconds(lineWidth);
				}


				//----------------------------------------------------
				// Como muestro las noticias que ya han ocurrido
				//----------------------------------------------------
				if (e.Date > DateTimeNow.AddHours(PastNewsHours * -1) && e.Date < DateTimeNow)
				{
					// Past events are those within PastNewsHours before now. Each label is pushed
					// 45 pixels further for every earlier past label, so the labels stack.
					if (ShowPastNews)
					{
						Draw.RegionHighlightX(this, "Line: " + e.Date.ToString() + " " + e.Title, e.Date, dateWidth, Brushes.Transparent, brush, 30);
						// indexNews is Bars.GetBar for the event time minus CurrentBar, which is
						// at or below zero; negating it gives the bars-ago offset that Draw.Text
						// expects.
						Draw.Text(this, "Text: " + e.Date.ToString() + " " + e.Title, true, e.Country + "\n" + e.Date.ToString("d ddd HH:mm") + "\n" + e.Title, indexNews * -1, Close[0], preTextCount * 45, brush, new SimpleFont(fontFamily, 10), TextAlignment.Left, null, null, 10);
						preTextCount++;
					}
				}

				//----------------------------------------------------
				// Como muestro las noticias que van a ocurrir
				//----------------------------------------------------
				if (e.Date > DateTimeNow && e.Date < DateTimeNow.AddHours(FutureNewsHours))
				{
					// Upcoming events are those within FutureNewsHours after now. The first one in
					// list order becomes the next event: its fields feed the email and the
					// countdown, its brush colours the box, and the box header is reset.
					if (postTextCount == 0)
					{
						nextNewsCountry = e.Country;
						nextNewsTitle = e.Title;
						nextNewsImpact = e.Impact;
						nextNewsDate = e.Date;
						nextNewsDateEmail = e.Date.ToString("dddd, dd/MM/yy");
						nextNewsHourEmail = e.Date.ToString("HH:mm");
						nextNewsPrevious = e.Previous;
						// HTML entities for < and > in the previous and forecast values are turned
						// back into the characters.
						nextNewsPrevious = nextNewsPrevious.Replace("&lt;", "<");
						nextNewsPrevious = nextNewsPrevious.Replace("&gt;", ">");
						nextNewsForecast = e.Forecast;
						nextNewsForecast = nextNewsForecast.Replace("&lt;", "<");
						nextNewsForecast = nextNewsForecast.Replace("&gt;", ">");
						BoxText = "\n   Luxury News System - SolviNo \n";
						BoxText += "\n   NEXT NEWS!";
						BoxText += "\n________________________________\n";
						brush2 = brush;
					}
					// Every upcoming event with exactly the same time as the next event is added
					// to the box, including the first one.
					if (e.Date == nextNewsDate)
					{
						BoxText += "\n";
						BoxText += "   " + e.Country;
						BoxText += "\n   " + e.Date.ToString("d ddd HH:mm");
						BoxText += "\n   " + e.Title + " \t";
						BoxText += "\n";
						nextNewsPreviousBoxText = e.Previous;
						nextNewsPreviousBoxText = nextNewsPreviousBoxText.Replace("&lt;", "<");
						nextNewsPreviousBoxText = nextNewsPreviousBoxText.Replace("&gt;", ">");
						nextNewsForecastBoxText = e.Forecast;
						nextNewsForecastBoxText = nextNewsForecastBoxText.Replace("&lt;", "<");
						nextNewsForecastBoxText = nextNewsForecastBoxText.Replace("&gt;", ">");
						// Previous and forecast lines are added only when the feed supplies a
						// value.
						if (e.Previous != "")
							BoxText += "\n   Previous: " + nextNewsPreviousBoxText + " \t\n";
						if (e.Forecast != "")
							BoxText += "   Forecast: " + nextNewsForecastBoxText + " \t\n";
					}

					// Tags built from the event time and title make a reload replace the existing
					// drawings rather than duplicate them.
					Draw.RegionHighlightX(this, "Line: " + e.Date.ToString() + " " + e.Title, e.Date, dateWidth, Brushes.Transparent, brush, 60);
					Draw.Text(this, "Text: " + e.Date.ToString() + " " + e.Title, true, e.Country + "\n" + e.Date.ToString("d ddd HH:mm") + "\n" + e.Title, indexNews * -1, Close[0], postTextCount * 45, brush, new SimpleFont(fontFamily, 10), TextAlignment.Left, null, null, 0);
					postTextCount++;
				}

				newsCount++;
			}
			//----------------------------------------------------
			// Aviso de que no hay noticias
			//----------------------------------------------------
			if (postTextCount == 0)
				return;

			//----------------------------------------------------
			// Box Title
			//----------------------------------------------------
			Draw.TextFixed(this, "BoxTextTitle", BoxText, TextPosition.TopLeft, Brushes.White, new SimpleFont(fontFamily, 14), Brushes.Transparent, brush2, 70);

		}
		//------------------------------------------------------------------
		//--- IsLicenseSerialValid
		//------------------------------------------------------------------
		private void IsLicenseSerialValid()
		{
			// Sets systemKO true for any serial that is not empty or whitespace. A blank serial
			// sets it false and draws a notice; the content of a non-blank serial is not checked
			// here.
			systemKO = true;
			if (string.IsNullOrWhiteSpace(LicenseSerialVar))
			{
				systemKO = false;
				string response = "";
				response += "\r";
				response += "\r";
				response += "\r";
				response += "   " + SystemName + " Invalid license ";
				response += "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \r ";
				response += "  " + ResponseMSG + "\r";
				response += "\r";
				Draw.TextFixed(this, "SystemKOText", response, TextPosition.TopLeft, Brushes.Black, new SimpleFont(fontFamily, 20), Brushes.Transparent, Brushes.Fuchsia, 80);
			}
		}
		
		//------------------------------------------------------------------
		//--- CreateShowLogoInterface
		//------------------------------------------------------------------
		private void CreateShowLogoInterface()
		{
			// UI objects are built on the chart's dispatcher thread. The Contains check stops a
			// second call from adding another grid.
			ChartControl.Dispatcher.InvokeAsync((new Action(() =>
			{
				if (UserControlCollection.Contains(logo_grid))
					return;
				logo_grid = new Grid();
				logo_grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
				logo_grid.VerticalAlignment = VerticalAlignment.Top;
				logo_grid.ShowGridLines = false;

				ColumnDefinition voidColumnDefinition0 = new ColumnDefinition();
				logo_grid.ColumnDefinitions.Add(voidColumnDefinition0);

				string logoFileUrl = "C:\\Users\\Public\\Logo_LNTS.png";

				// BitmapCacheOption.OnLoad reads the whole image during EndInit, so the file is
				// not kept open afterwards.
				logoBitmapImage.BeginInit();
				logoBitmapImage.UriSource = new Uri(logoFileUrl);
				logoBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
				logoBitmapImage.EndInit();

				logoBackgroundImage.ImageSource = logoBitmapImage;

				text_logo = new TextBlock();
				text_logo.Name = "text_logo";
				text_logo.Width = 290;
				text_logo.Height = 50;
				text_logo.Margin = new Thickness(3, 20, 0, 0);
				text_logo.Background = logoBackgroundImage;
				Grid.SetColumn(text_logo, 0);
				logo_grid.Children.Add(text_logo);
				UserControlCollection.Add(logo_grid);
			})));
		}
		//------------------------------------------------------------------
		//--- GetRandomNumber
		//------------------------------------------------------------------
		private double GetRandomNumber(double minimum, double maximum)
		{
			// Returns a value in [minimum, maximum) by scaling NextDouble, which lies in [0, 1).
			// For example, bounds 2 and 4 with 0.25 give 2.5.
			Random random = new Random();
			return random.NextDouble() * (maximum - minimum) + minimum;
		}
		//------------------------------------------------------------------
		//--- GetWeek
		//------------------------------------------------------------------
		private int GetWeek(DateTime date)
		{
			// Returns the ISO-8601 week number. The date is moved to the Thursday of its
			// Monday-based week and then counted with FirstFourDayWeek. Sunday's 0 is treated as
			// 7, so a Sunday moves back 3 days to its Thursday.
			int dayOfWeek = (int)System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(date);
			return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date.AddDays(4 - (dayOfWeek == 0 ? 7 : dayOfWeek)), System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}
		//------------------------------------------------------------------
		//--- GetWeekFormatted
		//------------------------------------------------------------------
		private string GetWeekFormatted(DateTime date)
		{
			// Always two digits, so week 5 gives 05.
			return GetWeek(date).ToString("00");
		}
		//------------------------------------------------------------------
		//------------------------------------------------------------------
		//------------------------------------------------------------------
		//------------------------------------------------------------------
		#region Properties
		//------------------------------------------------------------------
		//------------------------------------------------------------------
		//------------------------------------------------------------------
		#region License Serial

		[Display(Name = "License Serial", Order = 1, GroupName = "Client License Serial")]
		public string LicenseSerial
		{
			get { return LicenseSerialVar; }
			// The value is trimmed, so surrounding spaces do not count as a serial in the blank
			// check.
			set { LicenseSerialVar = value.Trim(); }
		}
		#endregion
		//------------------------------------------------------------------
		#region News XML url

		[Display(Name = "News XML url", Order = 1, GroupName = "News XML url")]
		public string NewsXMLurl
		{
			get { return NewsXMLurlVar; }
			// Trimmed, and used as the download address on every LoadAndDrawNews call.
			set { NewsXMLurlVar = value.Trim(); }
		}

		#endregion

		#region News settings

		[Display(Name = "Show low impact news", Order = 1, GroupName = "News settings")]
		public bool ShowLow { get; set; }
		[Display(Name = "Show medium impact news", Order = 2, GroupName = "News settings")]
		public bool ShowMedium { get; set; }
		[Display(Name = "Show high impact news", Order = 3, GroupName = "News settings")]
		public bool ShowHigh { get; set; }

		[Display(Name = "Show past news", Order = 4, GroupName = "News settings")]
		public bool ShowPastNews { get; set; }

		[Display(Name = "Hours for show past news", Order = 5, GroupName = "News settings")]
		public int PastNewsHours { get; set; }

		[Display(Name = "Hours for show future news", Order = 6, GroupName = "News settings")]
		public int FutureNewsHours { get; set; }

		/// <summary>
		/// Hours added to each event after the UTC-to-local conversion; a negative value moves
		/// events earlier.
		/// </summary>
		[Display(Name = "Time offset in hours", Order = 7, GroupName = "News settings")]
		public int TimeOffset { get; set; }

		#endregion
		
		#region Currencies

		[Display(Name = "Show USD news", Order = 1, GroupName = "Currencies")]
		public bool currency_USD { get; set; }

		[Display(Name = "Show EUR news", Order = 2, GroupName = "Currencies")]
		public bool currency_EUR { get; set; }
		
		[Display(Name = "Show GBP news", Order = 3, GroupName = "Currencies")]
		public bool currency_GBP { get; set; }

		[Display(Name = "Show CAD news", Order = 4, GroupName = "Currencies")]
		public bool currency_CAD { get; set; }

		[Display(Name = "Show AUD news", Order = 5, GroupName = "Currencies")]
		public bool currency_AUD { get; set; }

		[Display(Name = "Show CHF news", Order = 6, GroupName = "Currencies")]
		public bool currency_CHF { get; set; }

		[Display(Name = "Show CNY news", Order = 7, GroupName = "Currencies")]
		public bool currency_CNY { get; set; }

		[Display(Name = "Show JPY news", Order = 8, GroupName = "Currencies")]
		public bool currency_JPY { get; set; }

		[Display(Name = "Show NZD news", Order = 9, GroupName = "Currencies")]
		public bool currency_NZD { get; set; }

		#endregion

		#region Alerts

		[Display(Name = "Activate sound alerts", Order = 1, GroupName = "Alerts")]
		public bool ActiveSoundAlerts { get; set; }

		[Display(Name = "Activate email alerts", Order = 3, GroupName = "Alerts")]
		public bool ActiveEmailAlerts { get; set; }

		[Display(Name = "Email address", Order = 4, GroupName = "Alerts")]
		public string EmailAddress { get; set; }

		/// <summary>
		/// Length of the alert window before each event. It also fixes where the one-minute email
		/// slot falls.
		/// </summary>
		[Display(Name = "Minutes before alerts", Order = 5, GroupName = "Alerts")]
		public int minutesBeforeAlert { get; set; }
		#endregion
		
		#region Plot Colors
		
		/// <summary>
		/// XmlIgnore keeps these brushes out of the saved settings XML.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Low impact news", Description = "Sets the color for low impact news", GroupName = "Plot Colors", Order = 1)]
		public SolidColorBrush PropLowImpactBrush
		{
			get { return LowImpactBrush;}
			set { LowImpactBrush = value;}
		}

		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Medium impact news", Description = "Sets the color for medium impact news", GroupName = "Plot Colors", Order = 2)]
		public SolidColorBrush  PropMediumImpactBrush
		{
			get { return MediumImpactBrush;}
			set { MediumImpactBrush = value;}
		}

		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "High impact news", Description = "Sets the color for high impact news", GroupName = "Plot Colors", Order = 3)]
		public SolidColorBrush PropHighImpactBrush
		{
			get { return HighImpactBrush;}
			set { HighImpactBrush = value;}
		}
		#endregion
		
		//------------------------------------------------------------------------
		//--- Investment Parameters
		//------------------------------------------------------------------------
		void LongOrder()
		{
			if(Position.MarketPosition.ToString() != "Long")
			{
				if (tradeLongCounter < maxLongTrades)
				{
					EnterLong(OrderQuantityVar, "");
					tradeLongCounter++;
					RemoveDrawObject("BoxTextMaxLongTrades");
				}
				else
				{
					string BoxTextMaxTrades;
					BoxTextMaxTrades = maxLongTrades.ToString() + " long trades reached";
					Draw.TextFixed(this, "BoxTextMaxLongTrades", BoxTextMaxTrades, TextPosition.BottomRight, Brushes.White, new SimpleFont(fontFamily, 14), Brushes.Transparent, Brushes.Red, 100);
					RemoveDrawObject("BoxTextMaxShortTrades");
				}
			}
		}
		
		/// <summary>
		/// Mirror of LongOrder for short entries, with its own counter, cap and notice.
		/// </summary>
		void ShortOrder()
		{
			if (Position.MarketPosition.ToString() != "Short")
			{
				if (tradeShortCounter < maxShortTrades)
				{
					EnterShort(OrderQuantityVar, "");
					tradeShortCounter++;
					RemoveDrawObject("BoxTextMaxShortTrades");
				}
				else
				{
					string BoxTextMaxTrades;
					BoxTextMaxTrades = maxShortTrades.ToString() + " short trades reached";
					Draw.TextFixed(this, "BoxTextMaxShortTrades", BoxTextMaxTrades, TextPosition.BottomRight, Brushes.White, new SimpleFont(fontFamily, 14), Brushes.Transparent, Brushes.Red, 100);
					RemoveDrawObject("BoxTextMaxLongTrades");
				}
			}
		}
		//--------------------------------- Investment
		//--- Property Section	
		#region Properties

		[Display(Name = "Entry if no positions", Order = 0, GroupName = "Investment")]
		public bool EntryOnFlat
		{
			// Read only inside the signal blocks of OnBarUpdate, where it decides whether a
			// non-flat position may still enter.
			get { return EntryOnFlatVar; }
			set { EntryOnFlatVar = value; }
		}
		
		[Display(Name="Investment Quantity", Order=1, GroupName="Investment")]
		public int InvestmentQuantity
		{
			get { return OrderQuantityVar; }
			set { OrderQuantityVar = value; }
		}

		[Description("Maximum number of long trades to take per day.")]
		[Display(Name="Max Long Trades",Order=2, GroupName="Investment")]
		public int MaxLongTrades
		{ 
			get { return maxLongTrades; }
			// Clamped to at least 1, so a session always allows one entry per side.
			set { maxLongTrades = Math.Max(1, value); }
		}

		[Description("Maximum number of short trades to take per day.")]
		[Display(Name="Max Short Trades",Order=3, GroupName="Investment")]
		public int MaxShortTrades
		{ 
			get { return maxShortTrades; }
			set { maxShortTrades = Math.Max(1, value); }
		}
		
		[Display(Name="Stoploss On / Off", Order=4, GroupName="Investment")]
		public bool StopLossOn
		{
			get { return StopLossOnVar; }
			set { StopLossOnVar = value; }
		}
		
		[Description("Stoploss Quantity Ticks")]
		[Display(Name="Stoploss Ticks Number",Order=5, GroupName="Investment")]
		public int StopLossTicks
		{ 
			get { return StopLossTicksVar; }
			// Clamped to 1–10000 ticks. It is read in Configure, so a change applies at the next
			// configure.
			set { StopLossTicksVar = Math.Min(Math.Max(1, value), 10000); }
		}
		
		[Display(Name="TrailStop On / Off", Order=6, GroupName="Investment")]
		public bool TrailStopOn
		{
			get { return TrailStopOnVar; }
			set { TrailStopOnVar = value; }
		}

		[Description("Trail Stop Quantity Ticks")]
		[Display(Name="TrailStop Ticks Number",Order=7, GroupName="Investment")]
		public int TrailStopQuantity
		{ 
			get { return TrailStopQuantityVar; }
			set { TrailStopQuantityVar = Math.Min(Math.Max(1, value), 10000); }
		}
		
		[Display(Name="Profit Target On / Off", Order=8, GroupName="Investment")]
		public bool ProfitTargetOn
		{
			get { return ProfitTargetOnVar; }
			set { ProfitTargetOnVar = value; }
		}
		
		[Description("Profit Target Quantity Ticks")]
		[Display(Name="Profit Target Ticks Number",Order=9, GroupName="Investment")]
		public int ProfitTargetQuantity
		{ 
			get { return ProfitTargetQuantityVar; }
			set { ProfitTargetQuantityVar = Math.Min(Math.Max(1, value), 10000); }
		}
		#endregion
		//--------------------------------- Trading Timer
		//--- Property Section	
		#region Properties

		[Description("Trading Timer On / Off")]
		[Display(Name="Trading Timer Active",Order=1, GroupName="Trading timer")]
		public bool TradingTimerActive
		{ 
			// When set, OnBarUpdate both blocks entries and closes positions outside the
			// FromHour–ToHour range.
			get { return TradingTimerActiveVar; }
			set { TradingTimerActiveVar = value; }
		}
		
		[Description("Start Trading Time")]
		[Display(Name="Start Trading Time", Order=2, GroupName="Trading timer")]
		public int FromHour
		{ 
			get{ return FromHourVar; }
			// Clamped to 0–235959 to stay within HHmmss; the minute and second digits themselves
			// are not checked.
			set{ FromHourVar = Math.Min(Math.Max(0, value), 235959); }
		}
		
		[Description("Finish Trading Time")]
		[Display(Name="Finish Trading Time", Order=3, GroupName="Trading timer")]
		public int ToHour
		{ 
			get{ return ToHourVar; }
			set{ ToHourVar = Math.Min(Math.Max(0, value), 235959); }
		}
		#endregion
		//------------------------------------------------------------------------
		//------------------------------------------------------------------------
		#endregion
	}
}
