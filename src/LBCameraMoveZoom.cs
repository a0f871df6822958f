/*
 * Drives a camera from touch input over a horizontal ground plane at GroundHeight: one finger
 * drags the view, and two fingers pinch to move it along its forward axis. Input handlers never
 * move the transform directly; they adjust mDestPosition, and CameraMoving eases the transform
 * toward it in each Update. Ground points come from raycasts against mGroundPlane, often after
 * briefly placing the camera at mDestPosition so the math uses the target view, then restoring it.
 * A touch that begins on a UI collider or an ObstacleLayer object blocks all gestures until every
 * finger lifts.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class LBCameraMoveZoom : MonoBehaviour
{
	public float GroundHeight = 0;
	public float MoveRatio = -1;
	public float ZoomInRatio = 1;
	public float MoveSmoothness = 1;
	public float MinCameraDis = 10;
	public float MaxCameraDis = 50;
	/// <summary>
	/// Allowed region as (x, z) pairs; LimitMoving keeps the ground point under the view center
	/// inside it.
	/// </summary>
	public Vector2[] GroundRegionPolys = new Vector2[0];	
	public bool CanMove = true;
	public bool CanZoom = true;
	public bool IsUiObstacle = true;
	
	public LayerMask ObstacleLayer;
	
	protected Plane mGroundPlane;	
	/// <summary>
	/// Target position the transform eases toward; every gesture and public move method edits this
	/// rather than the transform.
	/// </summary>
	protected Vector3 mDestPosition;
	protected Vector2 mLastScreenPos;
	protected Vector3 mLastHitGroundPos;
	/// <summary>
	/// Finger separation in viewport units from the previous pinch frame, so each zoom step uses
	/// only the change since then.
	/// </summary>
	protected float m2PointDistance ;
	protected Vector3 mLastMousePosition = Vector3.zero;
	protected bool mIsObstacleTouched = false;
	protected bool mPause = false;
	protected float mSimulateDis;
	
	// zoom event
	public delegate void EventZoomInOut(LBCameraMoveZoom sender, float disOfCameraToGround);
	public event EventZoomInOut OnZoom;
	
	void Start()
	{
		mPause = false;
		// Built once here, so later changes to GroundHeight do not move the plane used by the
		// raycasts.
		mGroundPlane = new Plane(Vector3.up, new Vector3(0, GroundHeight, 0));
		mDestPosition = transform.position;
		mLastScreenPos = Vector2.zero;
		m2PointDistance = 0;
		mIsObstacleTouched = false;
		
		// check for border
        mDestPosition = ClampCameraDis(mDestPosition, transform.forward, MinCameraDis, MaxCameraDis);	
	}
	
	void Update()
	{
		if (mPause)
			return;
		
		{ // process touch
			ProcessTouch();
		}
		
		{ // process camera moving
			CameraMoving();
		}
	}
	
	protected void ProcessTouch()
	{
		// While blocked, any finger still down keeps gestures ignored; the flag clears only when
		// there are no touches or all have ended or been canceled.
		if (mIsObstacleTouched)
		{
			if (Input.touchCount != 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (Input.touches[i].phase != TouchPhase.Ended && Input.touches[i].phase != TouchPhase.Canceled)
						return;
				}
			}		
			mIsObstacleTouched = false;
		}
		else
		{
			// check obstacle
			bool isTouchEvent = false;
			Vector3 firstPointInScreen = Vector3.zero;
			if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
			{
				isTouchEvent = true;
				firstPointInScreen = Input.touches[0].position;
			}
			
			if (isTouchEvent)
			{
				if (IsUiObstacle)
				{
					// A hit on any collider through the UI camera counts as blocked.
					mIsObstacleTouched = Physics.Raycast(UICamera.mainCamera.ScreenPointToRay(firstPointInScreen));
				}
				if(!mIsObstacleTouched)
				{
					Ray ray = camera.ScreenPointToRay(firstPointInScreen);
					RaycastHit hitInfo;
					if(Physics.Raycast(ray, out hitInfo))
					{
						// Layer bit test: an object on layer 8 gives 1 << 8 = 256, and a nonzero
						// AND with the mask marks it as an obstacle.
						mIsObstacleTouched = (1 << hitInfo.transform.gameObject.layer & ObstacleLayer.value) > 0;
					}
					else
					{
						mIsObstacleTouched = false;
					}
				}            
			}		
		}
		
		if (mIsObstacleTouched)
		{
			return;
		}
		
		if (Input.touchCount == 2)
		{
			Touch touch00 = Input.touches[0];
			Touch touch01 = Input.touches[1];
			
			bool isTouchEnd0 = touch00.phase == TouchPhase.Ended || touch00.phase == TouchPhase.Canceled;
			bool isTouchEnd1 = touch01.phase == TouchPhase.Ended || touch01.phase == TouchPhase.Canceled;
			
			if (isTouchEnd0 || isTouchEnd1)
			{
				// When one of two fingers lifts, the remaining finger becomes the drag anchor, so
				// single-finger dragging resumes without a jump.
				OnDoubleTouchEnd(isTouchEnd0?touch01.position:touch00.position, 0);
			}
			else
			{
				if (touch00.phase == TouchPhase.Began || touch01.phase == TouchPhase.Began)
				{
					// Dividing by pixel size makes the pinch distance resolution-independent;
					// fingers at opposite screen corners give about 1.414.
					Vector2 v0 = new Vector2((touch00.position.x / camera.pixelWidth), (touch00.position.y / camera.pixelHeight));
					Vector2 v1 = new Vector2((touch01.position.x / camera.pixelWidth), (touch01.position.y / camera.pixelHeight));	
					OnDoubleTouchBegin((touch00.position+touch01.position)/2, (v0-v1).magnitude);
				}
				else if (touch00.phase == TouchPhase.Moved || touch01.phase == TouchPhase.Moved)
				{
					Vector2 v0 = new Vector2((touch00.position.x / camera.pixelWidth), (touch00.position.y / camera.pixelHeight));
					Vector2 v1 = new Vector2((touch01.position.x / camera.pixelWidth), (touch01.position.y / camera.pixelHeight));	
					OnDoubleMoving((v0-v1).magnitude);
				}
			}
		}
		else if (Input.touchCount == 1)
		{
			Touch touch00 = Input.touches[0];
			if (touch00.phase == TouchPhase.Moved)
			{
				OnSingleMoving(touch00.position);
			}
			else if (touch00.phase == TouchPhase.Began)
			{
				OnSingleTouchBegin(touch00.position);
			}
			else if (touch00.phase == TouchPhase.Ended || touch00.phase == TouchPhase.Canceled)
			{
				OnSingleTouchEnd(touch00.position);
			}		
		}
		
	}
	
	protected void LimitMoving()
	{
		// fix position
		Vector3 hitPoint;
		Vector3 viewCenterPos = camera.transform.position;
		camera.transform.position = mDestPosition;
		// Casts through the view center from the target position, because the region rule applies
		// to where the camera is heading.
		CalcHitGroundPointByViewPoint(new Vector2(0.5f, 0.5f), out hitPoint);
		Vector2 viewCenterOnGround = new Vector2(hitPoint.x, hitPoint.z);
		if (!WJUtils.IsPointInPoly(viewCenterOnGround, GroundRegionPolys))
		{
			// Shifts the target by the offset from the center hit to the nearest edge point, which
			// moves that hit onto the edge.
			mDestPosition += FixedPointToGroundRegionEdge(hitPoint) - hitPoint;		
		}
		camera.transform.position = viewCenterPos;		
	}
	
	protected Vector3 ClampCameraDis(Vector3 curPos, Vector3 lookat, float minDis, float maxDis)
	{
        float gap;
		if (curPos.y > GroundHeight)
        {
            Ray ray = new Ray(curPos, lookat);
            // gap is the distance along lookat to the plane. With maxDis 50 and gap 60,
            // GetPoint(10) steps 10 forward; with minDis 10 and gap 5, GetPoint(-5) steps 5 back.
            mGroundPlane.Raycast(ray, out gap);
            if(gap > maxDis)
            {
                curPos = ray.GetPoint(gap - maxDis);
            }
            else if (gap < minDis)
            {
                curPos = ray.GetPoint(gap - minDis);
            }
		}
		else
		{
            Ray ray = new Ray(curPos, -lookat);
            mGroundPlane.Raycast(ray, out gap);
            // At or below the ground, the position is placed minDis beyond the plane along
            // -lookat.
            curPos = ray.GetPoint(minDis + gap);
		}
		return curPos;
	}
	
    protected void CameraMoving()
    {	
		if (transform.position != mDestPosition)
        {
            if (MoveSmoothness > 0)
            {
                // Each frame covers deltaTime * MoveSmoothness of the remaining gap; at 60 fps
                // with MoveSmoothness 5 that is about 8%, so the approach slows near the target.
                // Zero or negative snaps instantly.
                transform.position = Vector3.Lerp(transform.position, mDestPosition, Time.deltaTime * MoveSmoothness);
            }
            else
            {
                transform.position = mDestPosition;
            }
        }
    }
	
	// input viewPoint in 01
	protected bool CalcHitGroundPointByViewPoint(Vector2 viewPoint, out Vector3 v3)
	{
		v3 = Vector3.zero;
		
		Ray ray = camera.ViewportPointToRay(viewPoint);
		float distance;
		// When the ray is parallel to the plane or points away from it, the method returns false
		// and v3 stays zero.
		if (mGroundPlane.Raycast(ray, out distance))
		{
			v3 = ray.GetPoint(distance);
			return true;
		}
		
		return false;
	}
	
	protected bool CalcHitGroundPointByScreenPos(Vector2 screenPoint, out Vector3 v3)
	{
		v3 = Vector3.zero;
		
		Ray ray = camera.ScreenPointToRay(screenPoint);
		float distance;
		if (mGroundPlane.Raycast(ray, out distance))
		{
			v3 = ray.GetPoint(distance);
			return true;
		}
		
		return false;
	}
	
	// fix point in ground to edge
	protected Vector3 FixedPointToGroundRegionEdge(Vector3 groundPoint)
	{
		Vector2 closestPoint;
		float closestDistance = float.MaxValue;
		Vector2 gp = new Vector2(groundPoint.x, groundPoint.z);
		float d;
		// j trails i, so each vertex pairs with the previous one and the first pairs with the
		// last, closing the outline. An empty array returns the input point unchanged.
		for (int i = 0, j = GroundRegionPolys.Length - 1; i < GroundRegionPolys.Length; j = i++)
		{ // i is the number of point, j is the number of last point
			WJUtils.ClosestPointOnLine(GroundRegionPolys[i], GroundRegionPolys[j], gp, out closestPoint, out d);
			if (d < closestDistance)
			{
				groundPoint = new Vector3(closestPoint.x, GroundHeight, closestPoint.y);
				closestDistance = d;		
			}
		}
		return groundPoint;
	}
	
	// touch event
	protected void OnSingleTouchBegin(Vector2 posInScreen)
	{
		mLastScreenPos = posInScreen;
	}
	
	protected void OnSingleMoving(Vector2 posInScreen)
	{
		if (!CanMove)
			return;
		
		// move
		Vector3 lastHitPos, hitPos;
		if (CalcHitGroundPointByScreenPos(mLastScreenPos, out lastHitPos)
			&& CalcHitGroundPointByScreenPos(posInScreen, out hitPos))
		{
			// With the default MoveRatio of -1, the camera target moves opposite to the finger's
			// ground motion, so the ground appears to follow the finger.
			mDestPosition += (hitPos - lastHitPos) * MoveRatio;
			// Updated only when both rays hit, so a missed frame carries its motion into the next
			// delta.
			mLastScreenPos = posInScreen;
			LimitMoving();
		}
	}
	
	protected void OnSingleTouchEnd(Vector2 posInScreen)
	{
	}
	
	protected void OnDoubleTouchBegin(Vector2 focusInScreen, float d)
	{
		// save pos
		CalcHitGroundPointByScreenPos(focusInScreen, out mLastHitGroundPos);
		mLastScreenPos = focusInScreen;
		m2PointDistance = d;
	}
	
	protected void OnDoubleMoving(float d)
	{
		if (!CanZoom)
			return;
		
		// zoom
		mDestPosition += transform.forward * (d - m2PointDistance)*ZoomInRatio;		
		mDestPosition = ClampCameraDis(mDestPosition, transform.forward, MinCameraDis, MaxCameraDis);
		
		// reset camera position
		Vector3 lastMovedView = camera.transform.position;
		camera.transform.position = mDestPosition;
		Vector3 movedHitPos;
		CalcHitGroundPointByScreenPos(mLastScreenPos, out movedHitPos);
		camera.transform.position = lastMovedView;
		
		if (OnZoom != null)
		{
			// Raised before the re-centering shift below; that shift lies in the plane and so does
			// not change the distance reported here.
			OnZoom(this, CalcDistanceOfPointToGround(mDestPosition));
		}
		
		// Pulls the focus ground point back to where it was when the pinch began, so zoom centers
		// on the fingers.
		mDestPosition += mLastHitGroundPos - movedHitPos;
		m2PointDistance = d;
	}
	
	protected void OnDoubleTouchEnd(Vector2 focusInScreen, float d)
	{
		// save pos
		mLastScreenPos = focusInScreen;
	}
	
	// tools
	public float CalcDistanceOfPointToGround(Vector3 pos)
	{
		Ray ray = new Ray(pos, transform.forward);
		float distance;
		if (mGroundPlane.Raycast(ray, out distance))
		{
			return distance;
		}
		// Returns 0 when the forward ray misses the ground.
		return 0;
	}
	
	public void Pause()
	{
		mPause = true;
	}

	public void Play(bool needSavePos = true)
	{
		mPause = false;
		// Treats fingers already down as blocked, so a touch in progress when resuming does not
		// drag or zoom.
		mIsObstacleTouched = true;	
		if (needSavePos)
			SavePosition();
	}
	
	public void SavePosition()
	{
		mDestPosition = transform.position;
	}
	
	// tools
	public void FixPositionToDest()
	{
		transform.position = mDestPosition;
	}
	
	public void LimitTargetInViewPortRegion(Vector3 targetPosInWorld, float minvpX = 0.1f, float minvpY = 0.1f, float maxvpX = 0.9f, float maxvpY = 0.9f)
	{
		// The defaults keep the target within the inner 80% of the view.
		LimitTargetInViewPortRegion(targetPosInWorld, new Vector2(minvpX, minvpY), new Vector2(maxvpX, maxvpY));
	}
	
	// view port from 0 to 1
	public void LimitTargetInViewPortRegion(Vector3 targetPosInWorld, Vector2 screenMinViewPort, Vector2 screenMaxViewPort)
	{
		// reset camera position
		Vector3 lastMovedView = camera.transform.position;
		camera.transform.position = mDestPosition;
		
		// get target on ground
		float gap;
		// Projects the target onto the ground along the line from the target camera position, so a
		// raised object is judged by where it meets the ground.
		Ray ray = new Ray(camera.transform.position, (targetPosInWorld - camera.transform.position).normalized);
		mGroundPlane.Raycast(ray, out gap);	
		targetPosInWorld = ray.GetPoint(gap);
		
		// check target in region of view port
		Vector2 vp = camera.WorldToViewportPoint(targetPosInWorld);
		Vector2 clampedVp = new Vector2(Mathf.Clamp(vp.x, screenMinViewPort.x, screenMaxViewPort.x),
								Mathf.Clamp(vp.y, screenMinViewPort.y, screenMaxViewPort.y));
		if (vp != clampedVp)
		{
			Vector3 clampedVpInWorld;
			CalcHitGroundPointByViewPoint(clampedVp, out clampedVpInWorld);
			// If vp.x is 0.95 against a maximum of 0.9, the clamped point sits at 0.9, and this
			// shift moves the view so the target appears there.
			mDestPosition += targetPosInWorld - clampedVpInWorld;
		}
		
		// reset camera position
		camera.transform.position = lastMovedView;
		
		// fix position
		LimitMoving();
	}
	
	public void MoveToTarget(Vector3 targetPosInWorld)
	{
		MoveToTarget(targetPosInWorld, new Vector2(0.5f, 0.5f));
	}
	
	// view port from 0 to 1
	public void MoveToTarget(Vector3 targetPosInWorld, Vector2 ancInViewPort)
	{
		// reset camera position
		Vector3 lastMovedView = camera.transform.position;
		camera.transform.position = mDestPosition;
		
		// move target to vp
		Vector3 anchorInWorld;
		CalcHitGroundPointByViewPoint(ancInViewPort, out anchorInWorld);
		// A target on the ground plane ends up under the given viewport anchor, which defaults to
		// the center.
		mDestPosition += targetPosInWorld - anchorInWorld;
		
		// reset camera position
		camera.transform.position = lastMovedView;
		
		// fix position
		LimitMoving();
	}
	
	public void SetCameraDisToGround(float d)
	{
		Ray ray = new Ray(transform.position, transform.forward);
		float distance;
		mGroundPlane.Raycast(ray, out distance);
		d = Mathf.Clamp(d, MinCameraDis, MaxCameraDis);
		// The ground point is found from the current transform rather than from mDestPosition; a
		// request of 80 with MaxCameraDis 50 places the target 50 units back along forward.
		mDestPosition = ray.GetPoint(distance) - transform.forward * d;
	}
}
