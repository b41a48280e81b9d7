/*
 * A horizontal carousel of five Image slots showing a cyclic list of sprites around the current
 * offset. Dragging moves the content sideways. Releasing past changeSensitivity steps the offset
 * by one, refills the slots, shifts the content back by one spacing so the picture does not jump,
 * and raises LeftSwipe or RightSwipe with the wrapped index. Update eases the content back to
 * zero, scales each slot by its distance from the centre, and pushes the control's bounds as clip
 * constants into a private copy of the material.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile
{
    public class SwipeSelectController : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public event Action<int> LeftSwipe;
        public event Action<int> RightSwipe;

        [SerializeField]
        private Sprite[] sprites;

        [SerializeField]
        private float distanceBetweenItems = 440f;

        [SerializeField]
        private float changeSensitivity = 50f;

        [SerializeField]
        private float snapSpeed = 2000f;

        [SerializeField]
        private Image[] images;

        [SerializeField]
        private Material imagesMaterial;

        [SerializeField]
        private GameObject content;

        private Material material;
        private RectTransform rectTransform;
        private Vector3[] corners;
        private Vector2 downPosition;
        private bool isBeingDragged;
        private float currentSpeed;
        /// <summary>
        /// Unbounded: it can go negative or past the sprite count and is wrapped only when read.
        /// </summary>
        private int imageOffset;

        [SerializeField]
        private float maxCenterScale = 1.3f;

        [SerializeField]
        private float scaleVariation = 0.5f;

        public void Start()
        {
            rectTransform = GetComponent<RectTransform>();
            corners = new Vector3[4];
            // A copy, so the clip constants set each frame do not alter the shared material asset;
            // OnDestroy destroys it.
            material = new Material(imagesMaterial);

            // Fills from the current offset, which is 0 unless SetValue ran earlier.
            FillImages(imageOffset);

            content.transform.localPosition = new Vector3(0f, 0f, 0f);
            SetMaterial();
            SetShaderConstants();
        }

        public void SetValue(int value)
        {
            this.imageOffset = value;
            this.FillImages(this.imageOffset);
        }

        public void Update()
        {
            SetShaderConstants();

            if (!isBeingDragged)
            {
                // The snap back stops once the content is within 1 unit of centre.
                if (Mathf.Abs(content.transform.localPosition.x) > 1f)
                {
                    content.transform.localPosition = new Vector3(Mathf.SmoothDamp(content.transform.localPosition.x, 0f, ref currentSpeed, 0.5f), 0f, 0f);
                }
            }

            foreach (Image image in images)
            {
                float distance = Vector3.Distance(image.transform.position, transform.position) / transform.localScale.x;
                // With the defaults, an image at distance 0 gets scale 1.3, at 8 gets 0.8 and at
                // 16 gets 0.3.
                image.transform.localScale = new Vector3(maxCenterScale, maxCenterScale, maxCenterScale) - new Vector3(scaleVariation, scaleVariation, scaleVariation) * (distance / 8);
            }
        }

        private void SetShaderConstants()
        {
            // GetWorldCorners lists the corners clockwise from bottom-left, so index 0 is
            // bottom-left and 2 is top-right.
            rectTransform.GetWorldCorners(corners);

            foreach (Image image in images)
            {
                image.material.SetVector("_ClipRectLeftTop", new Vector2(corners[0].x, corners[0].y));
                image.material.SetVector("_ClipRectRightBottom", new Vector2(corners[2].x, corners[2].y));
            }
        }

        private void SetMaterial()
        {
            foreach (Image image in images)
            {
                image.material = material;
            }
        }

        private void FillImages(int offset)
        {
            // Slots 0 to 4 sit at -2 to +2 spacings from centre, so images needs at least five
            // entries. For example, offset 0 with 3 sprites fills indices 1, 2, 0, 1, 2.
            for (int i = -2; i <= 2; i++)
            {
                int elementIndex = offset + i;

                // A loop rather than one modulo, because C# % keeps the sign of a negative
                // operand.
                while (elementIndex < 0)
                {
                    elementIndex += sprites.Length;
                }

                this.images[i + 2].transform.localPosition = new Vector3(distanceBetweenItems * i, 0f, 0f);
                this.images[i + 2].sprite = this.sprites[elementIndex % this.sprites.Length];
                this.images[i + 2].SetNativeSize();
            }
        }

        public int getSelectedIndex()
        {
            int index = this.imageOffset;

            while (index < 0)
            {
                index += sprites.Length;
            }

            // For example, offset -4 with 3 sprites becomes -1, then 2.
            return index % sprites.Length;
        }

        public void OnDestroy()
        {
            Destroy(material);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            downPosition = eventData.position;
            isBeingDragged = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isBeingDragged = false;
            OnDrag(eventData);
            // A drag to the right past the threshold selects the previous sprite. For example,
            // content at +120 jumps to -320 after the refill and then eases to 0, with
            // currentSpeed primed for SmoothDamp.
            if (content.transform.localPosition.x > changeSensitivity)
            {
                content.transform.localPosition -= new Vector3(distanceBetweenItems, 0f, 0f);
                currentSpeed = snapSpeed;
                this.imageOffset--;
                this.FillImages(this.imageOffset);

                if (this.LeftSwipe != null)
                {
                    this.LeftSwipe(this.getSelectedIndex());
                }
            }
            else if (content.transform.localPosition.x < -changeSensitivity)
            {
                // Mirror case: a drag to the left selects the next sprite and the content starts
                // one spacing to the right.
                content.transform.localPosition += new Vector3(distanceBetweenItems, 0f, 0f);
                currentSpeed = -snapSpeed;
                this.imageOffset++;
                this.FillImages(this.imageOffset);

                if (this.RightSwipe != null)
                {
                    this.RightSwipe(this.getSelectedIndex());
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (isBeingDragged)
            {
                float xDifference = eventData.position.x - downPosition.x;
                // The drag offset is clamped to one item spacing either way.
                content.transform.localPosition = new Vector3(Mathf.Clamp(xDifference, -distanceBetweenItems, distanceBetweenItems), 0f, 0f);
            }
        }
    }
}
