// Stand-in for the engine's UI (UnityEngine.UI, UnityEngine.EventSystems) and TextMeshPro
// (TMPro.TextMeshPro): components that hold their state; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        internal float alpha = 1f;
        /// <summary>The fade ends at once: there is no renderer to animate it.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1f;
        float current;
        /// <summary>
        /// Setting the value only clamps it; no change event is raised, unlike Unity's Slider,
        /// which invokes onValueChanged.
        /// </summary>
        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 delta;
    }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace TMPro
{
    public class TMP_TextInfo
    {
        public int characterCount;
    }

    public class TextMeshPro : UnityEngine.Behaviour
    {
        public string text = "";
        public int maxVisibleCharacters = 99999;
        /// <summary>
        /// ForceMeshUpdate sets characterCount to the raw text length, so rich text tags count as
        /// characters, unlike TextMeshPro, which leaves tags out.
        /// </summary>
        public TMP_TextInfo textInfo = new TMP_TextInfo();
        /// <summary>Counts the text's characters, as the mesh would hold them.</summary>
        public void ForceMeshUpdate() { textInfo.characterCount = text == null ? 0 : text.Length; }
    }
}
