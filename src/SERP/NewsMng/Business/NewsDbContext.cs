/*
 * EF Core context exposing the Articles set; Program.cs points it at SQLite using the News
 * connection string.
 */
using Microsoft.EntityFrameworkCore;
using SERP.NewsMng.Business.Models;

namespace SERP.NewsMng.Business
{
    public class NewsDbContext : DbContext
    {
        public NewsDbContext(DbContextOptions<NewsDbContext> options) : base(options)
        {
        }

        public DbSet<ArticleModel> Articles { get; set; }
    }
}
