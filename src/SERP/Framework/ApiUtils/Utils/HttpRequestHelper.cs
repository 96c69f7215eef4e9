/*
 * Member-less implementation of IHttpRequestHelper, registered as scoped in Program.cs for
 * constructor injection.
 */
namespace SERP.Framework.ApiUtils.Utils
{
    public class HttpRequestHelper : IHttpRequestHelper
    {
    }
}
