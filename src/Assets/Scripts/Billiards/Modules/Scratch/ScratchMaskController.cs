/*
 * Controls the scratchable cover of one cell. Awake copies the cover material and creates a
 * render-texture mask and a soft circular brush; each scratch stamps the brush into the mask,
 * which is fed to the material as _ClipTex. Coverage is tracked by a fixed set of sample points,
 * and a stamp clears the points it overlaps. Once every point falls below
 * scratchingValueThreshold, the cover fades out and IsScratched turns true. Reset clears the mask
 * and the points, and AutoscratchSignal, subscribed while out of the pool, fades the cover without
 * scratching.
 */
using UnityEngine;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Common.Helpers;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Assets.Scripts.Billiards.App.Signals;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class ScratchMaskController : StrangeBehaviour, IWindowActivate, IForceInject, IPoolableBehaviour
    {
        [Inject] public AutoscratchSignal AutoscratchSignal { get; set; }
        [Inject] public ScratchModel ScratchModel { get; set; }

        [SerializeField] private Image Foregorund;
        [SerializeField] private Material Material;
        [SerializeField] private Material UpdateMaskMaterial;
        /// <summary>
        /// Sample points in cell units, multiplied by CellSize in Awake; for example, (0.5, 0.5) in
        /// a 300-wide cell becomes (150, 150).
        /// </summary>
        [SerializeField] private List<Vector2> ScratchCompletionPoints;

        private RenderTexture Mask;
        private Material MaskMaterialInst;
        private Texture2D circleTexture;

        private int circleWidth;
        private int circleHeight;
        private Tweener fadeOutTween;

        [SerializeField] private float scratchingValueThreshold;

        private List<Vector2> scratchCompletionPixels = new List<Vector2>();
        /// <summary>
        /// Parallel to scratchCompletionPixels: 1 while a point is covered and 0 once a stamp has
        /// hit it.
        /// </summary>
        private List<float> completionPixels = new List<float>();
        private float CellSize; // cell is a square

        /// <summary>
        /// Set true when the fade-out ends; Scratch listens to it to count finished cells.
        /// </summary>
        public NotifiableValue<bool> IsScratched = new NotifiableValue<bool>(false);

        protected override void Awake()
        {
            base.Awake();

            // A per-instance copy, so setting _ClipTex on one cell does not change other cells
            // sharing the material.
            Foregorund.material = new Material(Material);

            int maskWidth = Foregorund.sprite.texture.width;
            // The brush is square, with the cover texture's width as its side.
            circleWidth = maskWidth;
            circleHeight = maskWidth;

            // The mask matches the cover texture's pixel size and has a 24-bit depth buffer.
            Mask = new RenderTexture(Foregorund.sprite.texture.width, Foregorund.sprite.texture.height, 24);

            // Taken from the width alone because cells are square; it must be set before the
            // sample points are converted.
            CellSize = Foregorund.rectTransform.sizeDelta.x;
            CalculateScratchingCompletionPixels();
            // Reset runs after the points exist, because it refills them and checks completion.
            Reset();
            GenerateCircle(circleWidth * 0.4f);

            MaskMaterialInst = new Material(UpdateMaskMaterial);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Mask.Release();
            Destroy(Mask);
            Destroy(MaskMaterialInst);
            Destroy(circleTexture);
            // Each of these objects was created in Awake, so each is destroyed here explicitly.
            Destroy(Foregorund.material);
        }

        private void ResetMask()
        {
            Graphics.SetRenderTarget(Mask);
            // Clears colour and depth, filling the mask with black, its unscratched state.
            GL.Clear(true, true, Color.black);
            Graphics.SetRenderTarget(null);
        }

        private void CalculateScratchingCompletionPixels()
        {
            foreach (var point in ScratchCompletionPoints)
            {
                var convertedPoint = new Vector2(point.x * CellSize, point.y * CellSize);
                scratchCompletionPixels.Add(convertedPoint);
                completionPixels.Add(1);
            }
        }

        private void GenerateCircle(float maxRange)
        {
            circleTexture = new Texture2D(circleWidth, circleHeight);

            //calculating the center of the circle
            Vector2 circlePoint = new Vector2(circleWidth / 2.0f, circleHeight / 2.0f);
            for (int i = 0; i < circleWidth; i++)
                for (int j = 0; j < circleHeight; j++)
                {
                    // Alpha grows with distance from the centre, normalized by maxRange and
                    // clamped, and anything inside 30% of maxRange is fully transparent. With a
                    // 200-pixel brush, maxRange is 80. A pixel 20 away gets alpha 0, one 40 away
                    // gets 0.5, and one 80 or more away gets 1.
                    float c = Mathf.Clamp01(Vector2.Distance(circlePoint, new Vector2(j, i)) / maxRange);
                    Color col = new Color(0.0f, 0.0f, 0.0f, c < 0.3f? 0.0f : c);
                    circleTexture.SetPixel(j, i, col);
                }
            // Apply uploads the pixels set above to the GPU.
            circleTexture.Apply();
        }

        private void UpdateScratchedStatus()
        {
            SetScratchingStatus();

            if (CheckIsScratched())
            {
                FadeOut();
            }
        }

        private void FadeOut()
        {
            if (fadeOutTween == null)
            {
                // Fades only the alpha to zero over half a second. The null check stops a second
                // tween from starting while one is running.
                fadeOutTween = Foregorund.DOColor(new Color(1.0f, 1.0f, 1.0f, 0f), 0.5f);
                fadeOutTween.OnComplete(OnFadeOutComplete);
            }
        }

        private void OnFadeOutComplete()
        {
            // Clearing the reference lets a later FadeOut run again.
            IsScratched.Value = true;
            fadeOutTween = null;
        }

        public void UpdateMaskInPoint(Vector2 click)
        {
            // Without a card or a reward, drags leave the cover untouched.
            if (!ScratchModel.CanScratch)
            {
                return;
            }

            var viewportSize = transform.parent.GetComponent<RectTransform>().sizeDelta;

            // The local point is scaled by the ratio of screen size to the parent's size before
            // drawing in pixel coordinates. With a 1080-wide screen and a 360-wide parent, the
            // ratio is 3. An x of 50 then becomes a rectangle starting at 148.5 that is three
            // brush widths wide.
            float viewToScreenRatioWidth = Screen.width / viewportSize.x;
            float viewToScreenRatioHeight = Screen.height / viewportSize.y;

            Rect r = new Rect((click.x * viewToScreenRatioWidth) - viewToScreenRatioWidth * 0.5f,
                (click.y * viewToScreenRatioHeight) - viewToScreenRatioHeight * 0.5f,
                circleWidth * viewToScreenRatioWidth,
                circleHeight * viewToScreenRatioHeight);

            // The mask is the active target only for this draw. The matrix is pushed and popped
            // around it so later rendering keeps its own.
            RenderTexture.active = Mask;
            GL.PushMatrix();
            GL.LoadPixelMatrix();
            Graphics.DrawTexture(r, circleTexture, MaskMaterialInst);
            GL.PopMatrix();
            RenderTexture.active = null;

            // The hit square for the sample points is 40% of the brush width.
            float posSizeWidth = circleWidth * 0.4f;

            // Subtracting the negated offset moves the point up by half the cell minus half the
            // hit square. With CellSize 300 and a 200-pixel brush, the square is 80 and the shift
            // is 110.
            click -= -new Vector2(0, CellSize / 2 - posSizeWidth / 2); 
            CheckScratchedPoint(new Rect(click, new Vector2(posSizeWidth, posSizeWidth)));

            Foregorund.material.SetTexture("_ClipTex", Mask);

            // Runs after the sample points are updated, so the completion check sees this stamp.
            UpdateScratchedStatus();
        }

        private void SetScratchingStatus()
        {
            // Only the first call changes the flag, and ScratchModel dispatches its begun signal
            // on that change.
            if (!ScratchModel.BegunScratching)
            {
                ScratchModel.BegunScratching = true;
            }
        }

        private void CheckScratchedPoint(Rect pos)
        {
            for (var index = 0; index < scratchCompletionPixels.Count; index++)
            {
                if (pos.Contains(scratchCompletionPixels[index]))
                {
                    completionPixels[index] = 0.0f;
                }
            }
        }

        private bool CheckIsScratched()
        {
            bool hasBeenCompleted = true;
            for (var index = 0; index < scratchCompletionPixels.Count; index++)
            {
                // Stops at the first point at or above the threshold; an empty point list leaves
                // the result true.
                hasBeenCompleted = completionPixels[index] < scratchingValueThreshold;

                if (!hasBeenCompleted)
                {
                    break;
                }
            }
            return hasBeenCompleted;
        }

        private void ResetAndApplyMask()
        {
            ResetMask();
            ResetCompletionPixels();
            Foregorund.material.SetTexture("_ClipTex", Mask);
            // IsScratched is recomputed rather than set to false, so it follows the refilled
            // points and the threshold.
            IsScratched.Value = CheckIsScratched();
        }

        private void ResetCompletionPixels()
        {
            for (int i = 0; i < completionPixels.Count; i++)
            {
                completionPixels[i] = 1;
            }
        }

        public void Reset()
        {
            ResetAndApplyMask();
            // Restores full opacity at once, undoing any fade.
            Foregorund.color = Color.white;
        }

        public void ResetWithAnimation()
        {
            ResetAndApplyMask();
            // Same reset as Reset, except the cover fades back in over half a second.
            Foregorund.DOColor(Color.white, 0.5f);
        }

        public void StartAfterPool()
        {
            // The autoscratch listener is attached only between StartAfterPool and OnReturnToPool.
            AutoscratchSignal.AddListener(OnAutoscratch);
        }

        public void OnReturnToPool()
        {
            AutoscratchSignal.RemoveListener(OnAutoscratch);
            Reset();
        }

        private void OnAutoscratch()
        {
            // Skips covers that are already finished and any state without a card or a reward, so
            // the fade runs only on the remaining cells.
            if (!IsScratched.Value && ScratchModel.CanScratch)
            {
                SetScratchingStatus();
                FadeOut();
            }
        }

        public void Activate()
        {
            Reset();
        }
    }
}
