/*
 * Exposes fixed animation values as static properties: Scale returns 0.35 and RotateSlow returns
 * 5.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public class AnimationModel 
    {
        public class AnimationSpeed 
        {
            public static float Scale 
            {
                get { return 0.35f; }
            }

            public static float RotateSlow
            {
                get { return 5f; }
            }
        }
    }
}
