/*
 * Wraps a payload, error code, message and server time in a JSON envelope that can render itself
 * as an action result, with HTTP 200 when the error code is zero and 400 otherwise.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace SERP.PortalArticle.Apis.Model
{
    public class ResponseModel<T> : IActionResult
    {
        [JsonProperty("data")]
        public object Data { get; set; }

        [JsonProperty("error_code")]
        public int ErrorCode { get; set; }

        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }

        [JsonProperty("server_time")]
        public long ServerTime { get; set; }

        public async Task ExecuteResultAsync(ActionContext context)
        {
            JsonResult jsonResult = new JsonResult(this)
            {
                StatusCode = ErrorCode == 0 ? 200 : 400,
            };
            await jsonResult.ExecuteResultAsync(context);
        }
    }
}
