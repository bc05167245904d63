/*
 * Fetches the XML feed at NewsXMLurl and turns each event element into a NewsEvent. Download keeps
 * the raw text in LastDownloadedXML, loads it and hands each event node to Parse. Parse reads
 * child elements through GetString and converts the impact and the date/time text. Any exception
 * while downloading or parsing is caught inside Download, so the caller gets the events added
 * before it, or an empty list. GetWeek and GetWeekFormatted turn a date into a two-digit week
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Net;
using NinjaTrader.Data;
using System.Windows;

namespace NinjaTrader.NinjaScript.AddOns
{
    public class NewsEvent
    {
        public string Title { get; set; }
        public String Country { get; set; }
        public DateTime Date { get; set; }
        public Severity Impact { get; set; }
        public String Forecast { get; set; }
        public String Previous { get; set; }

    }
    public static class DownloadNews
    {
        public static String numWeekBar = "";

        public static string NewsXMLurl = "";
        /// <summary>
        /// Set before the empty check, so an empty reply is stored here too.
        /// </summary>
        public static string LastDownloadedXML = "";

        /// <summary>
        /// Download a list of news from this week
        /// </summary>
        public static IList<NewsEvent> Download()
        {
            // Returned on an empty reply or after an exception, so Download never returns null.
            List<NewsEvent> newsList = new List<NewsEvent>();


            try
            {
                using (WebClient c = new WebClient())
                {
                    string url = NewsXMLurl;

                    string xml = c.DownloadString(url);
                    LastDownloadedXML = xml;

                    if (string.IsNullOrEmpty(xml))
                        return newsList;

                    XmlDocument doc = new XmlDocument();
                    // A null resolver keeps LoadXml from fetching external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);


                    // Only event elements directly under a weeklyevents root are read, one
                    // NewsEvent each in document order.
                    foreach (XmlNode node in doc.SelectNodes("/weeklyevents/event"))
                        newsList.Add(Parse(node));
                }


            }
            catch (Exception)
            {

            }

            return newsList;
        }

        private static NewsEvent Parse(XmlNode node)
        {

            NewsEvent eventN = new NewsEvent
            {
                Title = GetString(node, "title"),
                Country = GetString(node, "country"),
                Forecast = GetString(node, "forecast"),
                Previous = GetString(node, "previous"),
            };

            // ToLower makes the match case-insensitive; any other value, empty included, leaves
            // Impact at its type's default.
            switch (GetString(node, "impact").ToLower())
            {
                case "high":
                    eventN.Impact = Severity.High;
                    break;
                case "medium":
                    eventN.Impact = Severity.Medium;
                    break;
                case "low":
                    eventN.Impact = Severity.Low;
                    break;

            }

            // Turns MM-dd-yyyy into MM dd yyyy to match the space-separated formats below.
            string dateStr = GetString(node, "date").Replace("-", " ");
            string timeStr = GetString(node, "time");

            // Feed times like 8:30am become "8:30 AM" to fit "h:mm tt"; an empty or non-clock time
            // (All Day, Tentative) keeps the date alone, at its midnight.
            timeStr = timeStr.Replace("am", " AM");
            timeStr = timeStr.Replace("pm", " PM");

            DateTime date;
            // If the date text fits neither format, ParseExact throws, which ends the loop in
            // Download and drops this event and all later ones.
            eventN.Date = DateTime.TryParseExact(dateStr + " " + timeStr, "MM dd yyyy h:mm tt", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date)
                ? date : DateTime.ParseExact(dateStr, "MM dd yyyy", System.Globalization.CultureInfo.InvariantCulture);

            return eventN;

        }

        private static string GetString(XmlNode root, string tag)
        {
            // A missing element yields an empty string, so ToLower and Replace in Parse never see
            // null.
            XmlNode node = root.SelectSingleNode(tag);
            if (node == null)
                return "";


            if (node.InnerText == null)
                return "";


            return node.InnerText;
        }

		/// <summary>
		/// Moves the date to the Thursday of its Monday-based week, counting Sunday as 7, then
		/// FirstFourDayWeek gives the ISO 8601 week number. For example, a Sunday goes back 3 days
		/// and a Wednesday forward 1.
		/// </summary>
		private static int GetWeek(DateTime date)
		{
			var day = (int)System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(date);
			return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date.AddDays(4 - (day == 0 ? 7 : day)), System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}

        private static string GetWeekFormatted(DateTime date)
        {
			// Pads to two digits, so week 5 becomes 05.
			return GetWeek(date).ToString("00");
        }
	}
}
