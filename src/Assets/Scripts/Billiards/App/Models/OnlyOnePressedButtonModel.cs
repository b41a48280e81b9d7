/*
 * Holds the most recently pressed and released button objects as NotifiableValue fields, both
 * starting null.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models
{
    public class OnlyOnePressedButtonModel
    {
        public NotifiableValue<GameObject> ButtonPressed = new NotifiableValue<GameObject>(null);

        public NotifiableValue<GameObject> ButtonReleased = new NotifiableValue<GameObject>(null);
    }
}
