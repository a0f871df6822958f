/*
 * Splits a mesh object with a world-space plane into two clones of itself, each holding one half
 * from LBMeshCutter, a mass scaled by bounding-box volume and a push direction. Cut moves the
 * plane into local space, clones through CreateNewObject and then destroys the original. Each
 * clone's Start measures its volume and calls InitForce: light pieces are flung off, unconstrained
 * and destroyed after DiscardDelay, while heavier ones are pushed along their cut direction and
 * become cuttable again.
 */
using UnityEngine;

public class LBCuttingTool : MonoBehaviour
{
	public bool IsCollision = false;
	public bool IsDebug = false;
	public float CutForce = 100;
	public bool IsAutoDiscard = true;
	public float DiscardMinMass = 0.1f;
	public Vector3 DiscardForceDir = Vector3.one;
	public float DiscardForceScale = 1;
	public float DiscardDelay = 2;
	public Vector2 SectionUvOffset = Vector2.zero;
    public Vector2 SectionUvSize = Vector2.one;
	public bool IsQuad = true;
	public bool IsCenter = true;
	
	protected Vector3 mCutForceDir = Vector3.zero;
	protected MeshFilter mMeshFilter;
	protected LBMeshCutter mMeshCutter;	
	/// <summary>
	/// Cut does nothing while this is set; InitForce clears it except for pieces being discarded.
	/// </summary>
	protected bool mIsLocked = true;
	protected float mVolume = 1;
	
	void Start()
	{
		mMeshCutter = new LBMeshCutter();
		mMeshFilter = GetComponent<MeshFilter>();
		
		if (mMeshFilter == null || gameObject.GetComponent<MeshCollider>() == null)
		{
			Debug.LogError("Need MeshFilter and MeshCollider!");
		}
		else
		{
			Vector3 size = mMeshFilter.mesh.bounds.size;
			mVolume = size.x * size.y * size.z;
		}
		
		InitForce();
	}
	
	private void OnDrawGizmos()
	{
		if (IsDebug)
		{
			Gizmos.color = Color.black;
			Gizmos.DrawSphere(rigidbody.worldCenterOfMass, 0.3f);
		};
	}
	
	protected void DoDestroy()
	{
		Object.Destroy(mMeshFilter.mesh);
		Object.Destroy(gameObject);
	}
	
	// internal method
	protected void InitForce()
	{
		if (rigidbody)
		{
			// Force scales with the piece's own mass.
			float forceScale = rigidbody.mass/1;
			if (IsAutoDiscard && (rigidbody.mass <= DiscardMinMass))
			{
				// Turns the local cut direction into world space before adding the fixed discard
				// direction.
				Vector3 center = transform.localToWorldMatrix.MultiplyVector(mCutForceDir);
				rigidbody.AddForce((center + DiscardForceDir) * DiscardForceScale * forceScale);
				
				rigidbody.constraints = RigidbodyConstraints.None;
				gameObject.GetComponent<Collider>().isTrigger = !IsCollision;
				Invoke("DoDestroy", DiscardDelay);
			}
			else
			{
				mIsLocked = false;
				rigidbody.AddRelativeForce(mCutForceDir * forceScale * CutForce);
			}
		}
		else
		{
			mIsLocked = false;
		}
	}
	
	protected GameObject CreateNewObject(Mesh mesh, Vector3 force)
	{
		GameObject new_object = Instantiate(gameObject) as GameObject;
		new_object.layer = gameObject.layer; // keep layer
		new_object.transform.parent = gameObject.transform.parent; // keep parent
		new_object.transform.localPosition = gameObject.transform.localPosition; 
		new_object.transform.localRotation = gameObject.transform.localRotation; 
		
		new_object.GetComponent<MeshFilter>().mesh = mesh; // new mesh
		new_object.GetComponent<MeshCollider>().sharedMesh = mesh;
		if (rigidbody != null) 
		{
			float volume = mesh.bounds.size.x * mesh.bounds.size.y * mesh.bounds.size.z;
			// Parent mass 2 with start volume 8 and a piece whose bounds volume is 2 gives mass
			// 0.5.
			float mass = rigidbody.mass * volume / mVolume;
			new_object.rigidbody.mass = mass; // new mass
			// Set before the clone's Start runs, so its InitForce sees this direction.
			new_object.GetComponent<LBCuttingTool>().mCutForceDir = force;
		}
		return new_object;
	}
	
	// public methods
	public float QueryVolume()
	{
		return mVolume;	
	}
	
	public void Cut(Plane p, out GameObject retGo1, out GameObject retGo2)
	{
		retGo1 = null;
		retGo2 = null;
		if (!mIsLocked)
		{
			// change plane space
			Vector3 localPoint = transform.InverseTransformPoint(p.normal * -p.distance);
			Vector3 localNormal = transform.InverseTransformDirection(p.normal);
			localNormal.Scale(transform.localScale);
			localNormal.Normalize();
			Plane localPlane = new Plane(localNormal, localPoint);
			// cut
			Mesh mesh0, mesh1;
			mMeshCutter.CutMesh(mMeshFilter.mesh, localPlane, out mesh0, out mesh1, SectionUvOffset, SectionUvSize, IsQuad, IsCenter);
			
			mesh0.Optimize();
            mesh1.Optimize();
			
            // discard mesh collider
			GetComponent<MeshCollider>().sharedMesh = null;
			
			// new mesh
			retGo1 = CreateNewObject(mesh0, -localNormal);
			retGo2 = CreateNewObject(mesh1, localNormal);
			
	        // discard old mesh
            Object.Destroy(mMeshFilter.mesh);
            Object.DestroyImmediate(gameObject);
		}	
	}
}
