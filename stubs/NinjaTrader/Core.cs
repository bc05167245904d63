// Stand-in for the NinjaTrader 8 platform (the host program, not rebuilt here): the platform's
// global settings, its resource class and the performance-metric base that scripts name.
using System;
using System.IO;

namespace NinjaTrader.Core
{
	public static class Globals
	{
		private static SharpDX.WIC.ImagingFactory wicImagingFactory;

		public static string UserDataDir
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "NinjaTrader 8") + Path.DirectorySeparatorChar; }
		}

		public static SharpDX.WIC.ImagingFactory WicImagingFactory
		{
			get { return wicImagingFactory ?? (wicImagingFactory = new SharpDX.WIC.ImagingFactory()); }
		}
	}
}

namespace NinjaTrader.Custom
{
	/// <summary>The platform's localised strings, named by Display attributes as their ResourceType.</summary>
	public class Resource { }
}

namespace NinjaTrader.NinjaScript.PerformanceMetrics
{
	public abstract class PerformanceMetricBase { }
}
