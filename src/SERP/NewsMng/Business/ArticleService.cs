/*
 * Loads one application's articles in the requested categories from NewsDbContext, then sorts them
 * in memory. The query's Sort string names an ArticleModel property, matched case-insensitively,
 * and a leading '-' makes the order descending.
 */
using Microsoft.EntityFrameworkCore;
using SERP.NewsMng.Business.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace SERP.NewsMng.Business
{
    public class ArticleService : IArticleService
    {
        private readonly NewsDbContext _dbContext;

        public ArticleService(NewsDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<List<ArticleModel>> ListAllAsync(Guid applicationId, ArticleQueryModel query)
        {
            // Only the filter runs in the database; the whole matching set is loaded before
            // sorting.
            var articles = await _dbContext.Articles
                .Where(x => x.ApplicationId == applicationId && query.CategoryCodes.Contains(x.CategoryCode))
                .ToListAsync();
            // SQLite cannot ORDER BY a DateTimeOffset, so sort after loading.
            var property = typeof(ArticleModel).GetProperty(query.Sort?.TrimStart('-') ?? "", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
            // If Sort is null or names no property, every key is null and the stable OrderBy keeps
            // load order. For example, "-PublishStartDate" puts the latest date first and null
            // dates last, because null compares lower than any value.
            return query.Sort?.StartsWith("-") == true
                ? articles.OrderByDescending(x => property?.GetValue(x)).ToList()
                : articles.OrderBy(x => property?.GetValue(x)).ToList();
        }
    }
}
