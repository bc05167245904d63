using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows.Media;
using System.ComponentModel.DataAnnotations;

using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Gui;


namespace NinjaTrader.NinjaScript.Strategies.SOLVINO
{
	[CategoryOrder("Client License Serial", 1)]
	[CategoryOrder("Settings", 2)]
	[CategoryOrder("Sound Alerts", 3)]   
    public class SOLVINO_Luxury_Trends_v1 : Strategy
    {
		//Private variables
		private string fontFamily = "Verdana";				// Cabeceras var Arial / Verdana / sans-serif / New Times Roman
		private bool systemKO = false;						// DEVUELVE FALSE SI LICENCIA NO ES CORRECTA
		
		private string SystemName = "Luxury Trends Robot v1.2"; // NOMBRE DEL SISTEMA
		private string siglasVar = "LTTSR";						// NOMBRE DEL SISTEMA
		private string LicenseSerialVar = "";				    // VARIABLE GLOBAL ASIGNADA AL SERIAL DE LICENCIA DEL CLIENTE
		[Browsable(false)]
		private string ResponseOk { get; set;}		    // VARIABLE GLOBAL DEVUELVE NUMERO DE TIPO STRING
		[Browsable(false)]
		private string ResponseMSG { get; set;}		    // VARIABLE GLOBAL DEVUELVE STRING DEL ERROR DE LA VALIDACION
		
		/// <summary>
		/// Both types default to NormalTrading, matching the 2.5 initial multipliers.
		/// </summary>
		private multiplicador_LT var_multiplicador_LTR = multiplicador_LT.NormalTrading; // Principal Trend
		private multiplicador_BT var_multiplicador_BigTrend = multiplicador_BT.NormalTrading; // BigTrendTrading Type
		private double Multiplier_principal	= 2.5;				// Multiplicador Principal :
		private double Multiplier_big		= 2.5;				// Multiplicador Global :

		private int trendTime				= 0;				// Tiempo de la gráfica Principal
		private int theTrend				= 0;				// Crear el indicador del trend en la gráfica principal
		
		private int return_principal_trend = 0;			// ordena el máximo tiempo principal
		private int return_big_trend = 0;					// ordena el máximo tiempo global
		private int order_active = 0;						// control de posición
		private int trend_change = 0;						// cambio de trend en la gráfica principal. 
		private int trend_active = 0;						// ultimo trend de la gráfica principal. (comparar)

		private System.Random rnd = new System.Random();
		private string clientMAC = "";						// VARIABLE GLOBAL ASIGNADA A LA MAC DEL CLIENTE

		private int StopLossTicksVar = 25;			// CREAR VARIAB. SOLO PARA GENERAR DEFECTO	
		private bool StopLossOnVar;					// CREAR VARIAB. SOLO PARA GENERAR DEFECTO	
		private bool TrailStopOnVar = true;			// CREAR VARIAB. SOLO PARA GENERAR DEFECTO		
		private int TrailStopQuantityVar = 25; // CREAR VARIAB. SOLO PARA GENERAR DEFECTO
		private int ProfitTargetQuantityVar = 100; // CREAR VARIAB. SOLO PARA GENERAR DEFECTO	
		private bool ProfitTargetOnVar;				// CREAR VARIAB. SOLO PARA GENERAR DEFECTO		
		private bool TradingTimerActiveVar;			// CREAR VARIAB. SOLO PARA GENERAR DEFECTO		
		
		private int FromHourVar=130000;		// CREAR VARIAB. SOLO PARA GENERAR DEFECTO
		private int ToHourVar=200000;		// CREAR VARIAB. SOLO PARA GENERAR DEFECTO
		private bool estrategiaEnHorario;	// CREAR VARIAB. SOLO PARA GENERAR DEFECTO
		private int horaActual=0;			// CREAR VARIAB. SOLO PARA GENERAR DEFECTO
		
		private int maxLongTrades = 5;			// Per-day long trades to take. Defaults to 5
		private int maxShortTrades = 5;			// Per-day short trades to take. Defaults to 5
		private int tradeLongCounter = 0;		// Current number of long trades taken
		private int tradeShortCounter = 0;		// Current number of short trades taken
		
		private int OrderQuantityVar = 1;	// CREAR VARIAB. SOLO PARA GENERAR DEFECTO
		
		private void GetMACAddress()
		{
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (nic.OperationalStatus == OperationalStatus.Up && !nic.Description.Contains("Virtual") && !nic.Description.Contains("Pseudo"))
				{
					if (nic.GetPhysicalAddress().ToString() != "")
					{
						clientMAC = nic.GetPhysicalAddress().ToString();
					}
				}
			}
		}
		
		private void IsLicenseSerialValid()
		{
			// Start true. A blank serial turns it false and draws the notice, and OnBarUpdate then
			// does nothing for the whole run.
			systemKO = true;
			
		// CONTROL LICENCIA
		
			if (string.IsNullOrWhiteSpace(LicenseSerialVar))
			{
				systemKO = false;
				
				string LatestVersion = "\r   " + SystemName + " Invalid license \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \r\r ";
				LatestVersion += "  " + ResponseMSG + "\r\r";
				Draw.TextFixed(this,"SystemKOText",LatestVersion, TextPosition.TopLeft,Brushes.Black,new SimpleFont(fontFamily,20),Brushes.Transparent,Brushes.Fuchsia,80);
			}
		}

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
                Description										= @"" + SystemName + " | www.robotvendor.example";
				Name											= SystemName;
				Calculate										= Calculate.OnBarClose;

                IsOverlay										= true;
				DisplayInDataBox								= true;
				DrawOnPricePanel								= true;
				ScaleJustification								= NinjaTrader.Gui.Chart.ScaleJustification.Right;
					
				CloseOnChange									= false;	// CLOSE ORDER ON TREND CHANGE
				BigTrendActive									= true;		// ACTIVE BIG TREND
				

			}
			else if (State == State.Configure)
			{
				IsLicenseSerialValid();	// CONTROL LICENCIA
				
				if(trendTime == 0)
				{
					trendTime = BarsPeriod.Value;
				}
					
				// Minute bars are the default. The chart's own period type is used only when
				// BigTrendTime is 0. For example, BigTrendTime 60 gives 60-minute bars even on a
				// tick chart.
				BarsPeriodType bigTrendType = BarsPeriodType.Minute;
				if(BigTrendTime == 0)
				{
					BigTrendTime = BarsPeriod.Value;
					bigTrendType = BarsPeriod.BarsPeriodType;	// SIN TIEMPO PROPIO: LA SERIE DEL GRÁFICO, CON SU TIPO (TICK, RANGE...)
				}
					
				// AÑADIR LOS DATOS DE LA SERIE GLOBAL
				AddDataSeries( bigTrendType, BigTrendTime );
					
				if(StopLossOnVar)
				{
					SetStopLoss(CalculationMode.Ticks, StopLossTicksVar);
				}
	
				// A fixed stop takes precedence, so the trail stop is set only when the stop loss
				// is off. Both are set once in Configure and apply to every entry.
				if(TrailStopOnVar && !StopLossOnVar)
				{
					SetTrailStop(CalculationMode.Ticks, TrailStopQuantityVar);
				}
				
				if(ProfitTargetOnVar)
				{
					SetProfitTarget(CalculationMode.Ticks, ProfitTargetQuantityVar);
				}
				
			}
		}

		protected override void OnBarUpdate()
		{
			// Only the primary series trades. Calls for the big-trend series added in Configure
			// return here, and that series is read through BarsArray[1] on primary-series calls
			// instead.
			if(BarsInProgress != 0)		// SOLO OPERA LA SERIE PRINCIPAL; LA GLOBAL SE LEE CON BGT(BarsArray[1])
				return;
			// Both series must reach bar index 1 before any trend value is read. Otherwise a call
			// can come before the secondary series has bars at all.
			if(CurrentBars[0] < 1)
				return;
			if(CurrentBars[1] < 1)
				return;
			
			// All trading logic runs only while systemKO is true. IsLicenseSerialValid leaves it
			// true unless the serial is blank.
			if(systemKO)
			{
			// Counters reset at the first bar of each session, so the long and short limits apply
			// per session.
			if (Bars.IsFirstBarOfSession && IsFirstTickOfBar)
			{
				tradeLongCounter = 0;
				tradeShortCounter = 0;
				
				RemoveDrawObject("BoxTextMaxLongTrades");
				RemoveDrawObject("BoxTextMaxShortTrades");
			}

			// TRADING TIMER **********************************************************************************************/
			
			horaActual = ToTime(Time[0]);
			// Times are HHmmss integers from ToTime, and both ends are excluded. A bar at 13:00:00
			// gives 130000, which is not > 130000, so it falls outside the window.
			if ( horaActual > FromHourVar && horaActual < ToHourVar) 
			{
				estrategiaEnHorario = true;
			}
			else
			{
				// estrategiaEnHorario still holds the previous bar's value here. The position is
				// therefore closed only on the first bar that leaves the window.
				if (Position.MarketPosition.ToString() != "Flat" && estrategiaEnHorario && TradingTimerActiveVar)
				{
					ExitLong(OrderQuantityVar);
					ExitShort(OrderQuantityVar);
				}
				estrategiaEnHorario = false;
			}			
			
			if (TradingTimerActiveVar && !estrategiaEnHorario) // BLANCO SNOW MODO BOTON ON
				BackBrushAll = Brushes.Snow;
			
			/********************************************************************************************** END TRADING TIMER */

			/****************************************************** CONFIGURACIÓN VARIABLES PARA INDICADOR LuxuryTrend */
			switch(var_multiplicador_LTR)
			{
				case multiplicador_LT.TurtleTrading:
					Multiplier_principal = 6.1;
					break;
				case multiplicador_LT.SwingTrading:
					Multiplier_principal = 5.1;
					break;
				case multiplicador_LT.MinimalTrading:
					Multiplier_principal = 4.1;
					break;
				case multiplicador_LT.LowTrading:
					Multiplier_principal = 3.5;
					break;
				case multiplicador_LT.ConservativeTrading:
					Multiplier_principal = 3.1;
					break;
				case multiplicador_LT.NormalTrading:
					Multiplier_principal = 2.5;
					break;
				case multiplicador_LT.DayTrading:
					Multiplier_principal = 2.1;
					break;
				case multiplicador_LT.Scalping:
					Multiplier_principal = 1.6;
					break;
				case multiplicador_LT.MicroTrading:
					Multiplier_principal = 1.1;
					break;
				case multiplicador_LT.NanoTrading:
					Multiplier_principal = 0.6;
					break;
				case multiplicador_LT.HighFrequencyTrading:
					Multiplier_principal = 0.25;
					break;					
			}
			switch(var_multiplicador_BigTrend)
			{
				case multiplicador_BT.TurtleTrading:
					Multiplier_big = 6.1;
					break;
				case multiplicador_BT.SwingTrading:
					Multiplier_big = 5.1;
					break;
				case multiplicador_BT.MinimalTrading:
					Multiplier_big = 4.1;
					break;
				case multiplicador_BT.LowTrading:
					Multiplier_big = 3.5;
					break;
				case multiplicador_BT.ConservativeTrading:
					Multiplier_big = 3.1;
					break;
				case multiplicador_BT.NormalTrading:
					Multiplier_big = 2.5;
					break;
				case multiplicador_BT.DayTrading:
					Multiplier_big = 2.1;
					break;
				case multiplicador_BT.Scalping:
					Multiplier_big = 1.6;
					break;
				case multiplicador_BT.MicroTrading:
					Multiplier_big = 1.1;
					break;
				case multiplicador_BT.NanoTrading:
					Multiplier_big = 0.6;
					break;
				case multiplicador_BT.HighFrequencyTrading:
					Multiplier_big = 0.25;
					break;					
			}
			/***************************************************** FIN CONFIGURACIÓN VARIABLES PARA INDICADOR LuxuryTrend */

			return_principal_trend = BGT(BarsArray[0],Multiplier_principal).theTrend[0];
			return_big_trend = BGT(BarsArray[1],Multiplier_big).theTrend[0];

			// QUE EL TREND BIG Y LL ACOINSIDAN

			// CONTROL PARA SABER SI HAY CAMBIO DE TENDENCIA EN LA GRÁFICA PRINCIPAL
			if (return_principal_trend != trend_active)
			{
				trend_change = return_principal_trend;
			}

			// CONTROL CUANDO NO HAY POSICIÓN: NO TENEMOS POSICIÓN ACTIVA.			
			if (Position.MarketPosition == MarketPosition.Flat)
			{
				// Cleared when flat so that a later flip in the same direction as the last trade
				// can enter again.
				order_active = 0;
			}


			// if BigTrendActive == TRUE
			if (BigTrendActive == true)
			{
				
				// if CloseOnChange == FALSE
				if (CloseOnChange == false && Position.MarketPosition == MarketPosition.Flat)
				{
					// CONDICION PARA ORDEN DE COMPRA
					if ( 	trend_change == 1 && 
							order_active != 1 &&
							return_big_trend == 1)
					{	
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								LongOrder();
						}
						else
							LongOrder();
					}
					// CONDICION PARA ORDEN DE VENTA
					if (trend_change == -1 && order_active != -1 && return_big_trend == -1)
					{
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								ShortOrder();
						}
						else
							ShortOrder();
					}
				}
				
				// if CloseOnChange == TRUE
				if (CloseOnChange == true)
				{
					// On a flip against the open position, exit first. The entry checks below can
					// still act on the same bar.
					if (trend_change == 1 && order_active == -1 && Position.MarketPosition == MarketPosition.Short)
					{
						ExitShort();
					}	
					if (trend_change == -1 && order_active == 1 && Position.MarketPosition == MarketPosition.Long)
					{
						ExitLong();
					}	
					// CONDICION PARA ORDEN DE COMPRA
					if ( 	trend_change == 1 && 
							order_active != 1 &&
							return_big_trend == 1)
					{	
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								LongOrder();
						}
						else
							LongOrder();
					}
					// CONDICION PARA ORDEN DE VENTA
					if (trend_change == -1 && order_active != -1 && return_big_trend == -1)
					{
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								ShortOrder();
						}
						else
							ShortOrder();
					}
					
				}
			} // FIN if BigTrendActive == TRUE
			
			// BigTrendActive == FALSE
			if (BigTrendActive == false)
			{
				
				// if CloseOnChange == FALSE
				if (CloseOnChange == false && Position.MarketPosition == MarketPosition.Flat)
				{
					// CONDICION PARA ORDEN DE COMPRA
					if ( 	trend_change == 1 && 
							order_active != 1)
					{	
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								LongOrder();
						}
						else
							LongOrder();
					}
					// CONDICION PARA ORDEN DE VENTA
					if (trend_change == -1 && order_active != -1)
					{
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								ShortOrder();
						}
						else
							ShortOrder();
					}
				}
				
				// if CloseOnChange == TRUE
				if (CloseOnChange == true)
				{
					// CONDICION PARA ORDEN DE COMPRA
					if ( 	trend_change == 1 && 
							order_active != 1)
					{	
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								LongOrder();
						}
						else
							LongOrder();
					}
					// CONDICION PARA ORDEN DE VENTA
					if (trend_change == -1 && order_active != -1)
					{
						if(TradingTimerActiveVar == true)
						{
							if (estrategiaEnHorario)
								ShortOrder();
						}
						else
							ShortOrder();
					}					
				}
			} // FIN BigTrendActive == FALSE
			
			// ACTUALIZAR Y RE-CONFIGURAR LOS DATOS
			// ULTIMO VALOR PRINCIPAL TEND
			trend_active = return_principal_trend;
			// RESET EL SWITCH DEL CAMBIO DE TEND, PARA EVITAR ORDENES RECURRENTES Y SE FILTRE
			trend_change = 0;
			
			}

		}
	
/* ************************************************* PARAMETROS USUARIO *************************************************/

		#region Client License Serial
		// CLIENT SERIAL FIELD
		[Display(Name="License Serial",  Order = 1, GroupName="Client License Serial")]
		public string LicenseSerial
		{
			get {	return LicenseSerialVar;		}
			// Trimmed so that a serial made only of spaces counts as blank in
			// IsLicenseSerialValid.
			set { LicenseSerialVar = value.Trim();	}
		}		
		#endregion
		
		[Display(Name="Close order on trend change",  Order = 1, GroupName="Settings")]
		public bool CloseOnChange {get; set;}
		
		[Display(Name="Active the Big Trend",  Order = 2, GroupName="Settings")]
		public bool BigTrendActive {get; set;}
		
		/// <summary>
		/// 0 means use the chart's own period value and type for the big-trend series.
		/// </summary>
		[Display(Name="Big Trend Time",  Order = 3, GroupName="Settings")]
		public int BigTrendTime {get; set;}

		[NinjaScriptProperty]
		[Display(Name="Principal Trend Trading Type", Description="Type of Trading",  Order = 1, GroupName="Settings")]
		public multiplicador_LT PrincipalTrendTradingType
		{
            get { return var_multiplicador_LTR; }
            set { var_multiplicador_LTR = value; }
		}
		
		[NinjaScriptProperty]
		[Display(Name="Big Trend Trading Type", Description="Type of Trading",  Order = 1, GroupName="Settings")]
		public multiplicador_BT BigTrendTradingType
		{
            get { return var_multiplicador_BigTrend; }
            set { var_multiplicador_BigTrend = value; }
		}
		
		#region Investment
		/// <summary>
		/// Used both for entries and for the timer and limit exits.
		/// </summary>
		[Display(Name="Investment Quantity", Order=1, GroupName="Investment")]	// ORDER
		public int InvestmentQuantity
		{
			get { return OrderQuantityVar; }
			set { OrderQuantityVar = value; }
		}
		
		/// <summary>
		/// The maximum number of trades allowed per day.
		/// </summary>
		[Description("Maximum number of long trades to take per day.")]
		[Display(Name="Max Long Trades", Order = 2, GroupName = "Investment")]
		public int MaxLongTrades
		{
			get
			{
				return maxLongTrades;
			}
			set
			{
				// Kept at least 1, so the setter never disables long entries.
				maxLongTrades = Math.Max(1, value);
			}
		}
		
		/// <summary>
		/// The maximum number of trades allowed per day.
		/// </summary>
		[Description("Maximum number of short trades to take per day.")]
		[Display(Name="Min Long Trades", Order = 3, GroupName = "Investment")]
		public int MaxShortTrades
		{
			get
			{
				return maxShortTrades;
			}
			set
			{
				// Kept at least 1, as for long trades.
				maxShortTrades = Math.Max(1, value);
			}
		}
		
		// STOP LOSS ON / OFF
		[Display(Name="Stoploss On / Off", Order=4, GroupName="Investment")]	// ORDER
		public bool StopLossOn
		{
			get { return StopLossOnVar; }
			set { StopLossOnVar = value; }
		}
		
		/// <summary>
		///  STOP LOSS QUANTITY
		/// </summary>
		[Description("Stoploss Quantity Ticks")]
		[Display(Name="Stoploss Ticks Number", Order=5, GroupName="Investment")]	// ORDER
		public int StopLossTicks
		{
			get { return StopLossTicksVar; }
			// Clamped to 1..10000 ticks. The value is read in Configure, so a change takes effect
			// only when the strategy is configured again.
			set { StopLossTicksVar = Math.Min(Math.Max(1, value), 10000); }
		}

		// TrailStop
		[Display(Name="TrailStop On / Off", Order=6, GroupName="Investment")]	// ORDER
		public bool TrailStopOn
		{
			get { return TrailStopOnVar; }
			set { TrailStopOnVar = value; }
		}
		
		
		/// <summary>
		/// Trail Stop Quantity
		/// </summary>
		[Description("Trail Stop Quantity Ticks")]
		[Display(Name="TrailStop Ticks Number", Order=7, GroupName="Investment")]	// ORDER
		public int TrailStopQuantity
		{
			get { return TrailStopQuantityVar; }
			// Clamped to 1..10000 ticks, as with the stop loss.
			set { TrailStopQuantityVar = Math.Min(Math.Max(1, value), 10000); }
		}
		
		
		
		// PROFIT TARGET
		[Display(Name="Profit Target On / Off", Order=8, GroupName="Investment")]	// ORDER
		public bool ProfitTargetOn
		{
			get { return ProfitTargetOnVar; }
			set { ProfitTargetOnVar = value; }
		}
		
		/// <summary>
		/// Profit target Quantity
		/// </summary>
		[Description("Profit Target Quantity Ticks")]
		[Display(Name="Profit Target Ticks Number", Order=9, GroupName="Investment")]	// ORDER
		public int ProfitTargetQuantity
		{
			get { return ProfitTargetQuantityVar; }
			// Clamped to 1..10000 ticks, as with the stop loss.
			set { ProfitTargetQuantityVar = Math.Min(Math.Max(1, value), 10000); }
		}
		
		#endregion

		#region Trading timer
		[Description("Trading Timer On / Off")]
		[Display(Name="Trading Timer Active", Order = 1, GroupName = "Trading timer")]
		public bool TradingTimerActive
		{
			get { return TradingTimerActiveVar; }
			set { TradingTimerActiveVar = value; }
		}

		[Description("Start Trading Time")]
		[Display(Name="Start Trading Time", Order = 2, GroupName = "Trading timer")]
		public int FromHour
		{
			get { return FromHourVar; }
			// HHmmss in 0..235959. Only the range is checked, not whether minutes and seconds are
			// valid.
			set { FromHourVar = Math.Min(Math.Max(0, value), 235959); }
		}
		
		[Description("Finish Trading Time")]
		[Display(Name="Finish Trading Time", Order = 3, GroupName = "Trading timer")]
		public int ToHour
		{
			get { return ToHourVar; }
			// Same HHmmss range as FromHour. The window only works when FromHour is below ToHour,
			// because both comparisons must hold.
			set { ToHourVar = Math.Min(Math.Max(0, value), 235959); }
		}
		#endregion
		
		
		// CONTROL DE FUNCIONES
		/// <summary>
		/// Long order Ctrl
		/// </summary>
		private void LongOrder()
		{			
			// Does nothing while already long, so repeated signals do not add quantity. While
			// short or flat it goes on.
			if (Position.MarketPosition.ToString() != "Long")
			{
				// The counter counts submitted entries, not fills.
				if (tradeLongCounter < maxLongTrades)
				{
					EnterLong(OrderQuantityVar,"");
					tradeLongCounter++;
					RemoveDrawObject("BoxTextMaxLongTrades");	// OCL
					order_active = 1;
				}
				else
				{
					// Once the limit is reached, any open position is closed and a notice is
					// drawn. The other direction's notice is removed so only one shows.
					ExitLong(OrderQuantityVar);
					ExitShort(OrderQuantityVar);
					
					Draw.TextFixed(this, "BoxTextMaxLongTrades",maxLongTrades.ToString() + " long trades reached",TextPosition.BottomRight,Brushes.White,new SimpleFont(fontFamily,14),Brushes.Transparent,Brushes.Red,100); //BottomRight BottomLeft TopRight TopLeft
					RemoveDrawObject("BoxTextMaxShortTrades");	// OCL
				}		
			}			
		}

        #region Short order Ctrl
        private void ShortOrder()
		{
			// Mirrors LongOrder for the short side, with its own counter and notice.
			if (Position.MarketPosition.ToString() != "Short")
			{
				if (tradeShortCounter < maxShortTrades)
				{
					EnterShort(OrderQuantityVar,"");
					tradeShortCounter++;
					RemoveDrawObject("BoxTextMaxShortTrades");	// OCL
					order_active = -1;
				}
				else
				{
					ExitLong(OrderQuantityVar);
					ExitShort(OrderQuantityVar);
					
					Draw.TextFixed(this, "BoxTextMaxShortTrades",maxShortTrades.ToString() + " short trades reached",TextPosition.BottomRight,Brushes.White,new SimpleFont(fontFamily,14),Brushes.Transparent,Brushes.Red,100); //BottomRight BottomLeft TopRight TopLeft
					RemoveDrawObject("BoxTextMaxLongTrades");	// OCL
				}
			}		
		}
        #endregion
    }

}
