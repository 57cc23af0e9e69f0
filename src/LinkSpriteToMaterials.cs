/*
 * Draws the assigned sprite's texture on this object's mesh, either as a quad sized to the
 * texture's aspect ratio or as a flat disc. Update compares resource and type with the values it
 * last built for and rebuilds through InitSprite or CreateCircle when either changes. Both
 * builders copy _m into a new material, set the texture under texName and apply orderLayer as the
 * sorting order. Radius and Segments shape the disc, and NormalizeVertices scales the quad.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class LinkSpriteToMaterials : MonoBehaviour
{

    public enum Type { Rectangle,Circle}
    void Start()
    {
        // Records the starting type, so the first Update builds the starting sprite once, as a
        // quad or a disc.
        cureent_type = type;
    }
    Sprite current_texture;
    Type cureent_type;

    private void OnDestroy()
    {
        // Asks Unity to unload assets that nothing references any more; this runs every time one
        // of these components is destroyed.
        Resources.UnloadUnusedAssets();
    }
    void Update()
    {
        // current_texture starts null, so the first Update builds as soon as resource is set.
        // After that, only a different sprite triggers a rebuild.
        if (current_texture != resource)
        {
            Debug.Log("替换成功");
            if (type == Type.Circle){
                CreateCircle();
            }else if(type == Type.Rectangle){
                InitSprite();
            }

            current_texture = resource;
        }
        if (cureent_type != type)
        {
            Debug.Log("更改成功");
            if (type == Type.Circle)
            {
                CreateCircle();
            }
            else if (type == Type.Rectangle)
            {
                InitSprite();
            }
            cureent_type = type;
        }
    }


    // display inspector variables
    public Type type;
    public Sprite resource;
    public Material _m;
    public string texName = "_MainTex";
    [HideInInspector]
    public float Radius = 1f;
    [HideInInspector]
    public float InnerRadius = 0.3f;
    [HideInInspector]
    public int Segments = 60;
    [HideInInspector]
    public Vector2 pivot = Vector2.zero;
    [HideInInspector]
    public float texture_scale = 1f;
    public int orderLayer = 0;

    [ContextMenu("DestoryLinkSpriteToMaterial")]
    public void DestoryLinkSpriteToMaterial()
    {
    }
    public void InitSprite()
    {
        // Each build makes a fresh copy of _m, so the shared material itself is never changed.
        Material material = new Material(_m);
        material.SetTexture(texName, resource.texture);
        GetComponent<MeshRenderer>().material = material;

        Mesh templateMeshObj = new Mesh();
        // The longer side is halved, then divided by 10 until it is at most 10, and both sides are
        // scaled by that factor, so the aspect ratio is kept. For example 512 x 64 becomes 2.56 x 0.32.
        float side = System.Math.Max(resource.texture.width, resource.texture.height);
        var scale = NormalizeVertices(side, true) / side;
        var width = resource.texture.width * scale;
        var height = resource.texture.height * scale;
        // The vertices are bottom-left, top-right, bottom-right and top-left around the origin, so
        // the quad spans 2*width by 2*height. The UVs below pair each vertex with its texture
        // corner.
        var normalizedVertices = new[]
        {
            new Vector3(-width, -height, 0),
            new Vector3(width, height, 0),
            new Vector3(width, -height, 0),
            new Vector3(-width, height, 0)
        };
        var normalizedUv = new[]
        {
            new Vector2(0, 0),
            new Vector2(1, 1),
            new Vector2(1, 0),
            new Vector2(0, 1)
        };

        // The two triangles share the diagonal from vertex 0 to vertex 1, which together cover the
        // rectangle.
        int[] triangles = new[]
        {
            0, 1, 2,
            1, 0, 3
        };

        templateMeshObj.vertices = normalizedVertices;
        templateMeshObj.triangles = triangles;
        templateMeshObj.uv = normalizedUv;

        templateMeshObj.name = "quad";

        gameObject.GetComponent<MeshFilter>().mesh = templateMeshObj;

        GetComponent<MeshRenderer>().sortingOrder = orderLayer;
        Debug.Log("sortingOrder set on " + GetComponent<MeshRenderer>().sortingOrder);
    }
    public void CreateCircle()
    {
        Material material = new Material(_m);
        material.SetTexture(texName, resource.texture);
        GetComponent<MeshRenderer>().material = material;

        GetComponent<MeshRenderer>().sortingOrder = orderLayer;
        gameObject.GetComponent<MeshFilter>().mesh = CreateMesh(Radius, Segments);
    }

    Mesh CreateMesh(float radius, int segments)
    {
        // The fan has a centre vertex plus Segments rim vertices. The Radius and Segments fields
        // place the vertices, while the radius and segments parameters size the triangles and the
        // UVs. These agree because CreateCircle passes the fields.
        int nbVertices = Segments + 1;
        Vector3[] vertices = new Vector3[nbVertices];

        float _2pi = 360;
        // Mathf.Deg2Rad is π/180, so deg starts at one full turn in radians.
        float deg = Mathf.Deg2Rad * _2pi;

        //顶点四面体的顶点，向量公式，deg弧度，即为圆心角
        float deg_seg = deg / Segments;
        vertices[0] = new Vector3(0, 0, 0);
        for (int i = 1; i < nbVertices; i++)
        {
            //以（0,0,0）为圆心的余弦，正弦
            float cos = Mathf.Cos(deg);
            float sin = Mathf.Sin(deg);
            vertices[i] = new Vector3(Radius * cos, Radius * sin, 0);
            // The angle steps down from 2π, so the rim runs clockwise from (Radius, 0). With
            // Segments 4 the rim is (R,0), (0,-R), (-R,0), (0,R).
            deg -= deg_seg;
        }
        //三角面个数=认为设定的弧度个数*3
        int nbTriangles = segments * 3;
        int[] triangles = new int[nbTriangles];

        int vert = 0;
        int idx = 1;
        // Each pass writes one triangle (0, idx, idx+1). On the last pass idx+1 points one past
        // the final vertex, which the lines below overwrite.
        while (vert <= nbTriangles - 1)
        {
            /*
            挨个生成一组三角面：
            首先是中心坐标，然后是该坐标，然后是新获取的下一位坐标
            */
            triangles[vert] = 0;
            triangles[vert + 1] = idx;
            triangles[vert + 2] = idx + 1;

            vert += 3;
            idx++;
        }
        //将数组最后一位的指向的点变为起始顶点，即一个封闭的面
        triangles[nbTriangles - 3] = 0;
        triangles[nbTriangles - 2] = nbVertices - 1;
        triangles[nbTriangles - 1] = 1;


        Vector2[] uv = new Vector2[nbVertices];
        for (int i = 0; i < nbVertices; i++)
        {
            // Maps x and y from [-radius, radius] to [0,1], so the centre samples the middle of
            // the texture and the disc shows the texture's inscribed circle.
            uv[i] = new Vector2(vertices[i].x / radius / 2f + 0.5f, vertices[i].y / radius / 2f + 0.5f);
        }
        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.uv = uv;
        mesh.RecalculateNormals();

        return mesh;

    }


    /// <summary>
    /// Halves only on the first call, when Fixed is true, then divides by 10 while the value is
    /// above 10. For example, 64 becomes 32 and then 3.2, and 16 becomes 8.
    /// </summary>
    float NormalizeVertices(float value, bool Fixed = true)
    {
        float va = value;
        if(Fixed){
            va /=2;
        }
        if(va > 10){
            va /= 10;
            return NormalizeVertices(va, false);
        }
        return va;
    }
}
