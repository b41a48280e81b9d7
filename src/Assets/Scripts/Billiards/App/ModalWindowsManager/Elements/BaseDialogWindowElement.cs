/*
 * Base for dialog parts. Create loads the prefab at the subclass's PREFAB resource path,
 * instantiates it, lets the subclass adjust it through Setup and returns the instance. The default
 * Setup leaves the instance unchanged.
 */
using Assets.Scripts.Billiards.App.WindowManager;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager.Elements
{
    public abstract class BaseDialogWindowElement : DialogWindowElement
    {
        protected abstract string PREFAB { get; }
        
        public virtual GameObject Create()
        {
            GameObject objectToSetup = Object.Instantiate(Resources.Load(PREFAB)) as GameObject;
            Setup(objectToSetup);
            return objectToSetup;
        }

        protected virtual void Setup(GameObject objectToSetup)
        {
        }
    }
}
