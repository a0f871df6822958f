/*
 * In the editor only, lays this object's children out evenly on a horizontal circle around it,
 * keeping each child's height, turning each child by the negative of its angle about Y, and
 * drawing a red line from each child to the centre.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObjectCircle : MonoBehaviour {
    public float StartAngle;
    public float Radius = 10;
    public float AngleInterval = 10;

    // Update is called once per frame
    void Update () {
        if (!Application.isPlaying) {
            float startAngle = StartAngle * Mathf.Deg2Rad;
            float angleInterval = AngleInterval * Mathf.Deg2Rad;
            for (int i = 0; i < this.transform.childCount; i++) {
                Vector3 newPosition = new Vector3(
                    Mathf.Cos(startAngle + i * angleInterval), 
                    this.transform.GetChild(i).localPosition.y,
                    Mathf.Sin(startAngle + i * angleInterval));
                    
                // Example: with StartAngle 0, AngleInterval 10 and Radius 10, child 2 sits at 20
                // degrees, so x ≈ 9.40 and z ≈ 3.42, and it is turned -20 degrees about Y.
                newPosition.x *= Radius;
                newPosition.z *= Radius;
                this.transform.GetChild(i).localPosition = newPosition;
                this.transform.GetChild(i).localRotation = Quaternion.Euler(new Vector3(0, -StartAngle - AngleInterval * i, 0));
                Debug.DrawLine(this.transform.GetChild(i).transform.position, this.transform.position, Color.red, 1);
            }
        }
    }
}
