/*
 * Service contract with no members; Program.cs registers it with a scoped lifetime.
 */
namespace SERP.Dictionary.SystemParameters.Business
{
    public interface ISysParamService
    {
    }
}
