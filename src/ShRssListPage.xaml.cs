/*
 * Fetches the RSS feed named by the "Feed" query parameter and lists its items. The load handler
 * starts the download through DataAccess, and the completion handler turns the returned XML into
 * RssItem entries. A missing or empty parameter shows a message and navigates back instead of
 * fetching.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Microsoft.Phone.Controls; 
using System.Xml.Linq;

namespace NewsBox
{
    public partial class ShRssListPage : PhoneApplicationPage
    {
        ObservableCollection<RssItem> RssItems = new ObservableCollection<RssItem>();
        public ShRssListPage()
        {
            InitializeComponent();
            lsbRssItems.ItemsSource = RssItems; 
        }
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            string _feed;
            if (NavigationContext.QueryString.TryGetValue("Feed", out _feed)
                && !string.IsNullOrEmpty(_feed))
            {
                DataAccess da = new DataAccess();
                da.GetStringCompleted += LoadRssItemsCompleted;
                try
                {
                    da.GetStringFromNet(new Uri(_feed));
                }
                catch (Exception)
                {
                    MessageBox.Show("抱歉，网络访问出错！");
                }
            }
            else
            {
                MessageBox.Show("Feed参数错误");
                NavigationService.GoBack();
            }
        }
        private void LoadRssItemsCompleted(string result)
        {
            // An empty result is skipped, which leaves the current list as it was. Any parse
            // failure is swallowed the same way.
            if (result != string.Empty)
            {
                try
                {
                    LoadRssItemsFromXml(result);
                }
                catch (Exception)
                { }
            }
        }
        protected void LoadRssItemsFromXml(string rssXml)
        {
            XElement root = XElement.Parse(rssXml);
            // Descendants matches item elements at any depth, such as rss/channel/item, but only
            // those without an XML namespace.
            var q = from p in root.Descendants("item")
                    select p;
            RssItems.Clear();
            foreach (var rssitem in q)
            {
                RssItem item = new RssItem
                {
                    Title=rssitem.Element("title").Value,
                    Link = rssitem.Element("link").Value,
                    PubDate = DateTime.Parse(rssitem.Element("pubDate").Value), 
                };
                RssItems.Add(item);
            }
        }
        protected string GetAbsoluteUri(string uri)
        {
            string Is_http = uri.Length >= 4 ? uri.Substring(0, 4) : uri;
            if (Is_http == "http")
                return uri;
            else
                return "http://www.morningpost.com.cn" + uri;
        }
    }
}
