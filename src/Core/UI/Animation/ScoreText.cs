/*
 * Counts a label up from 0 to Value over Duration seconds, with PostText after the number. At the
 * end it takes EndColor when ChangeColor is set and sends NextAnimation up to its screen, so the
 * screen's reveal goes on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Core.UI.Animation
{
    public class ScoreText : MonoBehaviour
    {
        public float Duration = 1f;

        public int Value { get; set; }
        public string PostText { get; set; }
        public Color EndColor { get; set; }
        public bool ChangeColor { get; set; }

        private Text _text;
        private float _elapsed;
        private bool _playing;

        public void Play()
        {
            _text = GetComponent<Text>();
            _elapsed = 0f;
            _playing = true;
            Show(0);
        }

        private void Update()
        {
            if (!_playing)
            {
                return;
            }
            _elapsed += Time.deltaTime;
            if (_elapsed < Duration)
            {
                Show((int)(Value * _elapsed / Duration));
                return;
            }
            _playing = false;
            Show(Value);
            if (ChangeColor)
            {
                _text.color = EndColor;
            }
            SendMessageUpwards("NextAnimation");
        }

        private void Show(int value)
        {
            _text.text = value + PostText;
        }
    }
}
