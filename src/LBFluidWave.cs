/*
 * Simulates ripples on a procedurally built water disc: a center vertex and concentric rings
 * reaching out to edge points found by raycasts, closed by a flat bottom and side walls. Start
 * builds the mesh and material. Each Update rebuilds the rings and a flat BoxCollider when the
 * base height changed, then sets each top vertex to the base height plus the summed displacement
 * of the live wave sources. It then ages the sources, drops an expired one and recomputes normals.
 * Sources are added in local or world xz through the AddWave methods, up to MaxWaveCount, and a
 * press whose ray first hits this object adds one at the hit point.
 */
using UnityEngine;
/// <summary>
/// 结构体，使用一个结构体定义一个波源
/// 波源提供波源信息
/// </summary>
public class LBWaveInfo
{
    /// <summary>
    /// 初始化时间，记录自本波源初始化以来的时间
    /// 波的数学运算会使用到该参数，实际上波上的某个下点到实际初始化时间小于该参数时
    /// 该点不会有波，也就是说该点当前的起伏为0
    /// </summary>
    public float Time = 0f;
    /// <summary>
    /// 波传播速度
    /// </summary>
    public float MoveSpeed = 0f;
    /// <summary>
    /// 波的振幅，由振福函数算出具体波振幅，可以使波有强弱变化
    /// </summary>
    public float MaxRange = 0f;
    /// <summary>
    ///  频率
    /// </summary>
    public float Frequency = 0f;
    /// <summary>
    /// 波的持续时间，负值为无限
    /// </summary>
    public float Duration = 0f;
    /// <summary>
    /// 阻尼
    /// 阻尼时指波距离波源越远，系计算出的是波振幅越小，模拟实际物理衰减
    /// </summary>
    public float Damping = 0.0f;
    /// <summary>
    /// 波消失，和持续时间一起使用
    /// 该参数用在起作用，当持续完成后，起振频率影响最终的波振幅，最终起到波消失
    /// </summary>
    public float DestoryDamping = 0.0f;
    /// <summary>
    /// 波消失的持续时间
    /// </summary>
    public float DestoryDelay = 0f;
    /// <summary>
    /// 波源平面坐标系上的xz值
    /// </summary>
    public Vector2 Position;
}

/// <summary>
/// 波纹水面
/// 该脚本适用于有波纹面的没有射线检测到水平面的地方，即模拟了一般二维波形
/// 通过给模型中的某个点添加LBWaveInfo结构体的波源，可以使模型在该
/// 点上起振产生波形
/// </summary>
public class LBFluidWave : MonoBehaviour {
    
    /// <summary>
    /// OnTouch fires after a press on the water has added a wave source.
    /// </summary>
    public delegate void EventNotify(LBFluidWave sender);
    public event EventNotify OnTouch;

    protected Mesh mMesh;
    protected MeshRenderer mMeshRender;
    /// <summary>
    /// 水面的顶点组
    /// </summary>
    protected Vector3[] mVertices;
    protected Color[] mColors;
    protected Vector3[] mNormals;
    protected int[] mIndices;
    /// <summary>
    /// Index of the last top vertex: the center is 0 and the rings fill
    /// 1..Precision*PrecisionCircle, so vertices after it are the bottom rim copies and the bottom
    /// center, which waves never move.
    /// </summary>
    protected int mWaveVerticeEndIndex = 0;
    /// <summary>
    /// 水平面世界坐标的边界
    /// </summary>
    protected Vector3[] mRayTests;
    /// <summary>
    /// 如果需要将水平面设置到一个新的高度，该值设置为true，一旦Update，会更新，之后立马复位为false
    /// </summary>
    protected bool mBaseHeightDirty = false;
    /// <summary>
    /// 如果设置了波振了，该水平面会生成一个boxCollider，该参数作用于该碰撞器，防止水面有Ray射线检测错误
    /// </summary>
    protected BoxCollider mCollider = null;
    
    // Attribute 属性
    /// <summary>
    /// 波的默认传播速度
    /// </summary>
    public float MoveSpeed = 5f;
    /// <summary>
    /// 波的最高幅度（振幅）
    /// </summary>
    public float MaxRange = 1f;
    /// <summary>
    /// 振频
    /// </summary>
    public float Frequency = 3f;
    /// <summary>
    /// 波的持续时间
    /// </summary>
    public float Duration = 1f;
    /// <summary>
    /// 波的衰弱幅度
    /// </summary>
    public float Damping = 0.1f;
    /// <summary>
    /// 波的消失幅度
    /// </summary>
    public float DestoryDamping = 0.5f;
    /// <summary>
    /// 波的消失持续时间
    /// </summary>
    public float DestoryDelay = 6f;

    /// <summary>
    /// MaxRadius limits the edge raycasts and is the edge distance when nothing is hit; Precision
    /// is the vertex count per ring and the number of edge rays, PrecisionCircle the ring count,
    /// MaxWaveCount the limit on live sources, and EdgeLayerMask the layers edge rays can hit.
    /// </summary>
    public float MaxRadius = 10;
    public int Precision = 12;
    public int PrecisionCircle = 15;
    public int MaxWaveCount = 10;
    public LayerMask EdgeLayerMask = ~0;

    /// <summary>
    /// 水平面的基础高度
    /// </summary>
    protected float mBaseHeight = 1f;
    /// <summary>
    /// 水面的颜色
    /// </summary>
    protected Color mColor = new Color(0.1f, 0.8f, 1f, 0.9f);
    /// <summary>
    /// Sent to the material's _Smooth property at creation and whenever SmoothValue is set.
    /// </summary>
    protected float mSmoothValue = 5;
    /// <summary>
    /// 波信息组
    /// </summary>
    protected System.Collections.Generic.List<LBWaveInfo> mWaves = new System.Collections.Generic.List<LBWaveInfo>();

    /// <summary>
    /// scrpit调试模式，开启Debug为true
    /// </summary>
    public bool IsDebug = false;

    // 下面是属性函数
    public float BaseHeight
    {
        get { return mBaseHeight; }
        // Setting only marks the height dirty; the rings and collider are rebuilt on the next
        // UpdateHeight.
        set { mBaseHeight = value; mBaseHeightDirty = true; }
    }
    public Color Color
    {
        get { return mColor; }
        set
        {
            mColor = value;
            // Before Start there is no renderer yet, so the value is only stored and
            // InitMeshAndMeshRender applies it later.
            if (mMeshRender != null)
            {
                mMeshRender.renderer.material.color = mColor;
            }
        }
    }
    public float SmoothValue
    {
        get { return mSmoothValue; }
        set
        {
            mSmoothValue = value;
            if (mMeshRender != null)
            {
                mMeshRender.renderer.material.SetFloat("_Smooth", mSmoothValue);
            }
        }
    }

    private void Start()
    {
        // InitMeshAndMeshRender must come first because InitVertices writes to the mesh it
        // creates; the dirty flag makes InitVertices build the rings and collider immediately.
        mBaseHeightDirty = true;
        InitMeshAndMeshRender();
        InitVertices();
    }
    /// <summary>
    /// 初始化Mesh和MeshRenderer
    /// </summary>
    protected void InitMeshAndMeshRender()
    {
        mMesh = new Mesh();
        gameObject.AddComponent<MeshFilter>().mesh = mMesh;

        mMeshRender = gameObject.AddComponent<MeshRenderer>();
        // The shader is looked up by name, and the stored Color and SmoothValue are applied here
        // so values set before Start take effect.
        mMeshRender.renderer.material = new Material(Shader.Find("LBShader/Fluid Wave"));
        mMeshRender.renderer.material.color = Color;
        mMeshRender.renderer.material.SetFloat("_Smooth", SmoothValue);
    } 
    /// <summary>
    /// 初始化顶点
    /// </summary>
    protected void InitVertices()
    {
        // Center, PrecisionCircle rings of Precision vertices, Precision bottom rim copies and one
        // bottom center: Precision 12 and PrecisionCircle 15 give 180 + 12 + 2 = 194 vertices.
        int vVerticeCount = Precision * PrecisionCircle + Precision + 2;
        mWaveVerticeEndIndex = Precision * PrecisionCircle;

        mVertices = new Vector3[vVerticeCount];
        mColors = new Color[vVerticeCount];
        mNormals = new Vector3[vVerticeCount];
        for (int i = 0; i < vVerticeCount; ++i)
        {
            mVertices[i] = Vector3.zero;
            mColors[i] = Color.white;
            mNormals[i] = Vector3.up;
        }
        mRayTests = new Vector3[Precision];
        mBaseHeightDirty = true;
        // UpdateHeight fills the center and rings from edge rays cast at BaseHeight; the following
        // CalcEdgeRayTests then overwrites mRayTests with rays cast at height 0 for the bottom
        // rim.
        UpdateHeight();
        CalcEdgeRayTests(Vector3.zero);
        for (int i = 0; i < Precision; ++i)
        {
            mVertices[mWaveVerticeEndIndex + 1 + i] = mRayTests[i];
            // The rim copies get y 0 and the last vertex is the bottom center at the origin, so
            // top rings, rim and bottom center together close the water into a solid.
            mVertices[mWaveVerticeEndIndex + 1 + i].y = 0;
        }

        mVertices[mVertices.Length - 1] = Vector3.zero;

        // A top fan of Precision triangles, two per segment between neighboring rings, a bottom
        // fan of Precision and two per wall segment give 3*Precision*4 +
        // (PrecisionCircle-1)*Precision*6 indices; 12 and 15 give 144 + 1008 = 1152.
        int vIndiceCount = 3 * Precision * 4 + (PrecisionCircle - 1) * Precision * 6;
        mIndices = new int[vIndiceCount];
        int vIndex = 0;
        for (int j = 0; j < Precision; ++j)
        {
            mIndices[vIndex++] = 0;
            // At the last segment the neighbor wraps back to the ring's first vertex: with
            // Precision 12 and j 11, 11 + 2 - 12 = 1.
            mIndices[vIndex++] = (j == Precision - 1) ? (j + 2 - Precision) : (j + 2);
            mIndices[vIndex++] = j + 1;
        }
        for (int k = 0; k < PrecisionCircle - 1; ++k)
        {
            for (int j = 0; j < Precision; ++j)
            {
                // Each quad joins vertex j of ring k (index 1 + Precision*k + j), vertex j+1 of
                // ring k, and vertices j and j+1 of ring k+1; the j+1 indices wrap to the ring's
                // start at the last segment.
                mIndices[vIndex++] = 1 + Precision * k + j;
                mIndices[vIndex++] = (j == Precision - 1) ? (Precision * k + 2 + j) : (Precision + Precision * k + 2 + j);
                mIndices[vIndex++] = Precision + Precision * k + 1 + j;

                mIndices[vIndex++] = 1 + Precision * k + j;
                mIndices[vIndex++] = (j == Precision - 1) ? (2 + Precision * k + j - Precision) : (2 + Precision * k + j);
                mIndices[vIndex++] = (j == Precision - 1) ? (2 + Precision * k + j) : (2 + Precision * k + Precision + j);
            }
        }
        for (int j = 0; j < Precision; ++j)
        {
            // Bottom fan from the bottom center to consecutive rim copies, wrapping back to the
            // first rim copy after the last.
            mIndices[vIndex++] = mVertices.Length - 1;
            mIndices[vIndex++] = mWaveVerticeEndIndex + j + 1;
            mIndices[vIndex++] = (j == Precision - 1) ? (mWaveVerticeEndIndex + j + 2 - Precision) : (mWaveVerticeEndIndex + j + 2);
        }
        for (int j = 0; j < Precision; ++j)
        {
            // Subtracting Precision from a rim index gives the matching vertex of the outermost
            // top ring, so these quads form the side wall between the top edge and the bottom rim.
            mIndices[vIndex++] = mWaveVerticeEndIndex + 1 + j;
            mIndices[vIndex++] = mWaveVerticeEndIndex + 1 + j - Precision;
            mIndices[vIndex++] = (j == Precision - 1) ? (mWaveVerticeEndIndex + 2 + j - Precision) : (mWaveVerticeEndIndex + 2 + j);

            mIndices[vIndex++] = mWaveVerticeEndIndex + 1 + j - Precision;
            mIndices[vIndex++] = (j == Precision - 1) ? (mWaveVerticeEndIndex + 2 + j - Precision - Precision) : (mWaveVerticeEndIndex + 2 + j - Precision);
            mIndices[vIndex++] = (j == Precision - 1) ? (mWaveVerticeEndIndex + 2 + j - Precision) : (mWaveVerticeEndIndex + 2 + j);
        }
        mMesh.colors = mColors;
        mMesh.vertices = mVertices;
        mMesh.normals = mNormals;
        mMesh.triangles = mIndices;
    }
    /// <summary>
    /// 计算边界射线结果
    /// </summary>
    /// <param name="srcPoint">射线起点</param>
    protected void CalcEdgeRayTests(Vector3 srcPoint)
    {
        // Places Precision points at local radius 1 at evenly spaced angles on the plane y =
        // srcPoint.y, casts a ray from srcPoint toward each in world space, and keeps the hit
        // point, or the point MaxRadius along the ray when nothing is hit, converted back to local
        // space.
        float vPointAngle = 6.28f / Precision;
        for (int i = 0; i < Precision; i++)
        {
            mRayTests[i].y = srcPoint.y;
            mRayTests[i].x = Mathf.Cos(i * vPointAngle);
            mRayTests[i].z = Mathf.Sin(i * vPointAngle);
            mRayTests[i] = gameObject.transform.localToWorldMatrix.MultiplyPoint(mRayTests[i]);
        }
        srcPoint = gameObject.transform.localToWorldMatrix.MultiplyPoint(srcPoint);
        RaycastHit vRayHit;
        for (int i = 0; i < Precision; i++)
        {
            // The ray length is MaxRadius, so geometry farther away is ignored and the edge falls
            // at MaxRadius in that direction.
            if (Physics.Raycast(srcPoint, mRayTests[i] - srcPoint, out vRayHit, MaxRadius, EdgeLayerMask))
            {
                mRayTests[i] = vRayHit.point;
            }
            else
            {
                // 未射线检测到就用预设值
                mRayTests[i] = srcPoint + (mRayTests[i] - srcPoint).normalized * MaxRadius;
            }
            // Stored in local space so ring positions follow the transform; the edge reflects the
            // surrounding colliders only as they were when this last ran.
            mRayTests[i] = gameObject.transform.worldToLocalMatrix.MultiplyPoint(mRayTests[i]);
        }
    }
    private void Update()
    {
        // Heights and rings must be current before waves displace the vertices, and normals are
        // computed from the displaced vertices, so this order matters.
        UpdateHeight();
        UpdateVertices();
        UpdateWaves();
        UpdateNormals();
    }
    /// <summary>
    /// 此处会改变水平面的高度数组
    /// </summary>
    protected void UpdateHeight()
    {
        if (mBaseHeightDirty)
        {
            // Rings are linear blends from the center at BaseHeight to each edge point at ratios
            // 1/PrecisionCircle up to 1, so the outermost ring lies exactly on the edge points.
            Vector3 vSrcPoint = new Vector3(0, mBaseHeight, 0);
            CalcEdgeRayTests(vSrcPoint);
            int vVertexIndex = 1;
            float vStep = 1.0f / PrecisionCircle;
            mVertices[0] = vSrcPoint;
            for (int i = 0; i < PrecisionCircle; ++i)
            {
                float vRatio = vStep * (i + 1);
                for (int j = 0; j < Precision; ++j)
                {
                    mVertices[vVertexIndex++] = Vector3.Lerp(vSrcPoint, mRayTests[j], vRatio);
                }
            }
            mMesh.vertices = mVertices;
            mBaseHeightDirty = false;

            if (mCollider == null)
            {
                // Added once and resized afterwards; OnPress needs a collider on this object for
                // its pointer raycast to hit the water.
                mCollider = gameObject.AddComponent<BoxCollider>();
            }
            float x_min = float.MaxValue;
            float z_min = float.MaxValue;
            float x_max = float.MinValue;
            float z_max = float.MinValue;
            for (int i = 0; i < Precision; ++i)
            {
                x_min = Mathf.Min(mRayTests[i].x, x_min);
                z_min = Mathf.Min(mRayTests[i].z, z_min);
                x_max = Mathf.Max(mRayTests[i].x, x_max);
                z_max = Mathf.Max(mRayTests[i].z, z_max);
            }
            // Zero height and an xz box spanning the edge points, centered at BaseHeight in local
            // space, give a flat target for pointer raycasts.
            mCollider.size = new Vector3(x_max - x_min, 0, z_max - z_min);
            mCollider.center = new Vector3((x_max + x_min) / 2, BaseHeight, (z_max + z_min) / 2);
        }
    }
    /// <summary>
    /// 更新顶点
    /// </summary>
    protected void UpdateVertices()
    {
        // Only the center and ring vertices move: each starts at BaseHeight, adds every source's
        // displacement at its local xz, and is clamped so it never drops below 0.
        for (int i = 0; i <= mWaveVerticeEndIndex; ++i)
        {
            mVertices[i].y = mBaseHeight;
            for (int j = 0; j < mWaves.Count; ++j)
            {
                mVertices[i].y += CalcWaveDepth(mWaves[j], new Vector2(mVertices[i].x, mVertices[i].z));
            }
            mVertices[i].y = Mathf.Max(0,mVertices[i].y);
        }
        mMesh.vertices = mVertices;
    }
    /// <summary>
    /// 更新波动信息
    /// </summary>
    protected void UpdateWaves()
    {
        // Only the last expired source found in a frame is removed; any others expire on later
        // frames.
        int vRemoveIndex = -1;
        for (int j = 0; j < mWaves.Count; ++j)
        {
            mWaves[j].Time += Time.deltaTime;
            // A source with negative Duration never expires; otherwise it is dropped once Time
            // passes Duration and exceeds it by at least DestoryDelay, so the defaults 1 and 6
            // keep it for 7 seconds.
            if (mWaves[j].Duration >= 0f && mWaves[j].Time > mWaves[j].Duration && mWaves[j].Time - mWaves[j].Duration >= mWaves[j].DestoryDelay)
            {
                vRemoveIndex = j;
            }
        }
        if (vRemoveIndex != -1)
        {
            mWaves.RemoveAt(vRemoveIndex);
        }
    }
    protected void UpdateNormals()
    {
        // The center normal sums the cross products of consecutive spokes to the first ring,
        // wrapping from the last ring vertex back to vertex 1, then normalizes.
        mNormals[0] = Vector3.zero;
        for (int j = 1; j <= Precision; ++j)
        {
            if (Precision == j)
                mNormals[0] += Vector3.Cross(mVertices[1] - mVertices[0], mVertices[j] - mVertices[0]);
            else
                mNormals[0] += Vector3.Cross(mVertices[j + 1] - mVertices[0], mVertices[j] - mVertices[0]);
        }
        mNormals[0].Normalize();

        int vVertexIndex = 1;
        for (int i = 0; i < PrecisionCircle; ++i)
        {
            mNormals[vVertexIndex] = Vector3.zero;
            for (int j = 0; j < Precision; ++j)
            {
                // Each ring vertex sums four cross products around it: next vertex along the ring,
                // same vertex one ring out, previous vertex along the ring, and the inward
                // neighbor, which is the center for the first ring and the same vertex one ring in
                // otherwise.
                if (i == 0)
                {
                    // At the ends of a ring the neighbors wrap: the last vertex uses the ring's
                    // first vertex as next, and the first vertex uses the ring's last as previous.
                    if (j == Precision - 1)
                    {
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + 1 - Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex - 1] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex - 1] - mVertices[vVertexIndex], mVertices[0] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[0] - mVertices[vVertexIndex], mVertices[vVertexIndex + 1 - Precision] - mVertices[vVertexIndex]);
                    }
                    else if (j == 0)
                    {
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + 1] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision - 1] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision - 1] - mVertices[vVertexIndex], mVertices[0] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[0] - mVertices[vVertexIndex], mVertices[vVertexIndex + 1] - mVertices[vVertexIndex]);
                    }
                    else
                    {
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + 1] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex - 1] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex - 1] - mVertices[vVertexIndex], mVertices[0] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[0] - mVertices[vVertexIndex], mVertices[vVertexIndex + 1] - mVertices[vVertexIndex]);
                    }
                }
                else
                {
                    // For the outermost ring, adding Precision lands on the bottom rim copy at y
                    // 0, which serves as the outward neighbor.
                    if (j == Precision - 1)
                    {
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + 1 - Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex - 1] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex - 1] - mVertices[vVertexIndex], mVertices[vVertexIndex - Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex - Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex + 1 - Precision] - mVertices[vVertexIndex]);
                    }
                    else if (j == 0)
                    {
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + 1] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision - 1] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision - 1] - mVertices[vVertexIndex], mVertices[vVertexIndex - Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex - Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex + 1] - mVertices[vVertexIndex]);
                    }
                    else
                    {
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + 1] - mVertices[vVertexIndex], mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex + Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex - 1] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex - 1] - mVertices[vVertexIndex], mVertices[vVertexIndex - Precision] - mVertices[vVertexIndex]);
                        mNormals[vVertexIndex] += Vector3.Cross(mVertices[vVertexIndex - Precision] - mVertices[vVertexIndex], mVertices[vVertexIndex + 1] - mVertices[vVertexIndex]);
                    }

                }
                mNormals[vVertexIndex].Normalize();

                vVertexIndex++;
            }
        }
        mMesh.normals = mNormals;
        // Debug mode draws each vertex normal as a one-unit red line in world space and logs the
        // live source count every frame.
        if (IsDebug)
        {
            for (int i = 0; i < mNormals.Length; ++i)
            {
                Debug.DrawLine(transform.localToWorldMatrix.MultiplyPoint(mVertices[i]), transform.localToWorldMatrix.MultiplyPoint(mVertices[i] + mNormals[i]), Color.red);
            }
            Debug.Log("Wave Count: " + mWaves.Count);
        }
    }
    /// <summary>
    /// 此为波模拟的数学核心计算，使用数学波峰方程模拟一波振的变化
    /// </summary>
    /// <param name="waveSource"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    protected float CalcWaveDepth(LBWaveInfo waveSource, Vector2 point)
    {
        // 波距离波源的距离差
        float vDistance = (point - waveSource.Position).magnitude;
        // A point starts moving only once the front, traveling at MoveSpeed, reaches it; until
        // then the clamped pass time is 0 and sin(0) gives no displacement.
        float vPassTime = vDistance / waveSource.MoveSpeed;
        vPassTime = waveSource.Time - vPassTime;
        vPassTime = Mathf.Max(vPassTime, 0);

        float vRange;
        // After Duration the amplitude shrinks linearly by DestoryDamping per second of pass time
        // beyond it; a negative Duration keeps the full MaxRange.
        if (waveSource.Duration >= 0f && vPassTime > waveSource.Duration)
        {
            // 波的消失函数
            vRange = waveSource.MaxRange - (vPassTime - waveSource.Duration) * waveSource.DestoryDamping;
        }
        else
        {
            // maxRange为最大峰值函数，根据需要可以设置为abs(sin x)函数，是波变的更加具体
            vRange = waveSource.MaxRange;
        }
        // 波距离波源远近带来的波振幅度衰减，假山模拟，线性函数，vRange越大，波振度越高，振幅间的弹性越低，衰减越大
        vRange -= waveSource.Damping * vDistance;  
        // 最低振幅度为0
        vRange = Mathf.Max(0, vRange);
        // With the component defaults at distance 2 and Time 1.5: the front takes 0.4, pass time
        // 1.1 exceeds Duration 1, amplitude 1 - 0.1*0.5 - 0.1*2 = 0.75, result 0.75*sin(3.3),
        // about -0.12.
        return vRange * Mathf.Sin(vPassTime * waveSource.Frequency);
    }

    /// <summary>
    /// 在本地坐标系给定点上，添加一个波源
    /// </summary>
    /// <param name="pos"></param>
    public void AddWaveInLocalPosition(Vector2 pos)
    {
        // Uses the component fields, so Duration is 1 here, whereas the full overload defaults
        // duration to -1 (never expires) when it is omitted.
        AddWaveInLocalPosition(pos, MoveSpeed, MaxRange, Frequency,
            Damping, Duration, DestoryDamping, DestoryDelay);
    }
    /// <summary>
    /// 此重载函数提供更加高级功能的波
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="moveSpeed"></param>
    /// <param name="maxRange"></param>
    /// <param name="frequency"></param>
    /// <param name="damping"></param>
    /// <param name="duration"></param>
    /// <param name="destoryDamping"></param>
    /// <param name="destoryDelay"></param>
    public void AddWaveInLocalPosition(Vector2 pos, float moveSpeed, float maxRange, float frequency,
        float damping = 0.1f, float duration = -1f, float destoryDamping = 0.1f, float destoryDelay = 5f)
    {
        // Once MaxWaveCount sources are live, new ones are dropped silently instead of replacing
        // old ones.
        if (MaxWaveCount <= mWaves.Count)
            return;

        LBWaveInfo vNewWaveInfo = new LBWaveInfo();
        vNewWaveInfo.Time = 0;
        vNewWaveInfo.MoveSpeed = moveSpeed;
        vNewWaveInfo.MaxRange = maxRange;
        vNewWaveInfo.Frequency = frequency;
        vNewWaveInfo.Position = pos;
        vNewWaveInfo.Duration = duration;
        vNewWaveInfo.Damping = damping;
        vNewWaveInfo.DestoryDamping = destoryDamping;
        vNewWaveInfo.DestoryDelay = destoryDelay;
        mWaves.Add(vNewWaveInfo);
    }
    /// <summary>
    /// 在全局坐标系上添加一个新的波源
    /// </summary>
    /// <param name="pos"></param>
    public void AddWaveInWorldPosition(Vector3 pos)
    {
        AddWaveInWorldPosition(pos, MoveSpeed, MaxRange, Frequency,
            Damping, Duration, DestoryDamping, DestoryDelay);
    }
    public void AddWaveInWorldPosition(Vector3 pos, float moveSpeed, float maxRange, float frequency,
        float damping = 0.1f, float duration = -1f, float destoryDamping = 0.1f, float destoryDelay = 5f)
    {
        // Converts to local space and keeps only x and z, dropping height, because sources live on
        // the local xz plane.
        Vector3 vLocalPos = transform.worldToLocalMatrix.MultiplyPoint(pos);
        AddWaveInLocalPosition(new Vector2(vLocalPos.x, vLocalPos.z),
            moveSpeed, maxRange, frequency, damping, duration, destoryDamping, destoryDelay);
    }

    /// <summary>
    /// 鼠标点击事件，模拟鼠标射线检测到的点上，当作波源，起振，扩散波
    /// </summary>
    /// <param name="isPressed"></param>
    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            RaycastHit vHitInfo;
            Ray vRay = Camera.main.ScreenPointToRay(UICamera.currentTouch.pos);
            // Only the nearest hit counts: a wave with the component's default settings is added
            // only if the first collider along the pointer ray belongs to this object.
            if (Physics.Raycast(vRay, out vHitInfo))
            {
                if (vHitInfo.transform.gameObject == gameObject)
                {
                    AddWaveInWorldPosition(vHitInfo.point);
                    // 事件通知
                    if (OnTouch != null)
                    {
                        OnTouch(this);
                    }
                }
            }
        }

    }

    private void OnDragStart()
    {
    }
    private void OnDrag(Vector2 delta)
    {

    }
    private void OnDragEnd()
    {
    }
}
