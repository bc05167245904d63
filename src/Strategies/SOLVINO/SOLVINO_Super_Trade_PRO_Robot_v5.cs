/*
 * Runs an automated strategy that trades the primary chart series once per closed bar, entering
 * when the trend value read from BGT flips between 1 and -1. OnStateChange sets defaults, checks
 * that a license serial was entered, attaches the SOLVINO_Super_Trade_PRO_v5 indicator and adds a
 * second data series plus any stop loss, trail stop and profit target. OnBarUpdate then gates
 * trading on that check and an optional time window, and turns each trend flip into a call to
 * LongOrder or ShortOrder. Those two share the per-session trade counters, the order_active
 * direction flag and the Reverse mirroring switch. The file ends with enums and an empty metric
 * class declared in other namespaces.
 */
#region Using declarations

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Windows;
using System.Windows.Media;
using System.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using Draw = NinjaTrader.NinjaScript.DrawingTools.Draw;
using NinjaTrader.NinjaScript.Indicators.SOLVINO;
using NinjaTrader.NinjaScript.PerformanceMetrics;
using NinjaTrader.NinjaScript.AddOns;
#endregion

namespace NinjaTrader.NinjaScript.Strategies.SOLVINO
{
	[CategoryOrder("Client License Serial", 1)]
	[CategoryOrder("Settings", 2)]
	[CategoryOrder("Sound Alerts", 3)]
	public class SOLVINO_Super_Trade_PRO_Robot_v5 : Strategy
	{

		#region Variables System

		private string					fontFamily					= "Verdana";
		private string					SystemName					= "Super Trade Robot v5";
		private string					siglasVar					= "STTSR";
		/// <summary>
		/// Holds the trimmed serial. An empty or whitespace value makes IsLicenseSerialValid block
		/// all trading, and the same string is passed to the indicator in DataLoaded.
		/// </summary>
		private string					LicenseSerialVar			= "";

		Random rnd = new Random();
		private int restDaysFromToday = 5;
		private string clientMAC = "";

		[Browsable(false)]
		private string ResponseOk { get; set; }
		[Browsable(false)]
		private string ResponseMSG { get; set; } 
		/// <summary>
		/// True means trading may go ahead. IsLicenseSerialValid sets it true, then back to false
		/// only for a blank serial, and OnBarUpdate returns at once while it is false.
		/// </summary>
		private bool			systemKO;
		private int				trendTime;
		private int				theTrend;
		/// <summary>
		/// Built in DataLoaded from the serial and theOperator, and added to the chart there.
		/// </summary>
		NinjaTrader.NinjaScript.Indicators.SOLVINO.SOLVINO_Super_Trade_PRO_v5 OperatorIndicator;

		private DateTime		CalculateFromDay, CalculateRealFromDay, CalculateToDay, CalculateNavDay;

		#endregion

		#region General parameters

		/// <summary>
		/// The setter trims the value, so "  ABC  " is stored as "ABC" and a serial of only spaces
		/// counts as blank.
		/// </summary>
		[Display(Name="License Serial", Order=1, GroupName="Client License Serial")]
		public string LicenseSerial
		{ get { return LicenseSerialVar; } set { LicenseSerialVar = value.Trim(); } }

		/// <summary>
		/// Marked NinjaScriptProperty, so it is part of the strategy's parameter set. The same
		/// value feeds both the chart indicator and the BGT call in OnBarUpdate.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name="The Operator", Description="Operator number from Strategy Finder PRO", Order=1, GroupName="Settings")]
		public double theOperator
		{ get; set; }

		/// <summary>
		/// When false, entries are only considered while flat. When true, they are considered in
		/// any position, so a flip can reverse a trade, and in the big-trend branch an opposing
		/// flip also closes it.
		/// </summary>
		[Display(Name="Close order on trend change", Order=2, GroupName="Settings")]
		public bool CloseOnChange
		{ get; set; }

		private bool ReverseVar = false;
		/// <summary>
		/// When true, LongOrder sells short and ShortOrder buys, and each one uses the opposite
		/// side's counter and cap.
		/// </summary>
		[Display(Name="Mirroring Strategy", Order=3, GroupName="Settings")]
		public bool Reverse
		{
			get { return ReverseVar;}
			set { ReverseVar = value; }
		}

		/// <summary>
		/// When false, a bullish flip never enters long and only closes the short side instead.
		/// </summary>
		[Display(Name="Long Trades", Order=4, GroupName="Settings")]
		public bool LongTrades
		{ get; set; }

		[Display(Name="Short Trades", Order=5, GroupName="Settings")]
		public bool ShortTrades
		{ get; set; }

		/// <summary>
		/// Hidden and skipped by XML serialization, so it is not saved with the strategy and is
		/// rebuilt with one entry in SetDefaults.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		[Display(Name="LI0", GroupName="Do Not Change")]
		public List<LicDataStructure> lic_info
		{get;set;}


		#endregion

		#region Configuration parameters


		[Browsable(false)]
		[Display(Name="Active the Big Trend", Order=6, GroupName="Settings")]
		public bool BigTrendActive
		{ get; set; }
		
		[Browsable(false)]
		[Display(Name="Big Trend Time", Order=7, GroupName="Settings")]
		public int BigTrendTime
		{ get; set; }

		int return_principal_trend;
		int return_big_trend;
		/// <summary>
		/// Direction of the last signal acted on: 1 after LongOrder enters, -1 after ShortOrder
		/// enters, and 0 on any flat bar. A new entry is skipped while it already matches the
		/// signal.
		/// </summary>
		int order_active = 0;
		/// <summary>
		/// Takes the new trend value only on the bar where it differs from trend_active, and is
		/// cleared at the end of OnBarUpdate, so each flip is acted on for one bar at most.
		/// </summary>
		int trend_change = 0;
		int trend_active = 0; 

		/// <summary>
		/// Per-session caps checked by LongOrder and ShortOrder. The property setters keep them at
		/// 1 or more.
		/// </summary>
		int maxLongTrades = 100; // Valor por defecto
		int maxShortTrades = 100; // Valor por defecto
		/// <summary>
		/// Each entry adds one, and the first bar of every session sets them back to zero.
		/// </summary>
		int tradeLongCounter = 0; // Contador para trades largos
		int tradeShortCounter = 0; // Contador para trades cortos
		
		
		#endregion

		#region Methods

		/// <summary>
		/// NinjaTrader calls this on each state change. The branches run in the platform's order,
		/// SetDefaults, then Configure, then DataLoaded, whatever their order in this if chain.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description					= SystemName+ " | www.vendor.example";
				Name						= SystemName;
				// OnBarUpdate runs once per closed bar, so IsFirstTickOfBar is true on every call
				// and the session reset below depends only on IsFirstBarOfSession.
				Calculate					= Calculate.OnBarClose;
				IsOverlay					= true;
				DisplayInDataBox			= true;
				DrawOnPricePanel			= true;
				ScaleJustification			= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				// Positions are not closed automatically at the session end. They stay open until
				// a signal, a stop, a target or the timer exit closes them.
				IsExitOnSessionCloseStrategy = false;

				CloseOnChange		= true;
				theOperator			= 5;
				LongTrades			= true;
				ShortTrades			= true;

				lic_info = new List<LicDataStructure>();
				// Seeds one entry so that lic_info[0] can be read.
				lic_info.Add(new LicDataStructure(){DataOk = false, DataProduct = "noproduct", DataHDays=9999, DataSearchs=1});

				BigTrendActive 		= false;
			}
			else if (State == State.DataLoaded)
			{
				// Runs before the indicator is built, so a blank serial has already drawn its
				// message and cleared systemKO. The indicator is still created and shown either
				// way.
				IsLicenseSerialValid();
				OperatorIndicator = SOLVINO_Super_Trade_PRO_v5(LicenseSerialVar, theOperator);
				AddChartIndicator(OperatorIndicator);
			}
			else if (State == State.Configure)
			{
				// A zero value falls back to the primary series. For example, on a 5-minute chart
				// a BigTrendTime of 0 becomes 5, and on a 500-tick chart a 500-tick series.
				if (trendTime == 0) {trendTime = BarsPeriod.Value;}
				// Minutes unless BigTrendTime is zero, in which case the primary series' bar type
				// is copied as well as its value.
				Data.BarsPeriodType bigTrendType = Data.BarsPeriodType.Minute;
				if (BigTrendTime == 0) {BigTrendTime = BarsPeriod.Value; bigTrendType = BarsPeriod.BarsPeriodType;}
				
				// The secondary series always uses BigTrendTime, so it must be resolved to a
				// non-zero value first. Data series can only be added in Configure.
				AddDataSeries(bigTrendType, BigTrendTime);
				
				// These Set calls apply to every later entry and are measured in ticks from the
				// fill. The stop loss wins: the trail stop is used only while the stop loss is
				// off. For example, 25 ticks on an instrument with a 0.25 tick puts the stop 6.25
				// points from entry.
				if(StopLossOnVar == true)		{SetStopLoss(CalculationMode.Ticks, StopLossTicksVar);}
				if(TrailStopOnVar == true && StopLossOnVar == false)	{SetTrailStop(CalculationMode.Ticks, TrailStopQuantityVar);}
				if(ProfitTargetOnVar == true)	{SetProfitTarget(CalculationMode.Ticks, ProfitTargetQuantityVar);}
			}
		}
		
		void calculateGlobalDates()
		{
			restDaysFromToday = lic_info[0].DataHDays;
			
			CalculateToDay 		 = ChartBars.Bars.GetTime(ChartBars.Count);
			CalculateFromDay= CalculateToDay.AddDays(restDaysFromToday*-1);
			
			CalculateRealFromDay = ChartBars.Bars.GetTime(2);
			if (CalculateRealFromDay < CalculateFromDay) { CalculateRealFromDay = CalculateFromDay; }
		}
		
		/// <summary>
		/// Tells whether the previous bar fell inside the trading window. It carries across bars,
		/// so the forced exit below fires only on the first bar after the window ends.
		/// </summary>
		private bool estrategiaEnHorario = false;
		private int horaActual;

		protected override void OnBarUpdate()
		{
			// Only the primary series trades; updates of the added big-trend series are skipped.
			if (BarsInProgress != 0)
				return;

			// Skips bar 0 of the primary series.
			if (CurrentBars[0] < 1)
				return;

			if(!systemKO) {return;} // Ok system
		
			CalculateNavDay 	 = Bars.GetTime(CurrentBar);
			
			// Verificar si estamos al inicio de una nueva sesión
			if (Bars.IsFirstBarOfSession && IsFirstTickOfBar)
			{
				tradeLongCounter = 0; // Resetear el contador de trades largos diarios
				tradeShortCounter = 0; // Resetear el contador de trades cortos diarios
				
                // Clears any cap message left from the last session, since the counters behind it
                // were just reset.
                RemoveDrawObject("BoxTextMaxLongTrades"); // Eliminar el mensaje de alerta
                RemoveDrawObject("BoxTextMaxShortTrades"); // Eliminar el mensaje de alerta
				
			}
			
			// Verificar si el horario actual pertenece al rango configurado
			horaActual = ToTime(Time[0]);
			// ToTime packs the bar time as HHmmss, so 13:05:00 becomes 130500. Both bounds are
			// exclusive: with the defaults 130000 and 200000, a bar closing at 13:00:00 is outside
			// and one at 13:05:00 is inside. The test does not wrap past midnight, so a start
			// above the finish matches no bar.
			if (horaActual > FromHourVar && horaActual < ToHourVar)
						{
							estrategiaEnHorario = true;
						}
			else {
				// Flattens once, on the first out-of-window bar after an in-window bar, and only
				// when the timer is on. Both exits are sent because only one side can hold a
				// position.
				if ((Position.MarketPosition.ToString()) != "Flat" && estrategiaEnHorario == true && TradingTimerActiveVar == true)
				{
					ExitLong(OrderQuantityVar);
					ExitShort(OrderQuantityVar);
				
				}
				estrategiaEnHorario = false;
				} 
				if(TradingTimerActiveVar == true && estrategiaEnHorario == false)
				{
					// Shades the whole chart background on bars outside the window.
					BackBrushAll = Brushes.Snow;
				}
				
			// Reads this bar's trend value for the primary series. The entry rules below act only
			// on 1 and -1.
			return_principal_trend = BGT(BarsArray[0], theOperator).theTrend[0];
			
			// Example: trend_active is 1 and this bar reads -1, so trend_change becomes -1. If the
			// next bar also reads -1, trend_change stays 0 and no entry is tried.
			if(return_principal_trend != trend_active)	{trend_change = return_principal_trend; }
			// Cleared on any flat bar, including after a stop, target or timer exit, so the same
			// direction can be entered again on its next flip.
			if(Position.MarketPosition == MarketPosition.Flat) {order_active = 0;}
			
//-------------- Big Trend Active ----------- 			
	
if(BigTrendActive == true) 
{

		if(CloseOnChange == false && Position.MarketPosition == MarketPosition.Flat) 
		{	
						if (trend_change == 1 	&& order_active != 1	&& return_big_trend == 1)		
							{
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true)
						
									LongOrder();
								}
								else{LongOrder();}
							}	
						
						if (trend_change == -1 && order_active != -1 && return_big_trend == -1)
							{
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true) 	
									ShortOrder();
								}
								else{ShortOrder();}
							}
		}
		
		
		if(CloseOnChange == true) 
		{
						// With CloseOnChange on, a bullish flip while short after a ShortOrder
						// entry, or a bearish flip while long after a LongOrder entry, closes the
						// position before the entry checks run.
						if (trend_change == 1 	&& order_active == -1	&& Position.MarketPosition == MarketPosition.Short)		
							{
								ExitLong(OrderQuantityVar);
								ExitShort(OrderQuantityVar);
							}
							
						if (trend_change == -1 && order_active == 1 && Position.MarketPosition == MarketPosition.Long)
							{	
								ExitLong(OrderQuantityVar);
								ExitShort(OrderQuantityVar);
							}
					
		
						if (trend_change == 1 	&& order_active != 1	&& return_big_trend == 1)		
							{
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true)
						
									LongOrder();
								}
								else{LongOrder();}
							}	
						
						if (trend_change == -1 && order_active != -1 && return_big_trend == -1)
							{
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true) 	
									ShortOrder();
								}
								else{ShortOrder();}
							}
		}
		
}
			
//-------------- No Big Trend Active -----------	
			
if(BigTrendActive == false) 
{	
				
		// Needs a flat position, so a flip during a trade is ignored until something else flattens
		// it.
		if(CloseOnChange == false && Position.MarketPosition == MarketPosition.Flat)
		{	
						if (trend_change == 1 	&& order_active != 1)		
							{
								// The else below belongs to the LongTrades test, not to the window
								// test. Outside the window nothing happens; inside it, a disabled
								// long side only sends ExitShort.
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true)
						
									if(LongTrades == true) {
										LongOrder();
										} else {
										ExitShort(OrderQuantityVar);
										}
								}
								else
								{
								// Without the timer, a bullish flip with long trades disabled
								// closes both sides instead of entering.
								if(LongTrades == true) {
									LongOrder();
								}
								else
								{
								ExitShort(OrderQuantityVar);
								ExitLong(OrderQuantityVar);
								}
								}
							}	
						
						if (trend_change == -1 && order_active != -1)
							{
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true) 	
									if (ShortTrades == true) {
									ShortOrder();
									} else {
									ExitLong(OrderQuantityVar);
									}
								}
								else
								{
								if (ShortTrades == true) {
									ShortOrder();
								} else {
								ExitLong(OrderQuantityVar);
								ExitShort(OrderQuantityVar);}
								}
							}
		}
		
		// Same rules as the flat-only branch but checked in any position, so a bullish flip while
		// short reaches LongOrder, whose EnterLong reverses the short.
		if(CloseOnChange == true) 
		{
						if (trend_change == 1 	&& order_active != 1)		
							{
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true)
						
									if(LongTrades == true) {
										LongOrder();
									} else {
									ExitShort(OrderQuantityVar);
									}
								}
								else
								{
								if(LongTrades == true) {
									LongOrder();
								}
								else
								{
								ExitShort(OrderQuantityVar);
								ExitLong(OrderQuantityVar);
								}
								}
							}	
						
						if (trend_change == -1 && order_active != -1)
							{
								if(TradingTimerActiveVar == true) 
								{	if(estrategiaEnHorario == true) 	
									if (ShortTrades == true) {
									ShortOrder();
									} else {
									ExitLong(OrderQuantityVar);
									}
								}
								else
								{
								if (ShortTrades == true) {
									ShortOrder();
								} else {
								ExitLong(OrderQuantityVar);
								ExitShort(OrderQuantityVar);
								}
								}
							}
		}
			
}	// --------------No Big Trend Active
			
			// Keeps this bar's trend for the next comparison and clears the flip so it is not
			// acted on again.
			trend_active = return_principal_trend;
			trend_change = 0;
		}
		
		private void GetMACAddress()
		{
			NetworkInterface[] nice = NetworkInterface.GetAllNetworkInterfaces();
			foreach(NetworkInterface adaptador in nice)
			{
				if(adaptador.OperationalStatus == OperationalStatus.Up && (!adaptador.Description.Contains("Virtual") && !adaptador.Description.Contains("Pseudo")))
				{
					if(adaptador.GetPhysicalAddress().ToString() != "")
					{
						clientMAC = adaptador.GetPhysicalAddress().ToString();
					}
				}
			}
		}
		
		private void IsLicenseSerialValid()
		{
			systemKO = true;
			if(string.IsNullOrWhiteSpace(LicenseSerialVar))
			{	
				systemKO = false;
				string SystemKO;
				SystemKO 		= 	"\r" +
									"   "+SystemName+" Invalid license "+ "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t "+"\r\r ";
				SystemKO = SystemKO + 	"  "+ResponseMSG + "\r\r";
				Draw.TextFixed(this, "SystemKOText", SystemKO, TextPosition.TopLeft, Brushes.Black, new SimpleFont(fontFamily, 20), Brushes.Transparent, Brushes.Fuchsia, 80);
			}
			
		}

		/// <summary>
		/// Acts on a bullish signal. Without Reverse it buys unless already long; with Reverse it
		/// sells short unless already short, counting against the short cap. Either way
		/// order_active becomes 1, which records the signal and not the side held.
		/// </summary>
		private void LongOrder() {
			
		
		if (!ReverseVar){	
		// Compares the enum's name, so an open long blocks a second entry, while a flat or short
		// position lets the entry go ahead.
		if((Position.MarketPosition.ToString()) != "Long")	
			{
				// Example: with MaxLongTrades 3, the first three entries of a session go through.
				// The fourth signal instead sends both exits and shows the cap box, and the
				// counter cannot drop until the next session resets it.
				if (tradeLongCounter < maxLongTrades) 
				{
					EnterLong(OrderQuantityVar,"");
					tradeLongCounter++;
					RemoveDrawObject("BoxTextMaxLongTrades"); // Eliminar el mensaje anterior si existe
					order_active = 1;
				}
				else 
				{
				
					ExitLong(OrderQuantityVar); // Forzar exit si se supera el límite
					ExitShort(OrderQuantityVar); // Forzar exit si se supera el límite
					// Drawing with a fixed tag replaces the earlier box instead of adding a new
					// one on every capped bar.
					Draw.TextFixed(this, "BoxTextMaxLongTrades", maxLongTrades + " long trades reached", TextPosition.BottomRight, Brushes.White, new SimpleFont(fontFamily, 14), Brushes.Transparent, Brushes.Red, 100);
					RemoveDrawObject("BoxTextMaxShortTrades"); // Eliminar el mensaje anterior si existe
					}
		}	
		} else {	//---------------NewEstrategia
			if((Position.MarketPosition.ToString()) != "Short")	
			{
				if (tradeShortCounter < maxShortTrades) 
				{
					EnterShort(OrderQuantityVar,"");
					tradeShortCounter++;
					RemoveDrawObject("BoxTextMaxShortTrades"); // Eliminar el mensaje anterior si existe
					order_active = 1;
				}
				else 
				{
				
					ExitLong(OrderQuantityVar); // Forzar exit si se supera el límite
					ExitShort(OrderQuantityVar); // Forzar exit si se supera el límite
					Draw.TextFixed(this, "BoxTextMaxShortTrades", maxShortTrades + " short trades reached", TextPosition.BottomRight, Brushes.White, new SimpleFont(fontFamily, 14), Brushes.Transparent, Brushes.Red, 100);
					RemoveDrawObject("BoxTextMaxLongTrades"); // Eliminar el mensaje anterior si existe
					}
		}}
		
		}
		
		/// <summary>
		/// Mirror of LongOrder for a bearish signal. order_active becomes -1, and Reverse turns the
		/// entry into a long checked against the long cap.
		/// </summary>
		private void ShortOrder() {
			
			
		if (!ReverseVar){
		if((Position.MarketPosition.ToString()) != "Short")		
			{
				if (tradeShortCounter < maxShortTrades) 
				{
					EnterShort(OrderQuantityVar,"");
					tradeShortCounter++;
					RemoveDrawObject("BoxTextMaxShortTrades"); // Eliminar el mensaje anterior si existe
					order_active = -1;
				}
				else 
				{
				
					ExitLong(OrderQuantityVar); // Forzar exit si se supera el límite
					ExitShort(OrderQuantityVar); // Forzar exit si se supera el límite
					Draw.TextFixed(this, "BoxTextMaxShortTrades", maxShortTrades + " short trades reached", TextPosition.BottomRight, Brushes.White, new SimpleFont(fontFamily, 14), Brushes.Transparent, Brushes.Red, 100);
					RemoveDrawObject("BoxTextMaxLongTrades"); // Eliminar el mensaje anterior si existe
					}
		}
		} else {	//---------------NewEstrategia
		if((Position.MarketPosition.ToString()) != "Long")		
			{
				if (tradeLongCounter < maxLongTrades) 
				{
					EnterLong(OrderQuantityVar,"");
					tradeLongCounter++;
					RemoveDrawObject("BoxTextMaxLongTrades"); // Eliminar el mensaje anterior si existe
					order_active = -1;
				}
				else 
				{
				
					ExitLong(OrderQuantityVar); // Forzar exit si se supera el límite
					ExitShort(OrderQuantityVar); // Forzar exit si se supera el límite
					Draw.TextFixed(this, "BoxTextMaxLongTrades", maxLongTrades + " long trades reached", TextPosition.BottomRight, Brushes.White, new SimpleFont(fontFamily, 14), Brushes.Transparent, Brushes.Red, 100);
					RemoveDrawObject("BoxTextMaxShortTrades"); // Eliminar el mensaje anterior si existe
					}
		}}
		
		}
		
		#endregion

		#region Methods Trading
		
		/// <summary>
		/// Contracts per entry, and also the quantity given to every ExitLong and ExitShort call.
		/// </summary>
		int OrderQuantityVar = 1;
		[Display(Name="Investment Quantity", Order=1, GroupName="Investment")]
		public int InvestmentQuantity
		{
			get { return OrderQuantityVar;}
			set { OrderQuantityVar = value;}
		}
		
		
		[Description("Maximum number of long trades to take per day.")]
		[Display(Name="Max Long Trades", Order=2, GroupName="Investment")]
		public int MaxLongTrades
		{
			get { return maxLongTrades; }
			// Zero or a negative value becomes 1, so the cap always allows at least one entry per
			// session.
			set { maxLongTrades = Math.Max(1, value); } // Asegurar que siempre sea mayor o igual a 1
		}
		
		[Description("Maximum number of short trades to take per day.")]
		[Display(Name="Min Long Trades", Order=3, GroupName="Investment")]
		public int MaxShortTrades
		{
			get { return maxShortTrades; }
			set { maxShortTrades = Math.Max(1, value); } // Asegurar que siempre sea mayor o igual a 1
		}

		/// <summary>
		/// These stop and target settings are read only in Configure, when the Set calls are made.
		/// </summary>
		bool StopLossOnVar = false;
		int StopLossTicksVar = 25;

		[Display(Name="Stoploss On / Off", Order=4, GroupName="Investment")]
		public bool StopLossOn
		{
			get { return StopLossOnVar;}
			set { StopLossOnVar = value;}
		}
		
		[Description("Stoploss Quantity Ticks")]
		[Display(Name="Stoploss Ticks Number", Order=5, GroupName="Investment")]
		public int StopLossTicks
		{
			get { return StopLossTicksVar;}
			// Clamped to 1 through 10000, so 0 becomes 1 and 20000 becomes 10000. The trail stop
			// and profit target setters below clamp the same way.
			set { StopLossTicksVar = Math.Min(Math.Max(1, value), 10000);}
		} bool TrailStopOnVar = false; 

		
		int TrailStopQuantityVar = 25;
		[Display(Name="TrailStop On / Off", Order=6, GroupName="Investment")]
		public bool TrailStopOn
		{
			get { return TrailStopOnVar;}
			set { TrailStopOnVar = value;}
		}
		
		[Description("Trail Stop Quantity Ticks")]
		[Display(Name="TrailStop Ticks Number", Order=7, GroupName="Investment")]
		public int TrailStopQuantity
		{
			get { return TrailStopQuantityVar;}
			set { TrailStopQuantityVar = Math.Min(Math.Max(1, value), 10000);}
		}

		
		bool ProfitTargetOnVar = false;
		int ProfitTargetQuantityVar = 100;
		[Display(Name="Profit Target On / Off", Order=8, GroupName="Investment")]
		public bool ProfitTargetOn
		{
			get { return ProfitTargetOnVar;}
			set { ProfitTargetOnVar = value;}
		}
		
		[Description("Profit Target Quantity Ticks")]
		[Display(Name="Profit Target Ticks Number", Order=9, GroupName="Investment")]
		public int ProfitTargetQuantity
		{
			get { return ProfitTargetQuantityVar;}
			set { ProfitTargetQuantityVar = Math.Min(Math.Max(1, value), 10000);}
		}
		/// <summary>
		/// When false, entries ignore the window, no forced exit runs and the chart is not shaded.
		/// The window flag is still updated on every bar.
		/// </summary>
		bool TradingTimerActiveVar = false;
		
		[Description("Trading Timer On / Off")]
		[Display(Name="Trading Timer Active", Order=1, GroupName="Trading timer")]
		public bool TradingTimerActive
		{
			get { return TradingTimerActiveVar;}
			set { TradingTimerActiveVar = value;}
		}
		/// <summary>
		/// An HHmmss value compared with ToTime of each bar, so the default 130000 means 13:00:00.
		/// The setter clamps it to 0 through 235959.
		/// </summary>
		int FromHourVar = 130000;
		[Description("Start Trading Time")]
		[Display(Name="Start Trading Time", Order=2, GroupName="Trading timer")]
		public int FromHour
		{
			get { return FromHourVar;}
			set { FromHourVar = Math.Min(Math.Max(0, value), 235959);}
		}
		int ToHourVar = 200000;
		[Description("Finish Trading Time")]
		[Display(Name="Finish Trading Time", Order=3, GroupName="Trading timer")]
		public int ToHour
		{
			get { return ToHourVar;}
			set { ToHourVar = Math.Min(Math.Max(0, value), 235959);}
		}


		#endregion

	}
}

namespace NinjaTrader.NinjaScript.PerformanceMetrics {
	/// <summary>
	/// Empty subclass that takes all its behavior from PerformanceMetricBase.
	/// </summary>
	public class PerformanceMetric : PerformanceMetricBase
	{
		
	}
}	

/// <summary>
/// Members take the underlying values 0, 1 and 2 in declaration order. Severity_r below has the
/// same names and values.
/// </summary>
public enum Severity { Low, Medium, High }

public enum Severity_r { Low, Medium, High }

/// <summary>
/// multiplicador_BT and multiplicador_LT list the same eleven names in the same order, so casting a
/// member's value, 0 through 10, from one enum to the other gives the member with the same name.
/// </summary>
public enum multiplicador_BT {
    TurtleTrading,
    SwingTrading,
    MinimalTrading,     
    LowTrading,
    ConservativeTrading,
    NormalTrading,
    DayTrading,
    Scalping,
    MicroTrading, 
    NanoTrading,
    HighFrequencyTrading
}
public enum multiplicador_LT {
    TurtleTrading,
    SwingTrading,
    MinimalTrading,     
    LowTrading,
    ConservativeTrading,
    NormalTrading,
    DayTrading,
    Scalping,
    MicroTrading, 
    NanoTrading,
    HighFrequencyTrading
}

#region Enumerators

namespace NinjaTrader.NinjaScript.DrawingTools
	{
		/// <summary>
		/// The converter is given by type name as a string and is looked up when the attribute is
		/// used. The members take the values 0 to 4 in the order listed.
		/// </summary>
		[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
		public enum TextPosition
		{
			BottomLeft,
			BottomRight,
			Center,
			TopLeft,
			TopRight,
		}

		/// Statistic to evaluate for highlight
		internal enum RegionHighlightMode
		{
			/// Use time duration to determine highlight
			Time,
			/// Use price difference to determine highlight
			Price
		}
}

#endregion
