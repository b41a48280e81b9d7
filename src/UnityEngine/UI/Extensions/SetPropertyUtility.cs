/*
 * Assigns a new value to a field passed by reference and returns whether it changed, so callers
 * can skip redundant updates when the new value equals the current one.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
   internal static class SetPropertyUtility
   {
      public static bool SetColor(ref Color currentValue, Color newValue)
      {
         // Each channel is compared with exact float equality, so a difference as small as 0.001
         // in alpha alone still counts as a change and returns true.
         if (currentValue.r == newValue.r && currentValue.g == newValue.g && currentValue.b == newValue.b && currentValue.a == newValue.a)
         {
            return false;
         }
         currentValue = newValue;
         return true;
      }
      
      public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
      {
         if (currentValue.Equals(newValue))
         {
            return false;
         }
         currentValue = newValue;
         return true;
      }
      
      public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
      {
         // Two nulls count as equal, and null against non-null counts as a change; Equals runs
         // only on a non-null current value.
         if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
         {
            return false;
         }
         currentValue = newValue;
         return true;
      }
   }
}
