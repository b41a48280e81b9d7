/*
 * When this component is destroyed, it also destroys the topmost GameObject of its transform
 * hierarchy.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
    using UnityEngine;

    using Common.Helpers;

    public class RemoveRootOnDestroy : StrangeBehaviour
    {
        protected override void OnDestroy()
        {
            Destroy(this.transform.root.gameObject);
            base.OnDestroy();
        }
    }
}
