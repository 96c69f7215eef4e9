/*
 * Empty contract that ApiControllerBase receives through its constructor and that Program.cs
 * binds.
 */
namespace SERP.Framework.ApiUtils.Utils
{
    public interface IHttpRequestHelper
    {
    }
}
