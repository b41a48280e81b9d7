/*
 * Wraps the base slide with input blocking and a screenshot swap. AnimationOut blocks input and
 * replaces the content with a screenshot before sliding out. Both directions append an unblock
 * step to OnComplete, so input is released after the caller's own completion action.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
    using System;

    using Assets.Scripts.Billiards.App.Models;
    using Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers;

    using UnityEngine;


    public class LobbySceneAnimation : AnimationBetweenScene
    {
        [SerializeField]
        private ReplaceContentWithScreenShotNew replaceContent;

        [Inject]
        public BlockInputModel BlockInputModel { get; set; }

        public override void AnimationIn(float AnimationTime, Action OnComplete)
        {
            OnComplete += () => { this.BlockInputModel.Block.Value = false; };
            base.AnimationIn(AnimationTime, OnComplete);
        }

        public override void AnimationOut(float AnimationTime, Action OnComplete)
        {
            OnComplete += () => { this.BlockInputModel.Block.Value = false; };
            // Input is blocked before the screenshot swap and the slide start, and stays blocked
            // until the appended callback runs.
            this.BlockInputModel.Block.Value = true;
            this.replaceContent.ReplaceContent();
            base.AnimationOut(AnimationTime, OnComplete);
        }
    }
}
