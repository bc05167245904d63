/*
 * Runs an automated NinjaTrader strategy that enters long or short when a trend value, read on
 * each closed primary bar, changes. Configure runs before DataLoaded: it adds a secondary data
 * series and the stop, trail and profit-target orders. DataLoaded checks that a license serial was
 * entered, fixes a history window from the last loaded bar, and adds a chart indicator built from
 * the serial and theOperator. OnBarUpdate skips bars before that window, resets per-session trade
 * counts and applies an optional time-of-day window. It then routes each trend change to LongOrder
 * or ShortOrder, which apply the mirroring flag and the per-session limits.
 */
namespace NinjaTrader.NinjaScript.Strategies.SOLVINO
{
    #region Using declarations
    using System;
    using System.Windows.Media;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using System.Net.NetworkInformation;
    using NinjaTrader.Data;
    using NinjaTrader.Cbi;
    using NinjaTrader.Gui.Tools;
    using NinjaTrader.Gui;
    using NinjaTrader.Gui.Chart;
    using NinjaTrader.NinjaScript;
    using NinjaTrader.NinjaScript.DrawingTools;
    using NinjaTrader.NinjaScript.Indicators;
    using NinjaTrader.NinjaScript.Indicators.SOLVINO;
    using NinjaTrader.NinjaScript.AddOns;
    #endregion

    [CategoryOrder("Client License Serial", 1)]
    [CategoryOrder("Settings", 2)]
    [CategoryOrder("Sound Alerts", 3)]
    public class SOLVINO_Strategy_Operator_PRO_Robot_v2 : Strategy
    {
        private string fontFamily = "Verdana";
        private string SystemName = "Strategy Operator Robot v2";
        private string siglasVar = "SOTSR";
        private string LicenseSerialVar = "";

        Random rnd = new Random();

        /// <summary>
        /// Placeholder only. calculateGlobalDates overwrites it with DataHDays from the first
        /// lic_info entry before any bar is processed.
        /// </summary>
        private int restDaysFromToday = 5;
        private string clientMAC = "";
        [Browsable(false)]
        private string ResponseOk { get; set; }
        [Browsable(false)]
        private string ResponseMSG { get; set; }
        /// <summary>
        /// Gate for all trading. IsLicenseSerialValid sets it true only when the serial is not
        /// blank, and OnBarUpdate returns early while it is false.
        /// </summary>
        private bool systemKO = false;
        private int trendTime = 0;
        private int theTrend = 0;

        [Display(Name = "License Serial", Order = 1, GroupName = "Client License Serial")]
        public string LicenseSerial
        {
            get { return LicenseSerialVar; }
            // Surrounding whitespace is dropped, so a pasted " ABC " is stored and passed to the
            // indicator as "ABC". A blank serial therefore stays blank and fails the license
            // check.
            set { LicenseSerialVar = value.Trim(); }
        }

        [Display(Name = "The Operator", Description = "Operator number from Strategy Finder PRO", Order = 1, GroupName = "Settings"), NinjaScriptProperty]
        public double theOperator { get; set; }

        [Display(Name = "Close order on trend change", Order = 2, GroupName = "Settings")]
        public bool CloseOnChange { get; set; }

        [Display(Name = "Mirroring Strategy", Order = 3, GroupName = "Settings")]
        public bool Reverse { get { return ReverseVar; } set { ReverseVar = value; } }

        [Display(Name = "Active the Big Trend", Order = 2, GroupName = "Settings"), Browsable(false)]
        public bool BigTrendActive { get; set; }

        [Display(Name = "Big Trend Time", Order = 3, GroupName = "Settings"), Browsable(false)]
        public int BigTrendTime { get; set; }

        [Display(Name = "Long Trades", Order = 4, GroupName = "Settings")]
        public bool LongTrades { get; set; }

        [Display(Name = "Short Trades", Order = 5, GroupName = "Settings")]
        public bool ShortTrades { get; set; }        

        private NinjaTrader.NinjaScript.Indicators.SOLVINO.SOLVINO_Strategy_Operator_PRO_v2 OperatorIndicator;
        
        private DateTime CalculateFromDay;        // calculate trading.
        private DateTime CalculateRealFromDay;    // calculate trading.
        private DateTime CalculateToDay;          // calculate trading.
        private DateTime CalculateNavDay;         // navigation trading.
        // GLOBALS
        private int return_principal_trend = 0;
        private int return_big_trend = 0;
        /// <summary>
        /// Last signal direction sent: 1 after LongOrder, -1 after ShortOrder, reset to 0 whenever
        /// the position is flat. A signal in the same direction is ignored while it still holds
        /// that value.
        /// </summary>
        private int order_active = 0;
        /// <summary>
        /// Nonzero only on the bar where the trend differs from the previous bar's trend. It is
        /// cleared at the end of every processed bar, so a steady trend fires just once.
        /// </summary>
        private int trend_change = 0;
        private int trend_active = 0;
        // LICENGINE
        [Browsable(false)]
        [XmlIgnore]
        [Display(Name = "LI0", GroupName = "Do Not Change")]
        public List<LicDataStructure> lic_info { get; set; } = null;

        private bool ReverseVar = false;

        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = SystemName + " | www.vendor.example";
                Name = SystemName;
                Calculate = Calculate.OnBarClose;
                IsOverlay = true;
                DisplayInDataBox = true;
                DrawOnPricePanel = true;
                ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Right;

                IsExitOnSessionCloseStrategy = false;
                
                // Defaults favor reversing on every trend change, with both directions allowed.
                CloseOnChange = true;
                theOperator = 5;

                LongTrades = true;
                ShortTrades = true;

                // DataHDays 9999 makes the history window reach back about 27 years, so with the
                // default entry normally no loaded bar is painted gray or skipped.
                lic_info = new List<LicDataStructure> { new LicDataStructure { DataOk = false, DataProduct = "noproduct", DataHDays = 9999, DataSearchs = 1 } };
                
                BigTrendActive = false;               
            }
            else if (State == State.DataLoaded)
            {
                // Runs before calculateGlobalDates and the indicator are set up, so systemKO is
                // settled before the first OnBarUpdate.
                IsLicenseSerialValid();
                // The chart's bars are loaded now, so the history window can be read from them.
                calculateGlobalDates();
                // Built from the trimmed serial and the operator setting. It is only added to the
                // chart; trading reads BGT instead.
                OperatorIndicator = SOLVINO_Strategy_Operator_PRO_v2(LicenseSerialVar, theOperator); 
                AddChartIndicator(OperatorIndicator);
            }
            else if (State == State.Configure)
            {
                // trendTime starts at 0 and is set once to the primary period value, e.g. 5 on a
                // 5-minute chart.
                if (trendTime == 0)
                {
                    trendTime = BarsPeriod.Value;
                }
                // Minute is the type used whenever BigTrendTime was set explicitly. For example,
                // BigTrendTime 60 on a 500-tick chart adds a 60-minute series.
                BarsPeriodType bigTrendType = BarsPeriodType.Minute;
                if (BigTrendTime == 0)
                {
                    BigTrendTime = BarsPeriod.Value;
                    bigTrendType = BarsPeriod.BarsPeriodType;
                }
                // Secondary data series must be added in Configure. A BigTrendTime of 0 falls back
                // to the primary series, e.g. a 5-minute chart adds a 5-minute series and a
                // 500-tick chart a 500-tick one.
                AddDataSeries(bigTrendType, BigTrendTime);
                // Order settings are applied here from the property values, so changes made after
                // the strategy is configured do not affect these order rules.
                if (StopLossOnVar)
                {
                    SetStopLoss(CalculationMode.Ticks, StopLossTicksVar);
                }
                // The trail stop is set only when the fixed stop loss is off, so at most one of
                // the two is ever configured.
                if (TrailStopOnVar && !StopLossOnVar)
                {
                    SetTrailStop(CalculationMode.Ticks, TrailStopQuantityVar);
                }
                if (ProfitTargetOnVar)
                {
                    SetProfitTarget(CalculationMode.Ticks, ProfitTargetQuantityVar);
                }
            }
        }

        /// <summary>
        /// Needs Bars to be loaded and lic_info to hold at least one entry, which is why it is
        /// called from DataLoaded.
        /// </summary>
        private void calculateGlobalDates()
        {
            // The history window runs from the last bar back DataHDays days. It is clamped
            // so it never starts before the third bar, e.g. 5 days back from a bar dated the 10th
            // gives the 5th.
            restDaysFromToday = (int)lic_info[0].DataHDays;			// until this date trading
            // The last loaded bar's time anchors the window, so the window moves with whatever
            // history was loaded rather than with the clock.
            CalculateToDay = Bars.GetTime(Bars.Count - 1);
            CalculateFromDay = CalculateToDay.AddDays(restDaysFromToday * -1);
            CalculateRealFromDay = Bars.GetTime(2);
            if (CalculateRealFromDay < CalculateFromDay)
            {
                CalculateRealFromDay = CalculateFromDay;
            }
        }


        
        /// <summary>
        /// Per-session caps on new entries. The property setters keep each cap at 1 or more.
        /// </summary>
        private int maxLongTrades = 100;
        private int maxShortTrades = 100;
        

        /// <summary>
        /// Incremented only for realtime entries, so historical fills never use up the session's
        /// allowance.
        /// </summary>
        private int tradeLongCounter = 0;
        private int tradeShortCounter = 0;

        private int OrderQuantityVar = 1;

        protected override void OnBarUpdate()
        {
            // Only the primary series trades; updates of the added big-trend series are skipped.
            if (BarsInProgress != 0)
            { return; }

            // Skips the first primary bar, which has no earlier bar behind it.
            if (CurrentBars[0] < 1)
            { return;}

            if (!systemKO)
            {  return; }

            CalculateNavDay = Bars.GetTime(CurrentBar);
            // Bars older than the history window are painted gray and left out of all trading.
            // trend_active is not updated on them either, so the first bar inside the window
            // compares against 0.
            if (CalculateNavDay < CalculateFromDay)
            {	// Back test                
                BarBrush = new SolidColorBrush(Color.FromArgb(255, 175, 175, 175));
                CandleOutlineBrush = new SolidColorBrush(Color.FromArgb(255, 175, 175, 175));
                return;
            }            

            // On the first bar of each session both counters restart and the cap-reached labels
            // are cleared.
            if (Bars.IsFirstBarOfSession && IsFirstTickOfBar)
            {
                // Reset long & short trade counters
                tradeLongCounter = 0;
                tradeShortCounter = 0;
                RemoveDrawObject("BoxTextMaxLongTrades");
                RemoveDrawObject("BoxTextMaxShortTrades");
            }


            // ToTime gives HHmmss as an integer, so 13:05:30 becomes 130530. Both bounds are
            // exclusive: with the defaults, a bar stamped 13:00:00 is outside the window and one
            // at 13:00:01 is inside.
            horaActual = ToTime(Time[0]);
            if (horaActual > FromHourVar && horaActual < ToHourVar)
            {                
                estrategiaEnHorario = true;
            }
            else
            {
                // estrategiaEnHorario is still true only on the first bar after leaving the
                // window, so open positions are flattened once there rather than on every later
                // bar.
                if (Position.MarketPosition.ToString() != "Flat" && estrategiaEnHorario && TradingTimerActiveVar)
                {
                    ExitLong(OrderQuantityVar);
                    ExitShort(OrderQuantityVar);
                }
                estrategiaEnHorario = false;                
            }

            if (TradingTimerActiveVar && !estrategiaEnHorario)
            {             
                // Shades the chart background on bars outside the trading window while the timer
                // is on.
                BackBrushAll = Brushes.Snow;
            }
            
            // Read on the primary series with the operator setting. Only its current value is
            // used.
            return_principal_trend = BGT(BarsArray[0], theOperator).theTrend[0];

            // Example: trends 1, 1, -1 on three bars, starting from trend_active 0, give
            // trend_change 1, then 0, then -1.
            if (return_principal_trend != trend_active)
            {
                trend_change = return_principal_trend;
            }

            // Clearing order_active when flat lets the same direction fire again after a stop,
            // target or timer exit has closed the position.
            if (Position.MarketPosition == MarketPosition.Flat)
            {
                order_active = 0;
            }
                           
            if (BigTrendActive == false)
            {
                if (CloseOnChange == false)
                {
                    // Flat is required in this mode, so an open position is held through trend
                    // changes until a stop, target or timer exit closes it.
                    if (Position.MarketPosition == MarketPosition.Flat)
                    {
                        if (trend_change == 1 && order_active != 1)
                        {                         
                            // With the timer on, a signal outside the window is dropped entirely.
                            // Because trend_change is cleared at the end of the bar, that signal
                            // is not retried later.
                            if (TradingTimerActiveVar)
                            {
                                if (estrategiaEnHorario)
                                {
                                    if (LongTrades)
                                    {
                                        LongOrder();
                                    }
                                    else
                                    {
                                        // When longs are disabled, an up-trend signal only closes
                                        // any short position instead of opening a long.
                                        ExitShort(OrderQuantityVar);
                                    }
                                }                                
                            }
                            else
                            {
                                if (LongTrades)
                                {                                    
                                    LongOrder();
                                }
                                else
                                {
                                    // Without the timer, a disabled long direction exits both
                                    // sides on an up-trend signal.
                                    ExitShort(OrderQuantityVar);
                                    ExitLong(OrderQuantityVar);
                                }
                            }
                        }

                        // Mirror of the up-trend branch: a down-trend signal opens a short when
                        // shorts are enabled, otherwise it closes the long side.
                        if (trend_change == -1 && order_active != -1)
                        {                        
                            if (TradingTimerActiveVar)
                            {
                                if (estrategiaEnHorario)
                                {
                                    if (ShortTrades)
                                    {
                                        ShortOrder();
                                    }
                                    else
                                    {
                                        ExitLong(OrderQuantityVar);
                                    }
                                }                                
                            }
                            else
                            {
                                if (ShortTrades)
                                {
                                    ShortOrder();
                                }
                                else
                                {
                                    ExitLong(OrderQuantityVar);
                                    ExitShort(OrderQuantityVar);
                                }
                            }
                        }
                    }
                }

                if (CloseOnChange)
                {
                    // Same routing as the flat-only branch, but without the flat check, so a
                    // change can reverse an open position.
                    if (trend_change == 1 && order_active != 1)
                    {                      
                        if (TradingTimerActiveVar)
                        {
                            if (estrategiaEnHorario)
                            {
                                if (LongTrades)
                                {
                                    LongOrder();
                                }
                                else
                                {
                                    ExitShort(OrderQuantityVar);
                                }
                            }                            
                        }
                        else
                        {
                            if (LongTrades)
                            {
                                LongOrder();
                            }
                            else
                            {
                                ExitShort(OrderQuantityVar);
                                ExitLong(OrderQuantityVar);
                            }
                        }
                    }
                    // Down-trend counterpart. order_active blocks a repeat only while a short
                    // signal is still the last one sent.
                    if (trend_change == -1 && order_active != -1)
                    {

                        if (TradingTimerActiveVar)
                        {
                            if (estrategiaEnHorario)
                            {
                                if (ShortTrades)
                                {
                                    ShortOrder();
                                }
                                else
                                {
                                    ExitLong(OrderQuantityVar);
                                }
                            }                            
                        }
                        else
                        {
                            if (ShortTrades)
                            {
                                ShortOrder();
                            }
                            else
                            {
                                ExitLong(OrderQuantityVar);
                                ExitShort(OrderQuantityVar);
                            }
                        }                            
                    }
                }
            }
            // Storing this bar's trend and clearing trend_change here makes the next bar fire only
            // if the trend changes again.
            trend_active = return_principal_trend; trend_change = 0; // Variables reset		
        }

        /// <summary>
        /// Walks every interface and keeps the address of the last one that is up, has no "Virtual"
        /// or "Pseudo" in its description and has a non-empty address, so later adapters overwrite
        /// earlier ones.
        /// </summary>
        private void GetMACAddress()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in nics)
            {
                if ((adapter.OperationalStatus == OperationalStatus.Up) &&
                    (!adapter.Description.Contains("Virtual")) &&
                    (!adapter.Description.Contains("Pseudo")) && 
                    adapter.GetPhysicalAddress().ToString() != "")
                {                    
                    clientMAC = adapter.GetPhysicalAddress().ToString();                    
                }
            }
        }

        private void IsLicenseSerialValid()
        {
            // Any non-blank serial passes. The message is drawn only for a blank one and stays on
            // the chart as a fixed label.
            systemKO = true;
            if (string.IsNullOrWhiteSpace(LicenseSerialVar))
            {
                systemKO = false;

                string theSystemOK = "\r" +
                    "   " + SystemName + " Invalid license \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t " + "\r" +
                    "\r" +
                    " " +
                    "  " + ResponseMSG + "\r" + "\r";

                Draw.TextFixed(this, "SystemKOText",
                    theSystemOK
                    , TextPosition.TopLeft,
                    Brushes.Black,
                    new NinjaTrader.Gui.Tools.SimpleFont(fontFamily, 20),
                    Brushes.Transparent,
                    Brushes.Fuchsia,
                    80);
            }
        }

        #region Operator

        /// <summary>
        /// Handles an up-trend signal. Without mirroring it opens a long unless already long; with
        /// mirroring it opens a short under the short cap. Both paths set order_active to 1, so
        /// order_active records the signal side, not the position side.
        /// </summary>
        private void LongOrder()
        {
            if (ReverseVar == false)
            {
            // The position is compared by its enum name. Being already long skips the call, so no
            // second long is stacked.
            if (Position.MarketPosition.ToString() != "Long")
            {
                
                // Under the cap an entry is sent. Once the cap is reached the strategy flattens
                // instead and shows a label until the next session resets it.
                if (tradeLongCounter < maxLongTrades) {
                    EnterLong(OrderQuantityVar,"");
                    if (State == State.Realtime) { tradeLongCounter++; }              
                    RemoveDrawObject("BoxTextMaxLongTrades");
                    order_active = 1;
                }
                else
                {
                    ExitLong(OrderQuantityVar);
                    ExitShort(OrderQuantityVar);
                    Draw.TextFixed(this, $"BoxTextMaxLongTrades", maxLongTrades.ToString() + " long trades reached",
                                TextPosition.BottomRight,
                                Brushes.White,
                                new NinjaTrader.Gui.Tools.SimpleFont(fontFamily, 14),
                                Brushes.Transparent,
                                Brushes.Red,
                                100);
                    RemoveDrawObject("BoxTextMaxShortTrades");
                }
            }
            } else {
                if (Position.MarketPosition.ToString() != "Short")
                {
                
                    // Mirrored path: an up-trend signal opens a short and uses the short counter
                    // and cap, but still records order_active as 1.
                    if (tradeShortCounter < maxShortTrades) {
                        EnterShort(OrderQuantityVar,"");
                        if (State == State.Realtime) { tradeShortCounter++; }              
                        RemoveDrawObject("BoxTextMaxShortTrades");
                        order_active = 1;
                    }
                    else
                    {
                        ExitLong(OrderQuantityVar);
                        ExitShort(OrderQuantityVar);
                        Draw.TextFixed(this, $"BoxTextMaxShortTrades", maxShortTrades.ToString() + " short trades reached",
                                    TextPosition.BottomRight,
                                    Brushes.White,
                                    new NinjaTrader.Gui.Tools.SimpleFont(fontFamily, 14),
                                    Brushes.Transparent,
                                    Brushes.Red,
                                    100);
                        RemoveDrawObject("BoxTextMaxLongTrades");
                    }
                }   
            }       
        }

        /// <summary>
        /// Down-trend counterpart of LongOrder: without mirroring it opens a short under the short
        /// cap; with mirroring it opens a long under the long cap. Either way it records
        /// order_active as -1.
        /// </summary>
        private void ShortOrder()
        {
            if (ReverseVar == false)
            {
            if (Position.MarketPosition.ToString() != "Short")
            {

                if (tradeShortCounter < maxShortTrades) {
                    EnterShort(OrderQuantityVar,"");
                    if (State == State.Realtime) { tradeShortCounter++; }              
                    RemoveDrawObject("BoxTextMaxShortTrades");
                    order_active = -1;
                }
                else
                {
                    ExitLong(OrderQuantityVar);
                    ExitShort(OrderQuantityVar);
                    Draw.TextFixed(this, $"BoxTextMaxShortTrades", maxShortTrades.ToString() + " short trades reached",
                                TextPosition.BottomRight,
                                Brushes.White,
                                new NinjaTrader.Gui.Tools.SimpleFont(fontFamily, 14),
                                Brushes.Transparent,
                                Brushes.Red,
                                100);
                    RemoveDrawObject("BoxTextMaxLongTrades");
                }
            }
            } else {

            if (Position.MarketPosition.ToString() != "Long")
            {

                // Mirrored path: a down-trend signal opens a long, using up the long allowance.
                if (tradeLongCounter < maxLongTrades) {
                    EnterLong(OrderQuantityVar,"");
                    if (State == State.Realtime) { tradeLongCounter++; }              
                    RemoveDrawObject("BoxTextMaxLongTrades");
                    order_active = -1;
                }
                else
                {
                    ExitLong(OrderQuantityVar);
                    ExitShort(OrderQuantityVar);
                    Draw.TextFixed(this, $"BoxTextMaxLongTrades", maxLongTrades.ToString() + " long trades reached",
                                TextPosition.BottomRight,
                                Brushes.White,
                                new NinjaTrader.Gui.Tools.SimpleFont(fontFamily, 14),
                                Brushes.Transparent,
                                Brushes.Red,
                                100);
                    RemoveDrawObject("BoxTextMaxShortTrades");
                }
            }
            }
        }

        [Display(Name = "Investment Quantity", Order = 1, GroupName = "Investment")]
        public int InvestmentQuantity
        {
            // Order size used for every entry and exit call. No range is enforced here.
            get { return OrderQuantityVar; }
            set { OrderQuantityVar = value; }
        }

        [Description("Maximum number of long trades to take per day.")]
        [Display(Name="Max Long Trades", Order=2, GroupName="Investment")]
        public int MaxLongTrades
        {
            get { return maxLongTrades; }
            // Values below 1 become 1. For example, 0 stores 1, so at least one trade per session
            // is always allowed.
            set { maxLongTrades = Math.Max(1, value); }
        }

        [Description("Maximum number of short trades to take per day.")]
        [Display(Name="Max Short Trades", Order=3, GroupName="Investment")]
        public int MaxShortTrades
        {
            get { return maxShortTrades; }
            set { maxShortTrades = Math.Max(1, value); }
        }

        [Display(Name = "Stoploss On / Off", Order = 4, GroupName = "Investment")]
        public bool StopLossOn
        {
            get { return StopLossOnVar; }
            set { StopLossOnVar = value; }
        }

        private int StopLossTicksVar = 25;
        [Description("Stoploss Quantity Ticks")]
        [Display(Name = "Stoploss Ticks Number", Order = 5, GroupName = "Investment")]
        public int StopLossTicks
        {
            get { return StopLossTicksVar; }
            // Clamped to 1 through 10000 ticks. For example, -5 becomes 1 and 20000 becomes 10000.
            set { StopLossTicksVar = Math.Min(Math.Max(1, value), 10000); }
        }


        [Display(Name = "TrailStop On / Off", Order = 6, GroupName = "Investment")]
        public bool TrailStopOn
        {
            get { return TrailStopOnVar; }
            set { TrailStopOnVar = value; }
        }
        

        private int TrailStopQuantityVar = 25;
        [Description("Trail Stop Quantity Ticks")]
        [Display(Name = "TrailStop Ticks Number", Order = 7, GroupName = "Investment")]
        public int TrailStopQuantity
        {
            get { return TrailStopQuantityVar; }
            set { TrailStopQuantityVar = Math.Min(Math.Max(1, value), 10000); }
        }

        [Display(Name = "Profit Target On / Off", Order = 8, GroupName = "Investment")]
        public bool ProfitTargetOn
        {
            get { return ProfitTargetOnVar; }
            set { ProfitTargetOnVar = value; }
        }

        private int ProfitTargetQuantityVar = 100;
        [Description("Profit Target Quantity Ticks")]
        [Display(Name = "Profit Target Ticks Number", Order = 9, GroupName = "Investment")]
        public int ProfitTargetQuantity
        {
            get { return ProfitTargetQuantityVar; }
            set { ProfitTargetQuantityVar = Math.Min(Math.Max(1, value), 10000); }
        }

        private bool StopLossOnVar = false;
        private bool TrailStopOnVar = false;
        private bool ProfitTargetOnVar = false;

        [Description("Trading Timer On / Off")]
        [Display(Name="Trading Timer Active", Order=1, GroupName="Trading timer")]
        public bool TradingTimerActive
        {
            get { return TradingTimerActiveVar; }
            set { TradingTimerActiveVar = value; }
        }

        private bool TradingTimerActiveVar = false;

        private bool estrategiaEnHorario = false;
        private int FromHourVar = 130000;
        private int ToHourVar = 200000;

        private int horaActual = 0;

        [Description("Start Trading Time")]
        [Display(Name="Start Trading Time", Order=2, GroupName="Trading timer")]
        public int FromHour
        {
            get { return FromHourVar; }
            // Clamped to the HHmmss range 0 through 235959. The minute and second digits are not
            // checked, and the value is compared directly against ToTime(Time[0]).
            set { FromHourVar = Math.Min(Math.Max(0, value), 235959); }
        }

        [Description("Finish Trading Time")]
        [Display(Name="Finish Trading Time", Order=3, GroupName="Trading timer")]
        public int ToHour
        {
            get { return ToHourVar; }
            // Same clamp as FromHour. OnBarUpdate's test needs FromHour below ToHour; otherwise no
            // bar is ever inside the window.
            set { ToHourVar = Math.Min(Math.Max(0, value), 235959); }
        }

        #endregion
    }
}
