/*
 * Serves an anonymous GET endpoint, under two route prefixes, that lists articles of one category
 * as a share feed. Application id, domain and logo URL are read from configuration on each
 * request. The article service returns the matching articles, and each one is mapped to an Item
 * with an absolute URL and a Unix timestamp. Every outcome is wrapped by CreateResponse: error
 * code 0 on success, 1 for an empty category, and 500 with the exception message when anything
 * throws.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using SERP.Framework.ApiUtils.Controllers;
using SERP.Framework.ApiUtils.Responses;
using SERP.Framework.ApiUtils.Utils;
using SERP.NewsMng.Business;
using SERP.NewsMng.Business.Models;
using SERP.PortalArticle.Apis.Model;
using SERP.Dictionary.SystemParameters.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace S_ERP.PortalArticle.Apis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/contents/share")]
    [Route("api/v{api-version:apiVersion}/contents/share")]
    [AllowAnonymous]
    [ApiController]
    public class ArticleShareController : ApiControllerBase
    {
        private readonly IArticleService _articleService;
        private readonly IConfiguration _configuration;

        private readonly ISysParamService _sysParamService;

        public ArticleShareController(
            ISysParamService sysParamService,
            IArticleService articleService,
            IConfiguration configuration,
            IHttpRequestHelper httpRequestHelper,
            ILogger<ApiControllerBase> logger
            ) : base(httpRequestHelper, logger)
        {
            _articleService = articleService;
            _configuration = configuration;
            _sysParamService = sysParamService;
        }

        [HttpGet]
        [ProducesResponseType(typeof(ResponseObject<RootObject>), 200)]
        [ProducesResponseType(typeof(ResponseObject<RootObject>), 400)]
        [ProducesResponseType(typeof(ResponseObject<RootObject>), 500)]
        public async Task<IActionResult> GetTopByCategory([FromQuery] string categoryCode)
        {
            try
            {
                // Guid.Parse throws when the setting is missing or malformed, so the request ends
                // in the 500 branch.
                Guid applicationId = Guid.Parse(_configuration["Appsettings:ApplicationId"]);
                string domain = _configuration["Appsettings:Domain"];
                string logoUrl = _configuration["Appsettings:LogoUrl"];

                // A missing query value falls back to the fixed code "chia-se-tin-bai"; the code
                // is lower-cased before querying.
                var category = categoryCode?.ToLower() ?? "chia-se-tin-bai";
                // Only an empty-string parameter reaches this branch, because null was already
                // replaced by the default.
                if (string.IsNullOrEmpty(category))
                {
                    return BadRequest(this.CreateResponse<RootObject>(1, "Category code is required.", null));
                }
                ArticleQueryModel articleQueryModel = new ArticleQueryModel();
                articleQueryModel.CategoryCodes = new List<string> { category };
                articleQueryModel.Sort = "-PublishStartDate";
                var articles = await _articleService.ListAllAsync(applicationId, articleQueryModel);
                var rootObject = new RootObject
                {
                    Website = domain,
                    Logo = logoUrl,
                    Items = articles.Select(x => new Item
                    {
                        ObjectId = x.Id,
                        AvatarUrl = x.ImageUrl,
                        Title = x.Title,
                        Url = $"{domain.TrimEnd('/')}/{(x.SeoUri ?? x.Uri).TrimStart('/')}",
                        Date = x.PublishStartDate?.ToUnixTimeSeconds() ?? 0
                    }).ToList()
                };
                return Ok(this.CreateResponse<RootObject>(0, "Success", rootObject));
            }
            catch (Exception ex)
            {
                // The exception text is sent to the caller in error_message with error code 500.
                return StatusCode(500, this.CreateResponse<RootObject>(500, "Internal server error: " + ex.Message, null));
            }
        }

        /// <summary>
        /// Builds the envelope used by every branch above, stamping ServerTime with the current UTC
        /// time in Unix seconds.
        /// </summary>
        private ResponseModel<T> CreateResponse<T>(int errorCode, string errorMessage, T data)
        {
            return new ResponseModel<T>
            {
                Data = data,
                ErrorCode = errorCode,
                ErrorMessage = errorMessage,
                ServerTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds()
            };
        }
    }
}
