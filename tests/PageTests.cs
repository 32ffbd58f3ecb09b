/*
 * Checks the feed pages end to end by running Program.Navigate and comparing the console text
 * against expected lines. Each feed is written to a temporary file and passed as its escaped file
 * address in the Feed query value. Valid feeds must list their items in order, with every property
 * printed. A missing feed, a failed download or a document that is not XML must print only the
 * shown messages, or nothing.
 */
using System;
using System.IO;
using Xunit;

namespace NewsBox.Tests
{
    /// <summary>
    /// Each test navigates as the start does and reads the phone's screen from the console, so they
    /// stay in one class and never run at once.
    /// </summary>
    public class PageTests
    {
        static string Navigate(string uri)
        {
            StringWriter screen = new StringWriter();
            TextWriter console = Console.Out;
            // Everything the page prints goes into this writer until Console.Out is put back in
            // the finally block, even if Navigate throws.
            Console.SetOut(screen);
            try
            {
                Program.Navigate(uri);
            }
            finally
            {
                Console.SetOut(console);
            }
            return screen.ToString();
        }

        /// <summary>
        /// The escaping keeps the file URI's ':' and '/' inside one query value; Program undoes it
        /// with Uri.UnescapeDataString before the page sees it.
        /// </summary>
        static string FeedAddress(string content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return Uri.EscapeDataString(new Uri(path).AbsoluteUri);
        }

        /// <summary>
        /// Lines("a", "b") yields "a", a newline, "b", a newline, which matches two
        /// Console.WriteLine calls.
        /// </summary>
        static string Lines(params string[] lines)
        {
            return string.Concat(Array.ConvertAll(lines, line => line + Environment.NewLine));
        }

        [Theory]
        [InlineData("FhRssListPage")]
        [InlineData("ShRssListPage")]
        public void ShowsTheFeedsItemsInOrder(string page)
        {
            string feed = FeedAddress(@"<?xml version=""1.0"" encoding=""utf-8""?>
<rss version=""2.0""><channel><title>News</title>
<item><title>第一条新闻</title><link>http://127.0.0.1/1</link><pubDate>Tue, 01 Dec 2026 08:30:00 GMT</pubDate></item>
<item><title>Second story</title><link>http://127.0.0.1/2</link><pubDate>Wed, 02 Dec 2026 09:00:00 GMT</pubDate></item>
</channel></rss>");

            // The feed gives GMT times, but the expected PubDate is local time, so this test
            // passes in any time zone.
            Assert.Equal(Lines(
                "Title: 第一条新闻, Link: http://127.0.0.1/1, PubDate: "
                    + new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc).ToLocalTime(),
                "Title: Second story, Link: http://127.0.0.1/2, PubDate: "
                    + new DateTime(2026, 12, 2, 9, 0, 0, DateTimeKind.Utc).ToLocalTime()),
                Navigate("/" + page + ".xaml?Feed=" + feed));
        }

        [Theory]
        [InlineData("/FhRssListPage.xaml")]
        [InlineData("/FhRssListPage.xaml?Feed=")]
        public void WithoutFeedShowsTheErrorAndGoesBack(string uri)
        {
            // Program stores string.Empty for "Feed=", so an empty value must fail the same way as
            // a missing key.
            Assert.Equal(Lines("Feed参数错误", "Going back"), Navigate(uri));
        }

        [Fact]
        public void MalformedAddressShowsTheNetworkErrorAndNoItems()
        {
            Assert.Equal(Lines("抱歉，网络访问出错！"), Navigate("/FhRssListPage.xaml?Feed=not-an-address"));
        }

        [Fact]
        public void FailedDownloadShowsNothing()
        {
            // The GUID name makes a file that does not exist, so the download fails and DataAccess
            // passes string.Empty to the page.
            string missing = Uri.EscapeDataString(new Uri(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")).AbsoluteUri);

            Assert.Equal("", Navigate("/FhRssListPage.xaml?Feed=" + missing));
        }

        [Fact]
        public void DocumentThatIsNotXmlShowsNothing()
        {
            Assert.Equal("", Navigate("/FhRssListPage.xaml?Feed=" + FeedAddress("not xml")));
        }
    }
}
