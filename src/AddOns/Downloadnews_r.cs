/*
 * Downloads the XML feed at NewsXMLurl and builds one NewsEvent_r per event element, with impact
 * mapped to Severity_r. Download loads the text and passes each event node to Parse, which reads
 * child elements through GetString and parses the date and time. Exceptions are caught inside
 * Download, so the result holds the events parsed before a failure, or none.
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
    public class NewsEvent_r
    {
        public string Title { get; set; }
        public String Country { get; set; }
        public DateTime Date { get; set; }
        public Severity_r Impact { get; set; }
        public String Forecast { get; set; }
        public String Previous { get; set; }

    }
    public static class DownloadNews_r
    {
        public static String numWeekBar = "";

        public static string NewsXMLurl = "";

        /// <summary>
        /// Download a list of news from this week
        /// </summary>
        public static IList<NewsEvent_r> Download()
        {
            // Also the result for an empty reply or any caught exception, so null is never
            // returned.
            List<NewsEvent_r> newsList = new List<NewsEvent_r>();


            try
            {
                using (WebClient c = new WebClient())
                {
                    string url = NewsXMLurl;

                    string xml = c.DownloadString(url);

                    if (string.IsNullOrEmpty(xml))
                        return newsList;

                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);


                    // Reads only event elements that are direct children of the weeklyevents root,
                    // in document order.
                    foreach (XmlNode node in doc.SelectNodes("/weeklyevents/event"))
                        newsList.Add(Parse(node));
                }


            }
            catch (Exception)
            {

            }

            return newsList;
        }

        private static NewsEvent_r Parse(XmlNode node)
        {

            NewsEvent_r eventN = new NewsEvent_r
            {
                Title = GetString(node, "title"),
                Country = GetString(node, "country"),
                Forecast = GetString(node, "forecast"),
                Previous = GetString(node, "previous"),
            };

            // Lowercasing allows any letter case; an unmatched or empty impact leaves the property
            // at its type's default.
            switch (GetString(node, "impact").ToLower())
            {
                case "high":
                    eventN.Impact = Severity_r.High;
                    break;
                case "medium":
                    eventN.Impact = Severity_r.Medium;
                    break;
                case "low":
                    eventN.Impact = Severity_r.Low;
                    break;

            }

            // Dashes become spaces so MM-dd-yyyy fits the MM dd yyyy patterns used below.
            string dateStr = GetString(node, "date").Replace("-", " ");
            string timeStr = GetString(node, "time");

            // Converts 8:30am to "8:30 AM"; a time the format cannot read (All Day, Tentative)
            // keeps the date alone, at its midnight.
            timeStr = timeStr.Replace("am", " AM");
            timeStr = timeStr.Replace("pm", " PM");

            DateTime date;
            // A date that fits neither pattern makes ParseExact throw, ending the loop in Download
            // so this event and all later ones are lost.
            eventN.Date = DateTime.TryParseExact(dateStr + " " + timeStr, "MM dd yyyy h:mm tt", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date)
                ? date : DateTime.ParseExact(dateStr, "MM dd yyyy", System.Globalization.CultureInfo.InvariantCulture);

            return eventN;

        }

        private static string GetString(XmlNode root, string tag)
        {
            // Absent elements give an empty string, which Parse relies on before calling ToLower
            // and Replace.
            XmlNode node = root.SelectSingleNode(tag);
            if (node == null)
                return "";


            if (node.InnerText == null)
                return "";


            return node.InnerText;
        }

		/// <summary>
		/// Shifts to the Thursday of the Monday-based week, with Sunday treated as day 7, and takes
		/// that day's FirstFourDayWeek number, the ISO 8601 week. For example, a Monday moves
		/// forward 3 days.
		/// </summary>
		private static int GetWeek(DateTime date)
		{
			var day = (int)System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(date);
			return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date.AddDays(4 - (day == 0 ? 7 : day)), System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}

        private static string GetWeekFormatted(DateTime date)
        {
			// Always at least two digits, so week 9 gives 09.
			return GetWeek(date).ToString("00");
        }
	}
}
