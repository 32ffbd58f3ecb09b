/*
 * Holds one feed item's title, link and publication date for display.
 */
using System;

namespace NewsBox
{
    public class RssItem
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public DateTime PubDate { get; set; }
    }
}
