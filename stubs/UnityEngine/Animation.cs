// Stand-in for Unity's animation and navigation: Animator with host-given states that run their
// StateMachineBehaviours, the legacy Animation's clips, and NavMeshAgent moving straight to its goal.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        class State
        {
            public string name, next, repeatWhile;
            public float length;
            public List<StateMachineBehaviour> behaviours;
        }

        Dictionary<string, State> states = new Dictionary<string, State>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        State current = Empty("Idle");
        string pending;
        float time;

        /// <summary>Host: a state of this length, followed by next, repeating while the bool repeatWhile is true.</summary>
        public void AddState(string name, float length, string next, string repeatWhile, params StateMachineBehaviour[] behaviours)
        {
            states[name] = new State { name = name, length = length, next = next ?? "Idle", repeatWhile = repeatWhile, behaviours = behaviours.ToList() };
        }

        /// <summary>Host: the state running now.</summary>
        public string CurrentState { get { return current.name; } }

        /// <summary>Taken up at the animator's next step, as in Unity.</summary>
        public void Play(string state) { pending = state; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }

        internal override Component Clone()
        {
            var a = (Animator)base.Clone();
            a.bools = new Dictionary<string, bool>();
            a.states = states.Values.Select(s => new State
            {
                name = s.name, next = s.next, repeatWhile = s.repeatWhile, length = s.length,
                behaviours = s.behaviours.Select(b => (StateMachineBehaviour)b.CloneObject()).ToList()
            }).ToDictionary(s => s.name);
            return a;
        }

        /// <summary>A state the host gave nothing for: it runs no behaviour and never ends.</summary>
        static State Empty(string name)
        {
            // Playing an unknown state name here silently enters an empty state that never ends;
            // Unity warns that the state could not be found and keeps the current one.
            return new State { name = name, length = float.PositiveInfinity, behaviours = new List<StateMachineBehaviour>() };
        }

        State Find(string name) { return states.TryGetValue(name, out var s) ? s : Empty(name); }

        void Enter(State s)
        {
            var old = current;
            current = s;
            time = 0;
            foreach (var b in old.behaviours) b.OnStateExit(this, new AnimatorStateInfo(), 0);
            if (current == s) foreach (var b in s.behaviours) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
        }

        internal void Advance(float dt)
        {
            if (pending != null)
            {
                var name = pending;
                pending = null;
                Enter(Find(name));
                return;
            }
            time += dt;
            if (time < current.length) return;
            Enter(current.repeatWhile != null && GetBool(current.repeatWhile) ? current : Find(current.next));
        }
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        /// <summary>Host: the clip playing now, or null.</summary>
        public string Playing { get; private set; }

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
        public AnimationClip GetClip(string name) { return clips.TryGetValue(name, out var c) ? c : null; }
        public void CrossFade(string name) { Playing = name; }
        public void Stop() { Playing = null; }

        internal override Component Clone()
        {
            var a = (Animation)base.Clone();
            a.clips = new Dictionary<string, AnimationClip>(clips);
            return a;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 goal;
        bool going;
        public float speed = 3.5f, stoppingDistance;

        public Vector3 destination
        {
            get { return going ? goal : transform.position; }
            set { goal = value; going = true; }
        }

        internal void Advance(float dt)
        {
            if (!going) return;
            var to = destination - transform.position;
            float d = to.magnitude;
            if (d <= stoppingDistance || d < 1e-4f) return;
            // The agent slides straight at its goal at constant speed, through walls and
            // colliders; Unity's agent follows a path on the baked NavMesh with acceleration and
            // turning.
            transform.position += to / d * System.Math.Min(speed * dt, d - stoppingDistance);
        }
    }
}
