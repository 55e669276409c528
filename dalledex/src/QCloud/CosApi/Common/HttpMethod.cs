/*
 * Declares an enum of two HTTP methods, Get and Post, with fixed values 0 and 1.
 */
namespace QCloud.CosApi.Common
{
    internal enum HttpMethod
    {
        Get = 0,
        Post = 1,
    }
}
