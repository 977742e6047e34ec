/*
 * Builds a decorative cluster. Start tints a copy of the material by scene theme and spawns
 * Gen_Z_In_4 children at random sizes, positions and tilts. It then merges all child meshes,
 * including its own, into one mesh in its local space. The source renderers are hidden and every
 * child except those named Particle is destroyed. Awake must run first, because it picks the
 * material and the child count: 4 on full graphics, 3 on low.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class Gen_Z_In_3 : MonoBehaviour 
{
    public GameObject Gen_Z_In_4;
    public Material matGz;
    public Material matGzLow;
    Material matGzA;
    int qtGraph;
    void Awake()
    {
        if (PlayerPrefs.GetInt("GraphicsCh") == 0)
        {
            qtGraph = 4;
            matGzA = new Material(matGz);
        }
        else
        {
            qtGraph = 3;
            matGzA = new Material(matGzLow);
        }
    }
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "main" || SceneManager.GetActiveScene().name == "menu" || SceneManager.GetActiveScene().name == "main_2d" || SceneManager.GetActiveScene().name == "menu_2d")
        {
            matGzA.color = new Color(45f / 255f, 78f / 255f, 107f / 255f, UnityEngine.Random.Range(0.6f, 0.9f)) * UnityEngine.Random.Range(0.8f, 1.01f);
        }
        if (SceneManager.GetActiveScene().name == "main_wb" || SceneManager.GetActiveScene().name == "menu_wb" || SceneManager.GetActiveScene().name == "main_wb_2d" || SceneManager.GetActiveScene().name == "menu_wb_2d")
        {
            float grey = UnityEngine.Random.Range(0.09f, 0.15f);
            matGzA.color = new Color(grey, grey, grey, UnityEngine.Random.Range(0.75f, 0.95f));
        }
        if (SceneManager.GetActiveScene().name == "main_color" || SceneManager.GetActiveScene().name == "menu_color" || SceneManager.GetActiveScene().name == "main_color_2d" || SceneManager.GetActiveScene().name == "menu_color_2d")
        {
            matGzA.color = UnityEngine.Random.ColorHSV(0.0f, 1f, 0.3f, 0.3f, 0.3f, 0.3f, 0.7f, 0.8f);
        }
        GetComponent<Renderer>().material = matGzA;
        for (int ch = 0; ch < qtGraph; ch++)
        {
            GameObject child = Instantiate(Gen_Z_In_4);
            child.transform.parent = transform;
            float childScale = UnityEngine.Random.Range(0.05f, 0.65f);
            child.transform.localScale = Vector3.one * childScale;
            int spread = 9;
            // Bigger children get a narrower range. Scale 0.5 allows ±4.5, which the 0.1 factor
            // below turns into ±0.45 local units.
            float offsetY = UnityEngine.Random.Range(-spread + spread * childScale, spread - spread * childScale);
            float offsetX = UnityEngine.Random.Range(-spread + spread * childScale, spread - spread * childScale);
            float offsetZ = UnityEngine.Random.Range(-spread + spread * childScale, spread - spread * childScale);
            child.transform.localPosition = new Vector3(offsetX * 0.1f, offsetY * 0.1f, offsetZ * 0.1f);
            int tilt = UnityEngine.Random.Range(-15, 15);
            // The same angle, -15 to 14, is used on all three axes.
            child.transform.localRotation = Quaternion.Euler(tilt, tilt, tilt);
        }
        // GetComponentsInChildren includes this object, so its own mesh is combined too.
        // worldToLocal times each localToWorld expresses every mesh in this object's space.
        Matrix4x4 toLocal = transform.worldToLocalMatrix;
        MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[filters.Length];
        for (int i = 0; i < filters.Length; i++)
        {
            if (filters[i].sharedMesh != null)
            {
                combine[i].mesh = filters[i].sharedMesh;
            }
            combine[i].transform = toLocal * filters[i].transform.localToWorldMatrix;
            filters[i].GetComponent<Renderer>().enabled = false;
        }
        GetComponent<MeshFilter>().mesh = new Mesh();
        GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        // The loop disabled this object's own renderer along with the children's, so it is
        // re-enabled to show the merged mesh.
        gameObject.GetComponent<Renderer>().enabled = true;
        foreach (Transform child in transform)
        {
            if (child.gameObject.name != ("Particle"))
            { Destroy(child.gameObject); }
        }
    }
}
