// Stand-in for UnityEngine.Sprite, Shader, Material and Gizmos (the Unity engine is not available here).
namespace UnityEngine
{
    // Art is blank: these carry only a name.
    public class Sprite : Object
    {
        internal Sprite() { }
    }

    public class Shader : Object
    {
        Shader(string name) { m_name = name; }
        public static Shader Find(string name) => new Shader(name);
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            m_name = shader?.name ?? "";
        }

        public Shader shader { get; set; }
    }

    // There is no renderer: gizmos are accepted and not drawn.
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
