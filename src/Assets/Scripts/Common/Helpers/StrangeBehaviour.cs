/*
 * Base view whose empty Awake replaces View's own, so the base Awake never runs.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class StrangeBehaviour : View
    {
        protected override void Awake()
        {
        }
    }
}
