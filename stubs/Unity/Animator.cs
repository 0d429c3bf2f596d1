// Stand-in for Unity's Animator (UnityEngine): parameters, layer weights and layer 0's state, each state a one-second clip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state, float normalizedTime) { this.state = state; this.normalizedTime = normalizedTime; }

        public float normalizedTime { get; }
        public int shortNameHash { get { return state == null ? 0 : state.GetHashCode(); } }
        public bool IsName(string name) { return state != null && (name == state || name == "Base Layer." + state); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<int, float> weights = new Dictionary<int, float>();
        string defaultState, state;
        float startTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        // Each change makes a new dictionary, so a copy made by Instantiate never shares later changes.
        public void SetInteger(string name, int value) { ints = new Dictionary<string, int>(ints) { [name] = value }; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }

        // Layer 0 always weighs 1; other layers start at 0.
        public void SetLayerWeight(int layer, float weight) { weights = new Dictionary<int, float>(weights) { [layer] = weight }; }
        public float GetLayerWeight(int layer) { return weights.TryGetValue(layer, out float w) ? w : layer == 0 ? 1f : 0f; }

        // The first state given is the default, to which every other state returns after its second.
        public void Play(string stateName)
        {
            if (defaultState == null) defaultState = stateName;
            state = stateName;
            startTime = Time.time;
        }

        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (state != defaultState && Time.time - startTime >= 1f)
            {
                state = defaultState;
                startTime += 1f;
            }
            return new AnimatorStateInfo(state, Time.time - startTime);
        }
    }
}
