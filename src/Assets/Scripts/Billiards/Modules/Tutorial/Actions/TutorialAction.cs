/*
 * Base class for tutorial actions. Subclasses implement Perform and call Finish or Fail. These
 * forward the action itself to the Finished or Failed callback, when one is set.
 */
using System;
using strange.extensions.injector.api;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public abstract class TutorialAction : ITutorialAction
    {
        public Action<ITutorialAction> Failed { get; set; }

        public Action<ITutorialAction> Finished { get; set; }

        public abstract void Perform();

        /// <summary>
        /// Returns this, so injection can be chained straight onto construction.
        /// </summary>
        public ITutorialAction Inject(IInjector injector)
        {
            injector.Inject(this);
            return this;
        }

        protected void Finish()
        {
            if (Finished != null)
            {
                Finished(this);
            }
        }

        protected void Fail()
        {
            if (Failed != null)
            {
                Failed(this);
            }
        }
    }
}
