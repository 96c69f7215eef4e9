/*
 * Member-less implementation of ISysParamService; Program.cs binds it once per request scope.
 */
namespace SERP.Dictionary.SystemParameters.Business
{
    public class SysParamService : ISysParamService
    {
    }
}
