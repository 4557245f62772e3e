/*
 * Builds a fixed two-item RSS 2.0 feed in memory and returns its XML as a string. The feed object
 * is filled with sample values and serialized by the RSS 2.0 formatter into an XmlWriter over a
 * MemoryStream. The stream's bytes are then decoded back into text.
 */
namespace BraviRa.Components
{
    using System;
    using System.IO;
    using System.ServiceModel.Syndication;
    using System.Text;
    using System.Xml;

    public class RssFeed
    {
        // 输出Rss
        public string OutputRss()
        {
            // 生成模拟数据
            SyndicationFeed feed = new SyndicationFeed
            {
                Id = "http://www.feeds.example/feed.xml",
                Title = new TextSyndicationContent("Sample Author"),
                Description = new TextSyndicationContent("Sample Studio 2000-2007"),
                Language = "zh-cn",
                Copyright = new TextSyndicationContent("Copyright 2007, Sample Author"),
                Generator = "Generator",
                LastUpdatedTime = DateTime.Now
            };
            // These extensions have an empty namespace, so they are written as plain child
            // elements of the channel.
            feed.ElementExtensions.Add("ttl", "", "60");
            feed.ElementExtensions.Add("link", "", "http://www.feeds.example");
            feed.Language = "en-us";
            feed.Items = new SyndicationItem[] {
                new SyndicationItem("title1", "content", new Uri("http://www.items.example/1"), "id1", DateTime.Now),
                new SyndicationItem("title2", "content2", new Uri("http://www.items.example/2"), "id2", DateTime.Now),
            };

            // 生成Rss的XML文件
            XmlWriterSettings settings = new XmlWriterSettings();
            // UTF8Encoding(false) omits the byte-order mark, so the returned string does not begin
            // with a BOM character.
            settings.Encoding = new UTF8Encoding(false);
            MemoryStream stream = new MemoryStream();
            XmlWriter w = XmlWriter.Create(stream, settings);

            Rss20FeedFormatter rssf = new Rss20FeedFormatter(feed);
            rssf.WriteTo(w);         
          
            // The writer buffers its output, so it must be flushed and closed before ToArray for
            // the full XML to be in the stream.
            w.Flush();
            w.Close();

            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
