/*=====================================
 * 名称：IntTag.cs
 * 描述：游戏物体标签（1-9999之间）
 * ====================================*/

//===============================================================================
using UnityEngine;

/// <summary>
/// 对属性的简化
/// </summary>
public class IntTag : MonoBehaviour
{
	/// <summary>
	/// Only stores the value; no range is checked here.
	/// </summary>
	public int Tag;//仅仅是一个简化，但是如果做标签类别，在一些情况下是有优势的
}
