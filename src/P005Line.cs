/*
 * Keeps a list of world points for one named SimpleDrawLine and redraws the line whenever a point
 * changes. CreateLine starts the list as two copies of the start point; AddPoint and
 * UpdateLastPoint grow the line and move its free end, while ClearLine fades the line and empties
 * the list after a delay. Two flags track whether the line exists and whether it is shown, and
 * ShowLine and HideLine do nothing until the line exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class P005Line : MonoBehaviour
{
	public P005Line()
	{
	}

	public void CreateLine(Camera cam, string lineName, Vector3 start, string lineMatName, string capMatName, float speed = -2f)
	{
		// Each call restarts the line as two points at start; the name is set only on first
		// creation. A DelayClear still pending from ClearLine would wipe the new line.
		base.CancelInvoke("DelayClear");
		this.mLinePos.Clear();
		if (!this.mIsCreated)
		{
			this.mIsCreated = true;
			this.mLineName = lineName;
			this.mLinePos.Add(start);
			this.mLinePos.Add(start);
		}
		else
		{
			this.mLinePos.Add(start);
			this.mLinePos.Add(start);
		}
		SimpleDrawLine.Create(cam, this.mLineName, lineMatName, capMatName);
		SimpleDrawLine.Draw(this.mLineName, this.mLinePos);
		SimpleDrawLine.PlayTexFlow(this.mLineName, speed);
	}

	public void UpdateLinePos()
	{
		// Fewer than two points cannot form a segment, so the line is hidden instead of drawn.
		if (this.mLinePos.Count < 2)
		{
			this.HideLine();
			return;
		}
		if (!this.mIsLineShow)
		{
			this.ShowLine();
		}
		SimpleDrawLine.Draw(this.mLineName, this.mLinePos);
	}

	public void UpdateLastPoint(Vector3 pos)
	{
		int index = this.mLinePos.Count - 1;
		if (index < 0)
		{
			return;
		}
		this.mLinePos[index] = pos;
		this.UpdateLinePos();
	}

	public void UpdateStartPoint(Vector3 pos)
	{
		if (this.mLinePos.Count < 1)
		{
			return;
		}
		this.mLinePos[0] = pos;
		this.UpdateLinePos();
	}

	public void AddPoint(Vector3 point)
	{
		// The current last point is pinned at point and a copy is appended as the new free end, so
		// [A, A] becomes [A, B, B].
		this.UpdateLastPoint(point);
		this.mLinePos.Add(point);
		this.UpdateLinePos();
	}

	public void RemoveStartPoint()
	{
		// The list must hold at least one point here.
		this.mLinePos.RemoveAt(0);
		this.UpdateLinePos();
	}

	public void ShowLine()
	{
		if (!this.mIsCreated)
		{
			return;
		}
		SimpleDrawLine.Show(this.mLineName, 0.3f);
		this.mIsLineShow = true;
	}

	public void HideLine()
	{
		if (!this.mIsCreated)
		{
			return;
		}
		SimpleDrawLine.Hide(this.mLineName, 0.3f);
		this.mIsLineShow = false;
	}

	public void SetLineWidth(float width)
	{
		this.mLineWidth = width;
		SimpleDrawLine.SetWidth(this.mLineName, width);
	}

	public void UpdateFlowSpeed(float speed)
	{
		this.mFlowSpeed = speed;
		SimpleDrawLine.PlayTexFlow(this.mLineName, this.mFlowSpeed);
	}

	public void ClearLine(float duration = 0.1f)
	{
		SimpleDrawLine.PlayTexFlow(this.mLineName, -4f);
		SimpleDrawLine.Hide(this.mLineName, duration);
		// The extra 0.1 seconds lets the hide finish before the points and the end cap are
		// cleared, while the flags reset at once.
		base.Invoke("DelayClear", duration + 0.1f);
		this.mIsCreated = false;
		this.mIsLineShow = false;
	}

	protected void DelayClear()
	{
		this.mLinePos.Clear();
		SimpleDrawLine.Clear(this.mLineName, this.mLineName + "EndCap");
	}

	public bool mIsCreated;

	protected bool mIsLineShow;

	protected float mLineWidth;

	protected string mLineName = "P005Line";

	public float mLineInterval = 0.5f;

	public List<Vector3> mLinePos = new List<Vector3>();

	public float mFlowSpeed = -5f;
}
