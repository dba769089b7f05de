// Stand-in for EnableCorsAttribute of Microsoft.AspNet.WebApi.Cors, which NuGet does not serve here:
// the responses of the actions it marks carry the Access-Control-Allow-* headers from its arguments.
using System.Web.Http.Filters;

namespace System.Web.Http.Cors
{
    public class EnableCorsAttribute : ActionFilterAttribute
    {
        private readonly string origins;
        private readonly string headers;
        private readonly string methods;

        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            this.origins = origins;
            this.headers = headers;
            this.methods = methods;
        }

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            var response = actionExecutedContext.Response;
            if (response == null)
                return;
            response.Headers.Add("Access-Control-Allow-Origin", origins);
            response.Headers.Add("Access-Control-Allow-Headers", headers);
            response.Headers.Add("Access-Control-Allow-Methods", methods);
        }
    }
}
