// The start: does NinjaTrader's part for one script. It loads the bars, creates the script, sets
// its properties, runs it through the host stand-in and prints what the script did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 2)
			return Fail("usage: Example.exe <script> <bars file> [Property=Value ...]");

		// The script is looked up by its name below NinjaTrader.NinjaScript, in the assembly that
		// holds NinjaScriptBase, so BGT is asked for as "Indicators.SOLVINO.BGT".
		Type type = typeof(NinjaScriptBase).Assembly.GetType("NinjaTrader.NinjaScript." + args[0]);
		if (type == null || type.IsAbstract || !typeof(NinjaScriptBase).IsAssignableFrom(type))
			return Fail("no script NinjaTrader.NinjaScript." + args[0]);

		Bars bars;
		try { bars = Bars.Load(args[1]); }
		catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
		{ return Fail("cannot read bars from " + args[1] + ": " + e.Message); }

		NinjaScriptBase script = (NinjaScriptBase)Activator.CreateInstance(type);
		foreach (string setting in args.Skip(2))
		{
			int eq = setting.IndexOf('=');
			// A setting must read Name=Value with a non-empty name. A missing '=' gives eq = -1
			// and a leading '=' gives 0, and both fail. The name must match a writable public
			// property exactly, case included, as in "Multiplier=2.5".
			PropertyInfo property = eq > 0 ? type.GetProperties().FirstOrDefault(p => p.Name == setting.Substring(0, eq) && p.CanWrite) : null;
			if (property == null)
				return Fail("no property to set in '" + setting + "'");
			string text = setting.Substring(eq + 1);
			try
			{
				Type t = property.PropertyType;
				// Enum values are matched by name, ignoring case. Other values go through
				// Convert.ChangeType with the invariant culture, so "2.5" reads as two and a half
				// under any locale. Settings apply in order, so a repeated name keeps its last
				// value.
				property.SetValue(script, t.IsEnum ? Enum.Parse(t, text, true) : Convert.ChangeType(text, t, CultureInfo.InvariantCulture));
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
			{ return Fail("bad value in '" + setting + "': " + e.Message); }
		}

		script.Run(bars);

		List<IndicatorBase> charted = new List<IndicatorBase>();
		if (script is IndicatorBase)
			charted.Add((IndicatorBase)script);
		StrategyBase strategy = script as StrategyBase;
		if (strategy != null)
		{
			Console.WriteLine("== Orders");
			strategy.OrderLog.ForEach(Console.WriteLine);
			charted.AddRange(strategy.ChartIndicators);
		}
		// The script comes first and the charted list skips it, so an indicator script that is
		// also in charted is printed once.
		foreach (NinjaScriptBase owner in new[] { script }.Concat(charted.Where(c => c != script)))
		{
			Console.WriteLine("== Drawing objects of " + owner.Name);
			foreach (var tool in owner.DrawObjects.Values)
				Console.WriteLine("{0} | {1} | bar {2} | {3} | {4}", tool.Tag, tool.Kind, tool.Bar,
					double.IsNaN(tool.Price) ? "-" : tool.Price.ToString(CultureInfo.InvariantCulture), (tool.Text ?? "").Replace("\r", " ").Replace("\n", " ").Trim());
			Console.WriteLine("== Sounds of " + owner.Name);
			owner.PlayedSounds.ForEach(Console.WriteLine);
			Console.WriteLine("== Mails of " + owner.Name);
			owner.SentMails.ForEach(Console.WriteLine);
		}
		foreach (IndicatorBase indicator in charted)
			for (int p = 0; p < indicator.Plots.Length; p++)
			{
				Console.Write("== Plot " + indicator.Name + "." + indicator.Plots[p].Name + ", last bars:");
				// Prints up to the last five values, oldest first. barsAgo starts at Min(4,
				// CurrentBar), so with CurrentBar = 2 it shows three values; a value that is not
				// set prints as "-".
				for (int barsAgo = Math.Min(4, indicator.CurrentBar); barsAgo >= 0; barsAgo--)
					Console.Write(" " + (indicator.Values[p].IsValidDataPoint(barsAgo) ? indicator.Values[p][barsAgo].ToString("0.####", CultureInfo.InvariantCulture) : "-"));
				Console.WriteLine();
			}
		return 0;
	}

	/// <summary>
	/// Each usage or input error ends here with exit code 2; a run that reaches the end of Main
	/// returns 0.
	/// </summary>
	static int Fail(string message)
	{
		Console.Error.WriteLine(message);
		return 2;
	}
}
