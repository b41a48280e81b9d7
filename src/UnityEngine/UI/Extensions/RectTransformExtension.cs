/*
 * Converts one RectTransform's position into an anchoredPosition in another RectTransform's space
 * by going through screen space, so the target can be placed over the source.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
   public static class RectTransformExtension
   {
      public static Vector2 switchToRectTransform(this RectTransform from, RectTransform to)
      {
         Vector2 localPos;
         var diffFrom = new Vector2(from.rect.width * from.pivot.x + from.rect.xMin, from.rect.height * from.pivot.y + from.rect.yMin);
         // With a null camera the screen point is just the world x and y, which suits Screen Space
         // Overlay canvases.
         var fromWorldPoint = RectTransformUtility.WorldToScreenPoint(null, from.position);
         fromWorldPoint += diffFrom;
         RectTransformUtility.ScreenPointToLocalPointInRectangle(to, fromWorldPoint, null, out localPos);
         var diffTo = new Vector2(to.rect.width * to.pivot.x + to.rect.xMin, to.rect.height * to.pivot.y + to.rect.yMin);
         return to.anchoredPosition + localPos - diffTo;
      }
   }
}
