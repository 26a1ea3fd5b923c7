// Stand-in for Unity's assets and rendering components (Animation, Canvas, Texture2D, Sprite):
// not Unity's code. There is no art: a clip that no asset supplies is a placeholder 1 s long.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip
    {
        public float length = 1f;
    }

    public class AnimationState
    {
        public float time;
        public float normalizedTime;
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        private string m_playing;

        public bool isPlaying { get { return m_playing != null; } }

        /// <summary>
        /// In this stub an unknown name gets a new state, while Unity returns null.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!m_states.ContainsKey(name))
                {
                    m_states[name] = new AnimationState();
                }
                return m_states[name];
            }
        }

        public bool IsPlaying(string name)
        {
            return m_playing == name;
        }

        public bool Play()
        {
            return Play("");
        }

        public bool Play(string name)
        {
            m_playing = name;
            return true;
        }

        public void Stop()
        {
            m_playing = null;
        }

        public void Rewind()
        {
            foreach (AnimationState state in m_states.Values)
            {
                state.time = 0;
                state.normalizedTime = 0;
            }
        }

        public void Sample()
        {
        }

        /// <summary>
        /// Any name gives a new clip here, while Unity returns null when no clip of that name is
        /// held.
        /// </summary>
        public AnimationClip GetClip(string name)
        {
            return new AnimationClip();
        }
    }

    public class Canvas : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        internal byte[] m_data;

        public byte[] GetRawTextureData()
        {
            return m_data;
        }
    }

    public class Sprite : Object
    {
    }
}
