// Stand-in for UnityEngine.Animator (the Unity engine is not available here).
namespace UnityEngine
{
    // No controllers exist: Play records the state it was asked for.
    public class Animator : Behaviour
    {
        public float speed = 1f;

        // The last state passed to Play.
        public string CurrentState { get; private set; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            CurrentState = stateName;
        }
    }
}
