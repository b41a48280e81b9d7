/*
 * Checks a WWW response's content type. GIF types count as not static, other image/ types count as
 * static, and anything else does not. For example, "image/png" gives true, while "image/gif" is
 * rejected by the first check.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public static class WWWHelper
    {
         public static bool IsStaticImage(this WWW www)
         {
             var contentType = www.responseHeaders["CONTENT-TYPE"];
             if (contentType.EndsWith("gif"))
                 return false; // Not supported

             if(contentType.StartsWith("image/"))
                 return true; // Supported

             return false; // Unsupported
         }
    }
}
