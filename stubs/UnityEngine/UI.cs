// Stand-in for Unity's engine API: UnityEngine.UI components holding plain values, with real click and value events.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
        public void SetNativeSize()
        {
            if (sprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        string content = "";
        public virtual string text { get { return content; } set { content = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        /// <summary>
        /// Width is estimated as the longest line's character count times fontSize times 0.5, so
        /// "abc\nde" at size 14 gives 21, whereas Unity measures the font's glyphs.
        /// </summary>
        public float preferredWidth { get { var w = 0; foreach (var line in content.Split('\n')) w = Math.Max(w, line.Length); return w * fontSize * 0.5f; } }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>()) if (g.enabled && !g.interactable) return false;
            return true;
        }
    }

    /// <summary>
    /// Only submit events press it here, while Unity's Button also reacts to pointer clicks.
    /// </summary>
    public class Button : Selectable, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        void Press() { if (IsActive() && IsInteractable()) onClick.Invoke(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    public class Toggle : Selectable, ISubmitHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get { return on; }
            set { if (on != value) { on = value; onValueChanged.Invoke(value); } }
        }
        void Flip() { if (IsActive() && IsInteractable()) isOn = !isOn; }
        public virtual void OnSubmit(BaseEventData eventData) { Flip(); }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        RectTransform View { get { return viewport ?? transform as RectTransform; } }
        public float horizontalNormalizedPosition
        {
            get
            {
                float hidden = content.rect.width - View.rect.width;
                return hidden <= 0f ? 0f : Mathf.Clamp01((View.rect.xMin - content.anchoredPosition.x - content.rect.xMin) / hidden);
            }
            set
            {
                float hidden = Math.Max(0f, content.rect.width - View.rect.width);
                content.anchoredPosition = new Vector2(View.rect.xMin - value * hidden - content.rect.xMin, content.anchoredPosition.y);
            }
        }
    }

    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth { get; set; } = -1;
    }

    public static class LayoutUtility
    {
        public static float GetPreferredWidth(RectTransform rect)
        {
            var e = rect.GetComponent<LayoutElement>();
            if (e != null && e.enabled && e.preferredWidth >= 0) return e.preferredWidth;
            var t = rect.GetComponent<Text>();
            return t != null && t.enabled ? t.preferredWidth : 0;
        }
    }

    /// <summary>
    /// Layout groups do nothing here: children are not arranged and GetPreferredWidth gives them 0,
    /// whereas Unity's groups place their children and report sizes computed from them.
    /// </summary>
    public abstract class LayoutGroup : UIBehaviour { }
    public class HorizontalLayoutGroup : LayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
    }
}
