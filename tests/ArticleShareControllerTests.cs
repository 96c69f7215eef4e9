/*
 * Integration tests that start the API in memory against its own temporary SQLite file, seed
 * articles directly through NewsDbContext and check the share endpoint's JSON. The application id,
 * domain and logo URL come from the app's own configuration.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using SERP.NewsMng.Business;
using SERP.NewsMng.Business.Models;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace SERP.PortalArticle.Apis.Tests
{
    public class ArticleShareControllerTests : IDisposable
    {
        /// <summary>
        /// A new file name per instance, and xUnit creates one instance per test, so tests never
        /// share a database.
        /// </summary>
        private readonly string _databasePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly WebApplicationFactory<Program> _factory;
        private readonly IConfiguration _configuration;

        public ArticleShareControllerTests()
        {
            // UseSetting overrides the News connection string before Program builds the host.
            _factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
                builder.UseSetting("ConnectionStrings:News", "Data Source=" + _databasePath));
            // Reading Services starts the host, so Program runs here, including EnsureCreated on
            // the temporary file.
            _configuration = _factory.Services.GetRequiredService<IConfiguration>();
        }

        public void Dispose()
        {
            // The factory is disposed first so the host stops before its database file is deleted.
            _factory.Dispose();
            File.Delete(_databasePath);
        }

        /// <summary>
        /// Seeds one article. applicationId defaults to Appsettings:ApplicationId; passing another
        /// GUID creates an article that the endpoint must exclude.
        /// </summary>
        private ArticleModel AddArticle(string categoryCode, string uri, string seoUri, DateTimeOffset? date, string applicationId = null)
        {
            var article = new ArticleModel
            {
                Id = Guid.NewGuid(),
                ApplicationId = Guid.Parse(applicationId ?? _configuration["Appsettings:ApplicationId"]),
                CategoryCode = categoryCode,
                Uri = uri,
                SeoUri = seoUri,
                PublishStartDate = date
            };
            // Uses a fresh scope per insert because the context is scoped. SaveChanges commits
            // before any request reads the data.
            using (var scope = _factory.Services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<NewsDbContext>().Add(article).Context.SaveChanges();
            }
            return article;
        }

        private async Task<JObject> GetAsync(string url, int statusCode)
        {
            var response = await _factory.CreateClient().GetAsync(url);
            // Fails the test on an unexpected status before the body is parsed.
            Assert.Equal(statusCode, (int)response.StatusCode);
            return JObject.Parse(await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task SharesTheApplicationsArticlesOfTheCategoryNewestFirst()
        {
            // The +7 hour offset makes the Unix-seconds check depend on the instant, not the local
            // clock time.
            var date = new DateTimeOffset(2026, 1, 1, 8, 0, 0, TimeSpan.FromHours(7));
            var older = AddArticle("chia-se-tin-bai", "/old", "/seo", date);
            var newer = AddArticle("chia-se-tin-bai", "/new", null, date.AddDays(1));
            var undated = AddArticle("chia-se-tin-bai", "/u", null, null);
            // Right category but a random application id, so it must not be returned.
            AddArticle("chia-se-tin-bai", "/x", null, date, Guid.NewGuid().ToString());
            var otherCategory = AddArticle("tin-tuc", "/y", null, date);
            string domain = _configuration["Appsettings:Domain"];

            var json = await GetAsync("/v1/contents/share", 200);

            Assert.Equal(0, (int)json["error_code"]);
            Assert.Equal(_configuration["Appsettings:LogoUrl"], (string)json["data"]["logo"]);
            Assert.Equal(domain, (string)json["data"]["website"]);
            var items = json["data"]["items"];
            // Expects newest first, with the undated article last.
            Assert.Equal(new[] { newer.Id, older.Id, undated.Id }, items.Select(x => (Guid)x["objectId"]));
            // Expects the domain joined with SeoUri when it is set, or Uri otherwise, with the
            // leading slash dropped. For example, older gives domain+"seo".
            Assert.Equal(new[] { domain + "new", domain + "seo", domain + "u" }, items.Select(x => (string)x["url"]));
            // Skips the newest item and expects older's Unix seconds, then 0 for the undated
            // article.
            Assert.Equal(new[] { date.ToUnixTimeSeconds(), 0 }, items.Skip(1).Select(x => (long)x["date"]));

            // Expects the /api prefix to reach the same endpoint, and "TIN-TUC" to match "tin-tuc"
            // regardless of case.
            json = await GetAsync("/api/v1/contents/share?categoryCode=TIN-TUC", 200);

            // Single fails unless exactly one item comes back.
            Assert.Equal(otherCategory.Id, (Guid)json["data"]["items"].Single()["objectId"]);
        }
    }
}
