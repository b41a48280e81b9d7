/*
 * Carries the new scene's GameObject and whether to switch with zero animation time.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
    using strange.extensions.signal.impl;

    using UnityEngine;

    public class ChangeSceneSignal : Signal<GameObject, bool>
    {
    }
}
