// Stand-in for UnityEngine.Random (the Unity engine is not available here).
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_random = new System.Random();

        // The max is excluded, as in Unity's int overload.
        public static int Range(int minInclusive, int maxExclusive)
            => maxExclusive <= minInclusive ? minInclusive : s_random.Next(minInclusive, maxExclusive);
    }
}
