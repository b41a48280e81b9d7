/*
 * Turns mouse input into press, drag and release calls on each IInputable on this GameObject when
 * the pointer hits its 2D collider. Each frame the mouse position is projected through the camera
 * of the enclosing CueShopList. A press over the collider starts a gesture, and each later frame
 * while pressed sends MouseDrag. The release sends MouseUp or MouseUpOutside depending on where it
 * ends. A UI element reported in front of this object blocks presses and counts a release as
 * outside.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.Modules.Shop.CueShop;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Common.Helpers
{
    public class SpriteInputHandler : StrangeBehaviour,IPoolableBehaviour
    {
        [Inject]
        public RaycastedObjectsModel RaycastedObjectsModel { get; set; }

        [SerializeField]
        private Collider2D myCollider;


        private IInputable[] inputables;
        private bool isPressed;
        private Camera cueListCamera;
        bool isInputEnabled = true;

        protected override void Start()
        {
            base.Start();
            // References are refreshed here and again in StartAfterPool, because a pooled instance
            // can end up under a different CueShopList. A CueShopList must exist on this object or
            // one of its ancestors.
            UpdateReferences();
        }

        public void StartAfterPool()
        {
            UpdateReferences();
        }

        public void OnReturnToPool()
        {
           
        }

        public void UpdateReferences()
        {
            var cueShopList = GetComponentInParent<CueShopList>();
            cueListCamera = cueShopList.Camera;
            inputables = GetComponents<IInputable>();
        }

        public void SetInputEnabledOn(bool value)
        {
            isInputEnabled = value;
        }

        void Update()
        {
            if (!isInputEnabled)
                return;

            // Converting to Vector2 drops z, so the overlap test happens in the collider's 2D
            // plane.
            Vector2 pos = cueListCamera.ScreenToWorldPoint(Input.mousePosition);

            // Release is checked before press, so if both happen in one frame only the release
            // branch runs. isPressed is cleared on any release, whether a press was in progress or
            // not.
            if (Input.GetMouseButtonUp(0))
            {
                if (isPressed)
                {

                    if (myCollider.OverlapPoint(pos) && !IsPointerOverUIObject())
                    {
                        foreach (var inputable in inputables)
                        {
                            inputable.MouseUp();
                        }
                    }
                    else
                    {
                        foreach (var inputable in inputables)
                        {
                            inputable.MouseUpOutside();
                        }
                    }
                }
                isPressed = false;
            }
            else if (Input.GetMouseButtonDown(0) && !IsPointerOverUIObject())
            {
                if (myCollider.OverlapPoint(pos))
                {
                    foreach (var inputable in inputables)
                    {
                        inputable.MouseDown();
                    }
                    isPressed = true;
                }
            }
            else if (isPressed)
            {
                // Runs only on frames with neither a press nor a release, so the press frame
                // itself sends no MouseDrag.
                foreach (var inputable in inputables)
                {
                    inputable.MouseDrag();
                }
            }
        }

        private bool IsPointerOverUIObject()
        {
            List<RaycastResult> raycastedObjects = RaycastedObjectsModel.RaycastedObjects;
            // Only the first raycast result is checked, and it blocks when its z is smaller than
            // this object's. RaycastedObjects must be set before the first Update.
            return raycastedObjects.Count > 0 && raycastedObjects[0].gameObject.transform.position.z < this.transform.position.z;
        }
    }
}
