// Stand-in for the Unity engine, not the engine itself: the slider and the text that src/ and play/ use. It
// draws nothing; play/ shows their values as text.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float minValue;
        public float maxValue = 1;
        public readonly SliderEvent onValueChanged = new SliderEvent();
        float current;

        /// <summary>
        /// Kept between minValue and maxValue; a change calls the listeners.
        /// </summary>
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v != current)
                {
                    current = v;
                    onValueChanged.Invoke(v);
                }
            }
        }

        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call)
            {
                listeners.Add(call);
            }

            internal void Invoke(float value)
            {
                foreach (Action<float> call in listeners)
                {
                    call(value);
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}
