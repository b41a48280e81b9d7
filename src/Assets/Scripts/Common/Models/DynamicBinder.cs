/*
 * AutoBind registers every IBindable below this object, inactive ones included, in the first
 * context's injection binder. Each is keyed by its concrete type and bound to that instance.
 */
using Assets.Scripts.Common.Helpers;
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.Scripts.Common.Models
{
    public class DynamicBinder : MonoBehaviour
    {
        public void AutoBind()
        {
            var binder = ((MVCSContext)MVCSContext.firstContext).injectionBinder;
            foreach (var bindable in GetComponentsInChildren<IBindable>(true))
            {
                binder.Bind(bindable.GetType()).ToValue(bindable);
            }
        }
    }
}
