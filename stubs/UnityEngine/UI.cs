// Stand-in for the Unity engine's UI: texts, images and buttons, with only the members that the
// game's scripts and the host call.
using System;

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A click of the user: does nothing while the button is not interactable.</summary>
        public void Click() {
            if (interactable) Engine.Guard(onClick.Invoke);
        }

        public class ButtonClickedEvent {
            Action calls;
            public void AddListener(Action call) { calls += call; }
            public void Invoke() { calls?.Invoke(); }
        }
    }
}
