/*
 * Challenges a friend to the current game type. The button hides itself when its friend id is 0 or
 * the player's own id, checked on Start and each time SetUserId assigns an id. A click, when a
 * current game is set, disables the button and shows the sent text. It also schedules re-enabling
 * after reenableDelay seconds and sends an invitation for the friend looked up in PlayingFriends.
 * OnDestroy kills the pending re-enable tween.
 */
namespace Assets.Scripts.Billiards.App.Services.FriendChallenge
{
    using Assets.Scripts.Billiards.App.Components;
    using Assets.Scripts.Billiards.App.Models;
    using Assets.Scripts.Billiards.App.Models.PlayerModels;
    using Assets.Scripts.Common.Helpers;

    using DG.Tweening;

    using UnityEngine;
    using UnityEngine.UI;

    public class FriendChallengeButton : StrangeBehaviour
    {
        [Inject]
        public IFriendChallengeService FriendChallengeService { get; set; }

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [Inject]
        public PlayerFriendsModel PlayerFriendsModel { get; set; }

        public int friendID;

        [SerializeField] private Image challengeButtonImage;
        public Button button;

        public VocabularyTextSetter buttonText;

        private Tween reenableChallengeTween;
        /// <summary>
        /// In seconds; with 15, the button becomes usable again 15 seconds after a click.
        /// </summary>
        private float reenableDelay = 15;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (this.reenableChallengeTween != null)
            {
                // Stops ReenableChallange from running against a destroyed button.
                this.reenableChallengeTween.Kill();
            }
        }

        protected override void Start()
        {
            base.Start();
            this.CheckButtonAvaliability();
        }

        private void CheckButtonAvaliability()
        {
            // With no injected model, nothing is hidden.
            if (this.PlayerGamestateModel == null)
            {
                return;
            }

            if (this.friendID == this.PlayerGamestateModel.PlayerSocialModel.ID || this.friendID == 0)
            {
                this.button.gameObject.SetActive(false);
            }
        }

        public void OnClick()
        {
            // Clicks do nothing while no current game is set.
            if (this.AppStateModel.CurrentGame != null)
            {
                if (this.button != null)
                {
                    this.button.interactable = false;
                    this.buttonText.Set("IDS_CHALLANGE_NOTIFICATION_SENT", null);
                    this.reenableChallengeTween = DOVirtual.DelayedCall(this.reenableDelay, ReenableChallange);
                }

                // The friend is looked up by friendID in PlayingFriends.
                FriendSocialModel friendModel = this.PlayerFriendsModel.PlayingFriends[this.friendID];
                this.FriendChallengeService.SendInvitation(friendModel, this.AppStateModel.CurrentGame.Value);
            }
        }

        private void ReenableChallange()
        {
            this.button.interactable = true;
            this.buttonText.Set("IDS_CHALLENGE", null);
        }

        /// <summary>
        /// Re-runs the visibility check, so assigning id 0 or the player's own id hides the button.
        /// </summary>
        internal void SetUserId(int userID)
        {
            this.friendID = userID;
            this.CheckButtonAvaliability();
        }
    }
}
