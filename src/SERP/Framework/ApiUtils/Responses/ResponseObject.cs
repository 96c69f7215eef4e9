/*
 * Generic response type that adds no members of its own to ResponseModel<T>.
 */
using SERP.PortalArticle.Apis.Model;

namespace SERP.Framework.ApiUtils.Responses
{
    public class ResponseObject<T> : ResponseModel<T>
    {
    }
}
