/*
 * Abstract base for API controllers. Derived controllers pass an HTTP request helper and a logger
 * to its constructor, which stores them in protected read-only fields for their actions to use.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using SERP.Framework.ApiUtils.Utils;

namespace SERP.Framework.ApiUtils.Controllers
{
    public abstract class ApiControllerBase : ControllerBase
    {
        protected readonly IHttpRequestHelper _httpRequestHelper;
        protected readonly ILogger<ApiControllerBase> _logger;

        protected ApiControllerBase(IHttpRequestHelper httpRequestHelper, ILogger<ApiControllerBase> logger)
        {
            _httpRequestHelper = httpRequestHelper;
            _logger = logger;
        }
    }
}
