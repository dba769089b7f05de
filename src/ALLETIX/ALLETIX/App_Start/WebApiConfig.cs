/*
 * Routes come only from controller attributes; no convention route is mapped.
 */
using System.Web.Http;

namespace ALLETIX
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();
        }
    }
}
