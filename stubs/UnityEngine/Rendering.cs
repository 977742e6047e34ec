// A stand-in for the Unity engine: cameras, renderers, meshes, materials and the screen. Nothing is
// drawn; each keeps what the scripts set on it.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];

        internal static Mesh UnitCube()
        {
            Mesh mesh = new Mesh { vertices = new Vector3[8] };
            for (int i = 0; i < 8; i++)
                mesh.vertices[i] = new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f);
            return mesh;
        }

        // This mesh becomes all the given meshes, each put through its matrix.
        public void CombineMeshes(CombineInstance[] combine)
        {
            var all = new System.Collections.Generic.List<Vector3>();
            foreach (CombineInstance part in combine)
                foreach (Vector3 vertex in part.mesh.vertices)
                    all.Add(part.transform.MultiplyPoint(vertex));
            vertices = all.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public class Renderer : Component
    {
        public Material material;
        public Material sharedMaterial => material;
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public enum RenderingPath { VertexLit = 0, Forward = 1 }

    public class Camera : Behaviour
    {
        public Rect pixelRect;
        public RenderingPath renderingPath = RenderingPath.Forward;
        public bool allowMSAA = true;
        public float[] layerCullDistances = new float[32];
    }

    // Its size at the start is set by Engine.Reset.
    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        // Nothing to draw a cursor on here.
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
    }

    // Set at the start by Engine.Reset.
    public static class RenderSettings
    {
        public static Material skybox;
        public static Color fogColor;
    }
}
