// Stands in for StrangeIoC's views (strange.extensions.mediation.impl): a view is injected by its context when it wakes or starts.
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        public bool registeredWithContext { get; set; }

        protected virtual void Awake()
        {
            if (!registeredWithContext)
                bubbleToContext();
        }

        protected virtual void Start()
        {
            if (!registeredWithContext)
                bubbleToContext();
        }

        /// <summary>
        /// Empty in this stub, unlike StrangeIoC's View, which asks its context to remove it when
        /// destroyed.
        /// </summary>
        protected virtual void OnDestroy() { }

        private void bubbleToContext()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var cv = t.GetComponent<ContextView>();
                if (cv != null && cv.context != null)
                {
                    registeredWithContext = true;
                    cv.context.AddView(this);
                    return;
                }
            }
            if (MVCSContext.firstContext != null)
            {
                registeredWithContext = true;
                MVCSContext.firstContext.AddView(this);
            }
        }
    }

    public class EventView : View { }
}
