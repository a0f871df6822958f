using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

/// <summary>
/// Static facade: every line lives in the static dictionary, and one host GameObject named by
/// s_control_gameobject_name carries this script so that its Update drives flow and fades for all
/// lines.
/// </summary>
public class SimpleDrawLine : MonoBehaviour
{
    class LineInfo
    {
        public VectorLine Line;

        public bool IsClosingToDestColor;

        public bool IsFlowing = true;

        public float FlowingSpeed = 1.0f;

        public float Elapse;

        public Color StartColor = Color.white;

        public Color DestColor = Color.white;

        public float Duration = 1.0f;

        public string EndCapName;
    }

	static Material mLineMaterial = null;
	static Material mCapMaterial = null;
	static Texture2D mEndCapTex = null;
	static Texture2D mStartCapTex = null;
	static string s_control_gameobject_name = "_SimpleDrawLine_";
	static string s_end_cap_name = "SimpleDrawLineEndCap";
	static bool mIsFirstRun = true;
	static Camera mCanvasCamera = null;
	/// <summary>
	/// Keyed by line name. Every public method looks a line up here, so a name must pass through
	/// Create first.
	/// </summary>
	static Dictionary<string,LineInfo> mLines = new Dictionary<string, LineInfo>();

// 创建一条 Line
// lineName:  线的名字，绘制线的时候用它来识别具体哪一条
	public static void Create( string lineName )
	{
		// Finds the host by name and creates it only when absent. Without a host, no Update runs,
		// and fades and texture flow never advance.
		GameObject obj = GameObject.Find(s_control_gameobject_name);
		if (null == obj) {
			obj = new GameObject (s_control_gameobject_name);
			obj.AddComponent<SimpleDrawLine> ();
		}

		// Only this overload reads the flag, so its first call registers the shared end cap and loads
		// the default materials, whatever the camera overload did before.
		if (mIsFirstRun) {
			mLineMaterial = Resources.Load<Material> ("Effect/Line/Line");
			mCapMaterial = Resources.Load<Material> ("Effect/Line/Cap");
			mEndCapTex = Resources.Load<Texture2D> ("Effect/Line/End");
			mStartCapTex = Resources.Load<Texture2D> ("Effect/Line/Start");
			VectorLine.SetEndCap (s_end_cap_name, EndCap.Both, mCapMaterial, mStartCapTex, mEndCapTex);
			mIsFirstRun = false;
		}

		// A duplicate name is logged and ignored, and the existing line keeps its settings.
		if (mLines.ContainsKey (lineName)) {
			Debug.Log("已经存在了名字为："+lineName+" 的线！");
			return;
		}

		LineInfo info = new LineInfo ();
		info.Line = new VectorLine(lineName,new List<Vector3>(),mLineMaterial,8.0f,LineType.Continuous);
		info.Line.color = Color.white;
		info.Line.textureScale = 1.0f;
		info.Line.endCap = info.EndCapName = s_end_cap_name;
		mLines.Add (lineName, info);
	}

// 创建一条 Line
// cam: 给哪台摄像机绘制
// lineName: 线的名字，绘制线的时候用它来识别具体哪一条
// lineMatName: 线的材质的名字，请把材质放入 VectrosityAssets/Resources 目录
// capMatName: 线头的材质的名字，请把材质放入 VectrosityAssets/Resources 目录
	public static void Create( Camera cam, string lineName, string lineMatName, string capMatName )
	{
		// 必须有一个游戏物体挂载 SimpleDrawLine 脚本
		GameObject obj = GameObject.Find(s_control_gameobject_name);
		if (null == obj) {
			obj = new GameObject (s_control_gameobject_name);
			obj.AddComponent<SimpleDrawLine> ();
		}

		// Unlike the overload above, materials are loaded on every call, for this line alone; the
		// defaults the overload above loaded stay for its later lines.
		Material lineMaterial = Resources.Load<Material> ("Effect/Line/"+lineMatName);
		Material capMaterial = Resources.Load<Material> ("Effect/Line/"+capMatName);
		mStartCapTex = Resources.Load<Texture2D> ("Effect/Line/Start");
		mEndCapTex = Resources.Load<Texture2D> ("Effect/Line/End");

		// Needs a scene object named VectorCanvas with a Canvas. Its plane sits just past the near
		// clip plane, e.g. near 0.3 gives 0.4. It is set up once for each camera (a scene's own).
		if (mCanvasCamera != cam) {
			mCanvasCamera = cam;
			VectorLine.SetCanvasCamera (cam);
			Canvas canv = GameObject.Find ("VectorCanvas").GetComponent<Canvas> ();
			canv.planeDistance = cam.nearClipPlane + 0.1f;
		}

		// Each line gets its own cap registered as lineName+"EndCap". Clear(lineName, endCapName)
		// needs that same name to remove it.
		VectorLine.SetEndCap (lineName+"EndCap", EndCap.Both, capMaterial, mStartCapTex, mEndCapTex);
		// An existing line is updated in place rather than recreated.
		if (mLines.ContainsKey (lineName)) {
			LineInfo info = mLines[lineName];
			info.Line.material = lineMaterial;
			info.Line.color = Color.white;
			info.Line.textureScale = 1.0f;
			info.Line.endCap = info.EndCapName = lineName+"EndCap";
		} else {
			LineInfo info = new LineInfo ();
			info.Line = new VectorLine (lineName, new List<Vector3> (), lineMaterial, 8.0f, LineType.Continuous);
			info.Line.color = Color.white;
			info.Line.textureScale = 1.0f;
			info.Line.endCap = info.EndCapName = lineName+"EndCap";
			mLines.Add (lineName, info);
		}
	}

// 绘制隔代为目标的线
// lineName: 线的名字
// points: 需要绘制的所有的点
	public static void Draw( string lineName, List<Vector3> points )
	{
		if (CheckLine (lineName)) {
			// Points are replaced, not appended. An empty list leaves nothing to draw.
			mLines [lineName].Line.points3.Clear ();
			for (int i=0; i<points.Count; i++) {
				mLines [lineName].Line.points3.Add (points [i]);
			}
			mLines [lineName].Line.Draw ();
		}
	}

// 绘制隔代为目标的线
// lineName: 线的名字
// points: 需要绘制的所有的点	
	public static void Draw( string lineName, params Vector3[] points )
	{
		if (CheckLine (lineName)) {
			mLines [lineName].Line.points3.Clear ();
			for (int i=0; i<points.Length; i++) {
				mLines [lineName].Line.points3.Add (points [i]);
			}
			mLines [lineName].Line.Draw ();
		}
	}

// 清空所有的线
	public static void Clear()
	{
		foreach (var pair in mLines) {
			VectorLine.Destroy (ref pair.Value.Line);
		}
		mLines.Clear ();
	}

// 清空指定的线
// lineName: 线名字
// endCapName: 线头名字
	public static void Clear( string lineName, string endCapName )
	{
		if (mLines.ContainsKey (lineName)) {
			VectorLine line = mLines[lineName].Line;
			// The entry is removed from the dictionary before the line is destroyed.
			mLines.Remove (lineName);
			VectorLine.Destroy (ref line);
			VectorLine.RemoveEndCap (endCapName);
		}
	}

// 隐藏线
// lineName: 线名字
// duration: 隐藏动作的时间
	public static void Hide( string lineName, float duration = 0.3f ) 
	{
		if (CheckLine(lineName)) {
			// Hide and Show change only alpha and keep the current RGB.
			Color c = mLines [lineName].Line.color;
			c.a = 0.0f;
			SetColor (lineName, c, duration);
		}
	}

// 显示线
// lineName: 线名字
// duration: 显示动作的时间
	public static void Show( string lineName, float duration = 0.3f ) 
	{
		if (CheckLine(lineName)) {
			Color c = mLines [lineName].Line.color;
			c.a = 1.0f;
			SetColor (lineName, c, duration);
		}
	}

// 设置线条颜色
// lineName: 线名字
// color: 目标颜色
// duration: 设置成目标颜色的动作时间
	public static void SetColor( string lineName, Color color, float duration = 0.3f )
	{
		if (CheckLine (lineName)) {
			// A duration of zero or less applies the colour at once and cancels any running fade.
			// It also keeps Update from dividing by zero.
			if (duration <= 0.0f) {
				mLines [lineName].Line.color = color;
				mLines [lineName].IsClosingToDestColor = false;
			} else {
				mLines [lineName].IsClosingToDestColor = true;
				// A fade starts from the current colour, so an interrupted fade continues from
				// wherever it had reached.
				mLines [lineName].StartColor = mLines [lineName].Line.color;
				mLines [lineName].DestColor = color;
				mLines [lineName].Duration = duration;
				mLines [lineName].Elapse = 0.0f;
			}
		}
	}

// 设置线条粗细
// lineName: 线名字
// width: 线粗细
	public static void SetWidth( string lineName, float width )
	{
		if (CheckLine (lineName)) {
			mLines [lineName].Line.lineWidth = width;
		}
	}

// 开启流动的纹理
// lineName: 线名字
// 设置纹理流动的速度
	public static void PlayTexFlow( string lineName, float speed )
	{
		if (CheckLine (lineName)) {
			mLines [lineName].IsFlowing = true;
			mLines [lineName].FlowingSpeed = speed;
		}
	}

// 关指定线的纹理流动
	public static void StopTexFlow( string lineName )
	{
		if (CheckLine (lineName)) {
			mLines [lineName].IsFlowing = false;
		}
	}

// 绘制线头
// lineName: 线名字
	public static void OpenLineCap(string lineName)
	{
		if (CheckLine (lineName)) {
			mLines [lineName].Line.endCap = mLines [lineName].EndCapName;
		}
	}

// 关闭线头的绘制
// lineName: 线名字
	public static void CloseLineCap( string lineName )
	{
		if (CheckLine (lineName)) {
			mLines [lineName].Line.endCap = null;
		}
	}

// 检测指定名字的线是否存在
	static bool CheckLine( string lineName )
	{
		if (mLines.ContainsKey (lineName)) {
			return true;
		} else {
			Debug.LogWarning (lineName + " 未被创建，请先使用 Create 方法创建！！");
			return false;
		}
	}

	void Update()
	{
		foreach (var pair in mLines) {
			if (pair.Value.IsFlowing) {
				// With speed 1 the offset grows by 1 per second.
				pair.Value.Line.textureOffset += pair.Value.FlowingSpeed * Time.deltaTime;
			}
			if (pair.Value.IsClosingToDestColor) {
				pair.Value.Elapse += Time.deltaTime;
				// Color.Lerp clamps t, so overshoot lands exactly on DestColor. For example,
				// Duration 0.3 and Elapse 0.32 give t≈1.07, which is clamped to 1.
				pair.Value.Line.color = Color.Lerp (pair.Value.StartColor, pair.Value.DestColor, pair.Value.Elapse/pair.Value.Duration);
				if (pair.Value.Elapse >= pair.Value.Duration) {
					pair.Value.IsClosingToDestColor = false;
				}
			}
		}
	}
}
