// Stand-in for UnityEngine.UI / EventSystems / Events (engine): UI components hold values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract partial class UnityEventBase { }

    public partial class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public partial class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public partial class UIBehaviour : MonoBehaviour { }

    public partial class BaseEventData { }
    public partial class PointerEventData : BaseEventData { }

    public static partial class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (h, d) => h.OnPointerDown((PointerEventData)d); } }
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (h, d) => h.OnPointerUp((PointerEventData)d); } }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            bool any = false;
            foreach (var c in target.GetComponents<T>())
            {
                var b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled) continue;
                any = true;
                EngineLoop.Guard(() => functor(c, eventData));
            }
            return any;
        }
    }
}

namespace UnityEngine.UI
{
    using Events;
    using EventSystems;

    public abstract partial class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        /// <summary>
        /// Stays null until set in this stub, unlike Unity, whose getter returns the default
        /// material when none was assigned.
        /// </summary>
        public Material material { get; set; }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
    public abstract partial class MaskableGraphic : Graphic { }

    public partial class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public int resizeTextMaxSize { get; set; } = 40;
    }

    public partial class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height); }
    }

    public partial class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public partial class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// The pointer data is ignored here, so any click counts, while Unity's Button reacts only
        /// to a left-button click.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public partial class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get { return on; }
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) isOn = !isOn; }
    }

    public partial class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float current;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public float value
        {
            get { return current; }
            set
            {
                float v = Math.Max(minValue, Math.Min(maxValue, value));
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public partial class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        string current = "";
        Text shown;
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public Text textComponent
        {
            get
            {
                // Reading this with nothing assigned builds a child Text object in this stub,
                // unlike Unity, which returns null until a text component is set.
                if (shown == null)
                {
                    var go = new GameObject("Text");
                    go.transform.SetParent(transform, false);
                    shown = go.AddComponent<Text>();
                    shown.text = current;
                }
                return shown;
            }
            set { shown = value; }
        }
        public string text
        {
            get { return current; }
            set
            {
                string v = value ?? "";
                if (v == current) return;
                current = v;
                if (shown != null) shown.text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public partial class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        /// <summary>
        /// A plain stored number in this stub, unlike Unity, where it is derived from where content
        /// sits in the viewport and setting it moves the content.
        /// </summary>
        public float verticalNormalizedPosition { get; set; }
    }

    public partial class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        int current;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public int value
        {
            get { return current; }
            set
            {
                int v = Math.Max(0, Math.Min(options.Count - 1, value));
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
        public void AddOptions(List<string> texts) { foreach (var t in texts) options.Add(new OptionData(t)); }
        public void ClearOptions() { options.Clear(); current = 0; }
    }
}
