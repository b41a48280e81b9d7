/*
 * Lets only one UI control among all those sharing the injected OnlyOnePressedButtonModel be
 * pressed at a time. Pointer down claims ButtonPressed if no control holds it. Pointer up by the
 * holder records ButtonReleased and schedules both values to clear after half a second. Any change
 * to those values, to an optional IButtonActive on the same object, or to the input block
 * recomputes whether this control is usable. The result is handed to SetButtonActiveOn, which
 * subclasses implement.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class OnlyOnePressedController : StrangeBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Inject]
        public OnlyOnePressedButtonModel ButtonModel { get; set; }

        [Inject]
        public BlockInputModel BlockInputModel { get; set; }

        IButtonActive buttonActive;

        protected override void Start()
        {
            base.Start();

            buttonActive = this.GetComponent<IButtonActive>();
            ButtonModel.ButtonPressed.ValueChanged += OnButtonPressed;
            if (buttonActive != null)
            {
                buttonActive.IsActive.ValueChanged += OnButtonPressed;
            }
            BlockInputModel.Block.ValueChanged += OnBlockInput;
        }

        protected override void OnDestroy()
        {
            if (buttonActive != null)
            {
                buttonActive.IsActive.ValueChanged -= OnButtonPressed;
            }
            if (ButtonModel!=null)
                ButtonModel.ButtonPressed.ValueChanged -= OnButtonPressed;
            if (BlockInputModel != null)
                BlockInputModel.Block.ValueChanged -= OnBlockInput;
            base.OnDestroy();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (BlockInputModel.Block.Value == false && ButtonModel.ButtonPressed.Value == null)
                ButtonModel.ButtonPressed.Value = gameObject;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (BlockInputModel.Block.Value == false)
            {
                if (ButtonModel.ButtonPressed.Value == gameObject && ButtonModel.ButtonReleased.Value == null)
                {
                    ButtonModel.ButtonReleased.Value = gameObject;
                    // Cancels any earlier pending reset, which carries ButtonModel as its tween
                    // target, so only the newest half-second timer clears the shared state.
                    DOTween.Kill(ButtonModel, false);
                    DOVirtual.DelayedCall(0.5f, () =>
                    {
                        ButtonModel.ButtonPressed.Value = ButtonModel.ButtonReleased.Value = null;
                    }).SetTarget(ButtonModel);
                }
                // Refreshes this control on a later tween update, even when another control holds
                // the press.
                DOVirtual.DelayedCall(0, OnButtonPressed);
            }
        }

        void OnButtonPressed()
        {
            // The control is usable only when IButtonActive does not deactivate it, no release is
            // pending, and no other control holds the press. While one control holds it, every
            // other control is disabled.
            bool value = (buttonActive == null || buttonActive.IsActive.Value) &&
                (ButtonModel.ButtonReleased.Value == null) &&
                (ButtonModel.ButtonPressed.Value == null || ButtonModel.ButtonPressed.Value == this.gameObject);

            SetButtonActiveOn(value);
        }

        void OnBlockInput()
        {
            if (BlockInputModel.Block.Value == true)
            {
                DOTween.Kill(ButtonModel, false);
                SetButtonActiveOn(false);
            }
            else
            {
                OnButtonPressed();
            }
        }

        protected virtual void SetButtonActiveOn(bool value)
        {
        }
    }
}
