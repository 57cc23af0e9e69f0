/*
 * Loads encoded image bytes into Unity textures and attaches them to sprites, sprite renderers and
 * mesh renderers; it also packs, scales, saves and captures textures. Several mesh overloads
 * replace the object's mesh with a fresh four-vertex quad sized from its existing vertices, then
 * set the texture on its material. Several binding paths also switch the material to the
 * Sprites/Default shader. Byte inputs always go through Texture2D.LoadImage, which resizes the
 * texture to the decoded image, so the sizes given to the Texture2D constructors do not limit the
 * result.
 */
using System.IO;
using UnityEngine;


public class LoadTexture
{
    //readTexture
    public static byte[] ReadTextureBytes(string path)
    {
       return File.ReadAllBytes(path);
    }


    //BindTexture
    public static void BindTexture(Sprite sprite, byte[] data)
    {
        // Decodes into the sprite's existing texture in place, so anything else sharing that
        // texture changes too; the sprite's rect is not rebuilt here.
        sprite.texture.LoadImage(data);  
    }
    //BindSpriteRenderer
   

    public static void BindTexture(SpriteRenderer sprite, byte[] data)
        {


        // The 100x100 size is only a placeholder: LoadImage resizes the texture to the decoded
        // image, and the sprite rect below uses those new dimensions with a centered pivot.
        Texture2D texture = new Texture2D(100, 100);
        texture.LoadImage(data);
        // A sprite renderer draws its sprite's texture, so the image goes in as a new sprite.
        sprite.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        sprite.material.shader = Shader.Find("Sprites/Default");
    }
    //BindMeshRenderer  standard

    public static void BindMeshRenderer(MeshRenderer renderer, byte[] data)
    {
        Texture2D texture2d = new Texture2D(100, 100);
        texture2d.LoadImage(data);
        renderer.materials[0].mainTexture = texture2d ;
        renderer.material.shader = Shader.Find("Sprites/Default");
    }

    public static void BindMeshRenderer(MeshRenderer renderer, Texture2D texture2d)
    {
        renderer.materials[0].mainTexture = texture2d;
        renderer.material.shader = Shader.Find("Sprites/Default");

    }

    //BindMeshRenderer custom
    public static void BindMeshRenderer( GameObject obj, byte[] data)
    {
        // Reads ve[0] and, on the one-sided path, ve[1], so the existing mesh needs at least two
        // vertices. Their absolute coordinates become the half-width and half-height of the new
        // quad. Example: ve[0] = (-0.5, -0.3) gives corners (±0.5, ±0.3) in the order bottom-left,
        // top-left, top-right, bottom-right.
        Vector3[] ve = obj.GetComponent<MeshFilter>().mesh.vertices;

        //UI布局类型的网格顶点为{(-1,-1),(-1,1),(1,1),(1,-1)}
        float x;
        float y;
      
       
        x = (ve[0].x < 0 ? -ve[0].x : ve[0].x);
        y = (ve[0].y < 0 ? -ve[0].y : ve[0].y);

        Vector3[] addVect = new Vector3[4]
  {
      new Vector3(-x,-y,0),
      new Vector3(-x,y,0),
      new Vector3(x,y,0),
      new Vector3(x,-y,0)
  };

        // A first vertex whose x rounds to 0.0 makes the quad span from 0 to x on one side only.
        // Example: ve[0] = (0.02, -1) and ve[1] = (2, 1) rounds to 0; since ve[1].x > 0, the quad
        // covers x from 0 to 2 and y from -1 to 1.
        if (System.Math.Abs(System.Math.Round( ve[0].x, 1))==0)
        {
            x = (ve[1].x < 0 ? -ve[1].x : ve[1].x);
            y = (ve[1].y < 0 ? -ve[1].y : ve[1].y);


            if (ve[1].x> 0)
            {
                addVect = new Vector3[4]
        {
            new Vector3(0,-y,0),
            new Vector3(0,y,0),
            new Vector3(x,y,0),
            new Vector3(x,-y,0)
        };

            }else
            {
                addVect = new Vector3[4]
      {
            new Vector3(-x,-y,0),
            new Vector3(-x,y,0),
            new Vector3(0,y,0),
            new Vector3(0,-y,0)
      };
            }

           

        }



              // Each UV corner matches the vertex at the same index, so the whole image is spread
              // once over the quad without flipping.
              Vector2[] addUV = new Vector2[4]
          {
             //纠正图片的拉伸倾斜求其真实的uv坐标值
             //因为这是一个比较特殊的图片，边缘非常不规则，所以我建议制作时，将整个图片做成透明
             //然后可以找到覆盖图片的最小矩形
             //通过矩形定位来做uv
             new Vector2(0,0),
             new Vector2(0,1),
             new Vector2(1,1),
             new Vector2(1,0)
          };


            // The two triangles share vertices 0 and 2, splitting the quad along its bottom-left
            // to top-right diagonal.
            int[] triangles = new int[6]
          {
             //纠正三角形定位点的方向角度使之能够存储图片
             0,2,1,
             0,3,2
          };
            //为更改好的网格参数定义网格对象
            Mesh m_mesh = new Mesh();
        //添加网格的顶点数据回去
        m_mesh.vertices = addVect;
        //添加UV数据回去
        m_mesh.uv = addUV;
        //添加三角定位点的方向角度
        m_mesh.triangles = triangles;

        //3.2版本之后便捷式的更改网格
        obj.GetComponent<MeshFilter>().mesh = m_mesh;

        Renderer renderer = obj.GetComponent<MeshRenderer>();


        

        Texture2D texture2d = new Texture2D(Screen.width, Screen.height);
        
        texture2d.LoadImage(data);


        renderer.material.mainTexture = texture2d;
        renderer.material.shader = Shader.Find("Sprites/Default");

    }

    /// <summary>
    /// Builds the same quad as the byte overload but keeps the material's current shader and only
    /// sets _MainTex.
    /// </summary>
    public static void BindMeshRenderer(GameObject obj, Texture2D texture)
    {
        Vector3[] ve = obj.GetComponent<MeshFilter>().mesh.vertices;

        //UI布局类型的网格顶点为{(-1,-1),(-1,1),(1,1),(1,-1)}
        float x;
        float y;


        x = (ve[0].x < 0 ? -ve[0].x : ve[0].x);
        y = (ve[0].y < 0 ? -ve[0].y : ve[0].y);

        Vector3[] addVect = new Vector3[4]
  {
      new Vector3(-x,-y,0),
      new Vector3(-x,y,0),
      new Vector3(x,y,0),
      new Vector3(x,-y,0)
  };

        if (System.Math.Abs(System.Math.Round(ve[0].x, 1)) == 0)
        {
            x = (ve[1].x < 0 ? -ve[1].x : ve[1].x);
            y = (ve[1].y < 0 ? -ve[1].y : ve[1].y);


            if (ve[1].x > 0)
            {
                addVect = new Vector3[4]
        {
            new Vector3(0,-y,0),
            new Vector3(0,y,0),
            new Vector3(x,y,0),
            new Vector3(x,-y,0)
        };

            }
            else
            {
                addVect = new Vector3[4]
      {
            new Vector3(-x,-y,0),
            new Vector3(-x,y,0),
            new Vector3(0,y,0),
            new Vector3(0,-y,0)
      };
            }



        }



        Vector2[] addUV = new Vector2[4]
    {
             //纠正图片的拉伸倾斜求其真实的uv坐标值
             //因为这是一个比较特殊的图片，边缘非常不规则，所以我建议制作时，将整个图片做成透明
             //然后可以找到覆盖图片的最小矩形
             //通过矩形定位来做uv
             new Vector2(0,0),
             new Vector2(0,1),
             new Vector2(1,1),
             new Vector2(1,0)
    };


        int[] triangles = new int[6]
      {
             //纠正三角形定位点的方向角度使之能够存储图片
             0,2,1,
             0,3,2
      };
        //为更改好的网格参数定义网格对象
        Mesh m_mesh = new Mesh();
        //添加网格的顶点数据回去
        m_mesh.vertices = addVect;
        //添加UV数据回去
        m_mesh.uv = addUV;
        //添加三角定位点的方向角度
        m_mesh.triangles = triangles;

        //3.2版本之后便捷式的更改网格
        obj.GetComponent<MeshFilter>().mesh = m_mesh;

       

        Renderer renderer = obj.GetComponent<MeshRenderer>();

        //设置着色器中固定好的属性变量
        renderer.material.SetTexture("_MainTex", texture);

    }


    /// <summary>
    /// Copies the renderer's material with the Material copy constructor, sets the texture on the
    /// copy and assigns it back. The quad is always centered on the origin from ve[0], with no
    /// one-sided case.
    /// </summary>
    public static void BindMeshRenderer2(GameObject obj, Texture2D texture)
    {
        //获取该物体上的渲染组件

        Material material = new Material(obj.GetComponent<MeshRenderer>().material);

     
        //获取该物体上的网格
        Vector3[] ve = obj.GetComponent<MeshFilter>().mesh.vertices;

        float x;
        float y;

        x = (ve[0].x < 0 ? -ve[0].x : ve[0].x);
        y = (ve[0].y < 0 ? -ve[0].y : ve[0].y);

        // This vertex order differs from the other overloads; addUV and triangles below are written
        // for this order.
        Vector3[] addVect = new Vector3[4]
     {
          new Vector3(-x,-y,0),
          new Vector3(x,y,0),
          new Vector3(x,-y,0),
          new Vector3(-x,y,0)

     };



        Vector2[] addUV = new Vector2[4]
        {
           //纠正图片的拉伸倾斜求其真实的uv坐标值

           //因为这是一个比较特殊的图片，边缘非常不规则，所以我建议制作时，将整个图片做成透明
           //然后可以 找到覆盖图片的外包围矩形
           //通过矩形定位来做uv
           new Vector2(0,0),
           new Vector2(1,1),
           new Vector2(1,0),
           new Vector2(0,1)
        };


        // With this vertex order, triangles 0,1,2 and 1,0,3 split the quad along the diagonal from
        // vertex 0 (bottom-left) to vertex 1 (top-right).
        int[] triangles = new int[6]
        {
 
           //纠正三角形定位点的方向角度使之能够存储图片
           0,1,2,
           1,0,3
        };

        //为更改好的网格参数定义网格对象
        Mesh m_mesh = new Mesh();
        //添加网格的顶点数据回去
        m_mesh.vertices = addVect;
        //添加UV数据回去
        m_mesh.uv = addUV;
        //添加三角定位点的方向角度
        m_mesh.triangles = triangles;

        //3.2版本之后便捷式的更改网格
        obj.GetComponent<MeshFilter>().mesh = m_mesh;

        MeshRenderer renderer = obj.GetComponent<MeshRenderer>();

        //设置着色器中固定好的属性变量
        material.SetTexture("_MainTex", texture);
        renderer.material = material;
    }



    //byte[] to Texture
    public static Texture2D GetToBytes(byte[] datas)
    {
        Texture2D texture2d = new Texture2D(1, 1);
        texture2d.LoadImage(datas);
        return texture2d;
    }


    public static void BindMeshRenderer(SpriteRenderer sprite, MeshRenderer renderer, byte[] data)
    {
        BindTexture(sprite, data);
       

        // BindTexture has just given the sprite a new texture. Loading the same bytes into it and
        // handing it to the mesh renderer makes both renderers share one Texture2D.
        Texture2D texture2 = sprite.sprite.texture;
        texture2.LoadImage(data);

        renderer.material.mainTexture = texture2;
        renderer.material.shader = Shader.Find("Sprites/Default");
    }


   
    /// <summary>
    /// 保存文件
    /// </summary>
    public  static void SaveTextureToLocal(string path, Texture2D texture)
    {
        // EncodeToPNG needs a readable texture, and WriteAllBytes overwrites any file already at
        // path.
        File.WriteAllBytes(path, texture.EncodeToPNG());
        Debug.Log("write file to: " + path);
    }

    /// <summary>
    /// 切割图片拼接器
    /// </summary>
    public static Texture2D PackAtlas(Texture2D[] textures, int padding,string combineName ="pickup.png")
    {
        // Places the textures left to right along the bottom row, each followed by padding
        // columns. Width is the sum of widths plus one padding per texture, and height is the
        // tallest texture. x[i] is the start column of texture i. Example: widths 64 and 32 with
        // padding 2 give x = {0, 66, 100} and a 100-pixel-wide atlas.
        int atlasWidth = 0;
        int atlasHeight = 0;
        int[] x = new int[textures.Length + 1];
        int[] y = new int[textures.Length + 1];
        for (int i = 0; i < textures.Length; i++)
        {
            atlasWidth += textures[i].width;
            atlasWidth += padding;
            atlasHeight = textures[i].height > atlasHeight ? textures[i].height : atlasHeight;
            x[i + 1] = atlasWidth;
            y[i + 1] = atlasHeight;
        }

        for (int i = 0; i < textures.Length; i++)
        {
            Debug.Log(x[i + 1]);
        }


        Texture2D atlas = new Texture2D(atlasWidth, atlasHeight);

        int index = 0;
        // Every pixel is first set to transparent white, so the padding and the space above
        // shorter textures stay transparent.
        for (int row = 0; row < atlas.height; ++row)
        {
            for (int column = 0; column < atlas.width; ++column)
            {
                atlas.SetPixel(column, row, new Color(1f, 1f, 1f, 0f));
            }
        }

        for (; index < textures.Length; ++index)
        {
            for (int row = 0; row < textures[index].height; ++row)
            {
                for (int column = 0; column < textures[index].width; ++column)
                {
                    // GetPixel needs each source texture to be readable. Rows start at 0, so every
                    // texture is bottom-aligned.
                    atlas.SetPixel(column + x[index], row, textures[index].GetPixel(column, row));
                }
            }
        }


        // Apply uploads the pixel edits; the file is then written under Application.dataPath with
        // combineName as its name.
        atlas.Apply();
        SaveTextureToLocal(Application.dataPath + "/" + combineName, atlas);
        return atlas;
    }

    public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);

        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {

                // Samples at u = j / width and v = i / height, which start at 0 and never reach 1;
                // for example, a 4-pixel-wide target samples u = 0, 0.25, 0.5 and 0.75. The result
                // copies the source format and has no mipmaps.
                Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
                result.SetPixel(j, i, newColor);
            }
        }
        result.Apply();
        return result;
    }
    public static Texture2D CaptureScreenshot2(Rect rect)
    {

        const TextureFormat format = TextureFormat.RGB24;
        Texture2D texCaptured = new Texture2D((int)rect.width, (int)rect.height, format, false);    
        // ReadPixels copies from the currently active render target, so the capture holds whatever
        // has been rendered at call time. RGB24 drops alpha, and the rect size is truncated to
        // whole pixels.
        texCaptured.ReadPixels(rect, 0, 0);
        texCaptured.Apply();
        return texCaptured;
    }

}
