/*
 * Article entity stored in NewsDbContext.Articles and returned by ArticleService. By EF Core
 * convention, Id is the key. PublishStartDate is nullable, so articles can be undated.
 */
using System;

namespace SERP.NewsMng.Business.Models
{
    public class ArticleModel
    {
        public Guid Id { get; set; }
        public Guid ApplicationId { get; set; }
        public string CategoryCode { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Uri { get; set; }
        public string SeoUri { get; set; }
        public DateTimeOffset? PublishStartDate { get; set; }
    }
}
