/*
 * Spawns a candy prefab under the Art object, gives it a box collider and, on Start, a drag
 * component and randomized rigidbody settings. When it hits the board collider it stops
 * simulating, snaps to the board's height and reports itself through OnEventCandyCollision.
 */
using UnityEngine;

public class P003Candy : MonoBehaviour {

	const int sCandyCount = 20;

	public delegate void Event(GameObject candy);

	public int Id; 

	public bool IsCollision;

	public Event OnEventCandyCollision;

	public string TargetName = "LBDrawingboard";

	public static P003Candy Generate(int id, bool isCollision = false)
	{
		// Random.Range with int arguments excludes its maximum, so the variant is 1 or 2; id 4
		// gives PR_candy04_in_01 or PR_candy04_in_02.
		GameObject go = WJUtils.InstantiatePrefab ("Entities/Items/Prefab/PR_candy0" + id+"_in_0"+Random.Range(1,3), GameObject.Find("Art"), true);
		P003Candy candy = go.AddComponent<P003Candy>();
		candy.Id = id;
		candy.IsCollision = isCollision;
		go.AddComponent<BoxCollider>();

		return candy;
	}

	void Start()
	{
		gameObject.AddComponent<LBDragRigidBody>();
		rigidbody.rotation = UnityEngine.Random.rotation;
		rigidbody.drag = 1;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
	}

	void OnCollisionEnter(Collision collision)
	{
		for (int i = 0; i <  collision.contacts.Length; i++) {
			if( collision.contacts[i].otherCollider.name == "LBDrawingboard_BoxCollider" ){
				if(IsCollision)
				{
					//change the Ignora Raycast, cannot be hit. 
					gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				}
				else
				{
					//else destory. 
					Object.Destroy( gameObject.collider );
				}

				// Removing the drag component and the rigidbody leaves the candy fixed where it
				// landed.
				Object.Destroy( gameObject.GetComponent<LBDragRigidBody> () );
				Object.Destroy( rigidbody );

				var newPosition = gameObject.transform.position;
				newPosition.y = collision.contacts[i].otherCollider.transform.position.y;
				gameObject.transform.position = newPosition;

				if(OnEventCandyCollision!=null)
				{
					OnEventCandyCollision(gameObject);
				}

				// Only the first matching contact is handled.
				break;
			}
		}
		
	}
}
