/*
 * Boots the article API. It registers controllers with Newtonsoft JSON, API versioning, a
 * SQLite-backed NewsDbContext and three scoped services. It then creates the database schema if
 * absent, maps controllers and runs.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SERP.Dictionary.SystemParameters.Business;
using SERP.Framework.ApiUtils.Utils;
using SERP.NewsMng.Business;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllers().AddNewtonsoftJson();
builder.Services.AddApiVersioning();
builder.Services.AddDbContext<NewsDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("News")));
builder.Services.AddScoped<IArticleService, ArticleService>();
builder.Services.AddScoped<ISysParamService, SysParamService>();
builder.Services.AddScoped<IHttpRequestHelper, HttpRequestHelper>();

var app = builder.Build();
// A scope is needed because NewsDbContext is registered as scoped. EnsureCreated runs before
// MapControllers and Run, so the first request finds the tables.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<NewsDbContext>().Database.EnsureCreated();
}
app.MapControllers();
app.Run();
