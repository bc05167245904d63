/*
 * Checks how the DownloadNews and DownloadNews_r add-ons turn a weekly calendar XML into events.
 * Each test points their static NewsXMLurl at a small HTTP server that it starts on the loopback
 * address. Helpers build the feed text from plain strings, so each test shows the exact XML it
 * serves next to the titles, impacts and dates it expects back. The same feed answers both
 * add-ons, and most tests check both result lists side by side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NinjaTrader.NinjaScript.AddOns;
using Xunit;

namespace NinjaScript.Tests
{
	/// <summary>
	/// The weekly calendar download of both add-ons, against a feed that each test serves on
	/// 127.0.0.1. The add-ons keep their URL in static fields, so the tests that use it share one collection and run one at a time.
	/// </summary>
	[Collection("news feed")]
	public class DownloadNewsTests
	{
		/// <summary>
		/// Joins the parts by plain concatenation with no escaping, so the texts passed must not
		/// contain XML markup characters. Forecast and previous default to empty elements.
		/// </summary>
		private static string Event(string title, string country, string date, string time, string impact, string forecast = "", string previous = "")
		{
			return "<event><title>" + title + "</title><country>" + country + "</country><date>" + date + "</date><time>" + time +
				"</time><impact>" + impact + "</impact><forecast>" + forecast + "</forecast><previous>" + previous + "</previous></event>";
		}

		/// <summary>
		/// With no events, this gives an empty weeklyevents root behind the declaration.
		/// </summary>
		private static string Week(params string[] events)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><weeklyevents>" + string.Concat(events) + "</weeklyevents>";
		}

		/// <summary>
		/// The tests expect 8:30am on 01-16-2024 to be read as 16 January 2024 at 08:30, and
		/// 12:45pm as 12:45: the date is month-day-year and the time is on a 12-hour clock.
		/// </summary>
		private static readonly string TwoEvents = Week(
			Event("Core CPI m/m", "USD", "01-16-2024", "8:30am", "High", "0.3%", "0.2%"),
			Event("German ZEW Economic Sentiment", "EUR", "01-17-2024", "12:45pm", "Medium", "12.0", "12.8"));

		/// <summary>Runs both add-ons against one served feed.</summary>
		private static Tuple<IList<NewsEvent>, IList<NewsEvent_r>> DownloadBoth(string body)
		{
			using (Feed feed = new Feed(body))
			{
				DownloadNews.NewsXMLurl = feed.Url;
				DownloadNews_r.NewsXMLurl = feed.Url;
				// Both downloads run inside the using block, because disposing the feed stops its
				// listener and a later request would find no server.
				return Tuple.Create(DownloadNews.Download(), DownloadNews_r.Download());
			}
		}

		[Fact]
		public void DownloadNews_ParsesTheWeeksEventsAndKeepsTheText()
		{
			IList<NewsEvent> news = DownloadBoth(TwoEvents).Item1;

			Assert.Equal(2, news.Count);
			Assert.Equal("Core CPI m/m", news[0].Title);
			Assert.Equal("USD", news[0].Country);
			Assert.Equal(Severity.High, news[0].Impact);
			Assert.Equal("0.3%", news[0].Forecast);
			Assert.Equal("0.2%", news[0].Previous);
			Assert.Equal(new DateTime(2024, 1, 16, 8, 30, 0), news[0].Date);
			Assert.Equal("EUR", news[1].Country);
			Assert.Equal(Severity.Medium, news[1].Impact);
			Assert.Equal(new DateTime(2024, 1, 17, 12, 45, 0), news[1].Date);
			// The served text is expected back unchanged, XML declaration included.
			Assert.Equal(TwoEvents, DownloadNews.LastDownloadedXML);
		}

		[Fact]
		public void DownloadNews_r_ParsesTheWeeksEvents()
		{
			IList<NewsEvent_r> news = DownloadBoth(TwoEvents).Item2;

			Assert.Equal(2, news.Count);
			Assert.Equal("Core CPI m/m", news[0].Title);
			Assert.Equal("USD", news[0].Country);
			Assert.Equal(Severity_r.High, news[0].Impact);
			Assert.Equal("0.3%", news[0].Forecast);
			Assert.Equal("0.2%", news[0].Previous);
			Assert.Equal(new DateTime(2024, 1, 16, 8, 30, 0), news[0].Date);
			Assert.Equal("German ZEW Economic Sentiment", news[1].Title);
			Assert.Equal(Severity_r.Medium, news[1].Impact);
			Assert.Equal(new DateTime(2024, 1, 17, 12, 45, 0), news[1].Date);
		}

		[Fact]
		public void Impact_IsReadWithoutCase_AndAnyOtherImpactStaysAtTheDefault()
		{
			var news = DownloadBoth(Week(
				Event("A", "USD", "01-16-2024", "8:30am", "HIGH"),
				Event("B", "USD", "01-16-2024", "9:30am", "medium"),
				Event("C", "USD", "01-16-2024", "10:30am", "Low"),
				Event("Bank Holiday", "JPY", "01-16-2024", "11:00pm", "Holiday")));

			// Holiday matches none of the three impact names, so it keeps the enum's default
			// value, whichever member that is.
			Assert.Equal(new[] { Severity.High, Severity.Medium, Severity.Low, default(Severity) }, news.Item1.Select(e => e.Impact).ToArray());
			Assert.Equal(new[] { Severity_r.High, Severity_r.Medium, Severity_r.Low, default(Severity_r) }, news.Item2.Select(e => e.Impact).ToArray());
		}

		[Fact]
		public void OnlyEventsUnderAWeeklyeventsRootAreRead()
		{
			// A valid event under any root other than weeklyevents is expected to give no events.
			var news = DownloadBoth("<monthlyevents>" + Event("A", "USD", "01-16-2024", "8:30am", "High") + "</monthlyevents>");

			Assert.Empty(news.Item1);
			Assert.Empty(news.Item2);
		}

		[Fact]
		public void AnEventWithNoClockTime_KeepsItsDay_ButAnUnreadableDate_EndsTheDownload()
		{
			var news = DownloadBoth(Week(
				Event("Before", "USD", "01-16-2024", "8:30am", "High"),
				Event("Bank Holiday", "GBP", "01-16-2024", "All Day", "Low"),
				Event("After", "USD", "01-16-2024", "2:00pm", "High"),
				Event("No date", "USD", "", "3:00pm", "High"),
				Event("Lost", "USD", "01-17-2024", "8:30am", "High")));

			// The All Day event stays in the list, and the empty date ends the reading there. So
			// the valid Lost event after it is missing too, rather than skipped on its own.
			Assert.Equal(new[] { "Before", "Bank Holiday", "After" }, news.Item1.Select(e => e.Title));
			Assert.Equal(new[] { "Before", "Bank Holiday", "After" }, news.Item2.Select(e => e.Title));
			// With no clock time, the event keeps midnight of its date.
			Assert.Equal(new DateTime(2024, 1, 16), news.Item1[1].Date);
			Assert.Equal(new DateTime(2024, 1, 16), news.Item2[1].Date);
		}

		[Fact]
		public void AnEmptyOrUnreachableFeed_GivesNoEvents()
		{
			var empty = DownloadBoth("");
			Assert.Empty(empty.Item1);
			Assert.Empty(empty.Item2);
			// Even an empty body is kept as the last downloaded text.
			Assert.Equal("", DownloadNews.LastDownloadedXML);

			string closed;
			// The feed is disposed at once, so nothing listens on its port any more. The downloads
			// are expected to return empty lists rather than throw.
			using (Feed feed = new Feed(TwoEvents))
				closed = feed.Url;
			DownloadNews.NewsXMLurl = closed;
			DownloadNews_r.NewsXMLurl = closed;
			Assert.Empty(DownloadNews.Download());
			Assert.Empty(DownloadNews_r.Download());
		}

		/// <summary>A one-file web server on 127.0.0.1 that answers every request with the body.</summary>
		internal sealed class Feed : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system pick a free port, which is read back from LocalEndpoint once
			/// the listener has started.
			/// </summary>
			private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			private readonly Thread thread;

			public Feed(string body)
			{
				listener.Start();
				Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/calendar.xml";
				byte[] content = Encoding.UTF8.GetBytes(body);
				// Content-Length and Connection: close tell the client where the body ends and
				// that the connection closes after it.
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
				// As a background thread, it cannot keep the test process alive if Join gives up
				// waiting.
				thread = new Thread(() => Serve(head, content)) { IsBackground = true };
				thread.Start();
			}

			public string Url { get; private set; }

			private void Serve(byte[] head, byte[] content)
			{
				try
				{
					while (true)
						using (TcpClient client = listener.AcceptTcpClient())
						using (NetworkStream stream = client.GetStream())
						{
							byte[] buffer = new byte[8192];
							string request = "";
							// Reads until the blank line that ends the request headers, or until
							// the client closes. The request is never parsed, so every path and
							// method gets the same body.
							while (!request.Contains("\r\n\r\n"))
							{
								int read = stream.Read(buffer, 0, buffer.Length);
								if (read == 0)
									break;
								request += Encoding.ASCII.GetString(buffer, 0, read);
							}
							stream.Write(head, 0, head.Length);
							stream.Write(content, 0, content.Length);
						}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
				catch (InvalidOperationException) { }
			}

			public void Dispose()
			{
				// Stopping the listener makes a blocked AcceptTcpClient fail with a
				// SocketException, or a later call fail with InvalidOperationException. The catch
				// clauses swallow these, so the thread ends and Join waits at most five seconds
				// for it.
				listener.Stop();
				thread.Join(5000);
			}
		}
	}
}
