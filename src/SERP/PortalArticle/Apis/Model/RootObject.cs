/*
 * Plain data shapes for the share feed: site-wide logo and website plus a list of article entries.
 */
using System;
using System.Collections.Generic;

namespace SERP.PortalArticle.Apis.Model
{
    public class RootObject
    {
        public List<Item> Items { get; set; }
        public string Logo { get; set; }
        public string Website { get; set; }
    }

    public class Item
    {
        public Guid ObjectId { get; set; }
        public string AvatarUrl { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Unix seconds; the controller writes 0 when an article has no publish start date.
        /// </summary>
        public long Date { get; set; }
    }
}
