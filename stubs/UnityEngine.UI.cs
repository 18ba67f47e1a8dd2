// A stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Button : Component
{
    public ButtonClickedEvent onClick = new();

    public class ButtonClickedEvent
    {
        Action listeners;
        public void AddListener(Action listener) => listeners += listener;
        public void Invoke() => listeners?.Invoke();
    }
}

public class Slider : Component
{
    /// <summary>
    /// A plain field, unlike Unity, which clamps a slider's value to its range.
    /// </summary>
    public float value;
}

public class Text : Component
{
    public string text = "";
}
