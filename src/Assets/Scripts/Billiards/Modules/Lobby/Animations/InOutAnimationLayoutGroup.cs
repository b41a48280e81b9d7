/*
 * Packs a list of UI items so that those not hidden for the current login type fill the original
 * slot positions in order, with no gaps. Start records each item's starting anchored position as a
 * slot, subscribes to login-type changes and lays the items out once straight away. Each
 * login-type change runs the same layout again, which turns items on or off, moves the visible
 * ones and calls Init on them.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;


namespace Assets.Scripts.Billiards.Modules.Lobby.Animations
{
    public class InOutAnimationLayoutGroup : StrangeBehaviour
    {
        [SerializeField]
        public List<LoginTypeActiveCondition> AnimationObjects;

        /// <summary>
        /// Slot positions taken from the items' layout at Start; they must be filled before the
        /// first layout pass, which reads them by index.
        /// </summary>
        private List<Vector2> PositionObjects;

        [Inject]
        public LoginModel LoginModel { get; set; }

        protected override void Start()
        {
            base.Start();
            
            PositionObjects = new List<Vector2>();

            FillPositionList();

            LoginModel.LoginType.ValueChanged += OnLoginTypeChanged;
            OnLoginTypeChanged();
        }

        protected override void OnDestroy()
        {
            LoginModel.LoginType.ValueChanged -= OnLoginTypeChanged;
            base.OnDestroy();
        }

        private void OnLoginTypeChanged()
        {
            int position = 0;
            // count is the next free slot. A hidden item subtracts one, which cancels the
            // increment at the end of the loop, so only shown items move it forward. For example,
            // with three items and the second hidden, the first takes slot 0 and the third takes
            // slot 1.
            int count = 0;
            for (; position < AnimationObjects.Count; position++)
            {
                var animatedObject = AnimationObjects[position].AnimatedObject;
                if (AnimationObjects[position].DeactivateOnLoginTypes.Contains(LoginModel.LoginType.Value))
                {
                    animatedObject.gameObject.SetActive(false);
                    count--;
                }
                else
                {
                    animatedObject.gameObject.SetActive(true);
                    animatedObject.gameObject.GetComponent<RectTransform>().anchoredPosition = PositionObjects[count];
                    animatedObject.Init();
                }
                count++;
            }
        }

        private void FillPositionList()
        {
            PositionObjects.Clear();
            foreach (LoginTypeActiveCondition condition in AnimationObjects)
            {
                PositionObjects.Add(condition.AnimatedObject.gameObject.GetComponent<RectTransform>().anchoredPosition);
            }
        }
    }
}
