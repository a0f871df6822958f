/*
 * Drives a projector that points straight down and keeps its aspect ratio and orthographic size
 * equal to the public fields every frame. Create instantiates the prefab, reuses or adds this
 * component, and copies the settings. Start caches the Projector and turns it by RotateY. With
 * AutoRefresh on, the aspect comes from the parent's renderer or collider bounds, and the
 * projector follows just above the parent.
 */
using UnityEngine;

public class GoodsProjector : MonoBehaviour
{
    public float ProjectorScale = 0.25f;

    public float AspectRatio = 1f;

    public float RotateY = 0;

    public bool AutoRefresh = false;

    protected Projector mProjector;

    public static GoodsProjector Create(GameObject parent, float projectorScale = 0.25f, float aspectRatio = 1f, float rotateY = 0, bool autoRefresh = false)
    {
        return Create("Projectors/ShadowProjector", parent, projectorScale, aspectRatio, rotateY, autoRefresh);
    }

    public static GoodsProjector Create(string shadowProjectorPrefabPath, GameObject parent, float projectorScale = 0.25f, float aspectRatio = 1f, float rotateY = 0, bool autoRefresh = false)
    {
        GameObject shadow_go = WJUtils.InstantiatePrefab(shadowProjectorPrefabPath, parent, true);
        GoodsProjector projector = shadow_go.GetComponent<GoodsProjector>();
        if (projector == null)
        {
            projector = shadow_go.AddComponent<GoodsProjector>();
        }

        projector.ProjectorScale = projectorScale;
        projector.AspectRatio = aspectRatio;
        projector.RotateY = rotateY;
        projector.AutoRefresh = autoRefresh;
        return projector;
    }

    private void Start()
    {
        mProjector = gameObject.GetComponent<Projector>();
        // An Euler x of 90 points the projector's forward axis straight down, and RotateY turns it
        // about the vertical.
        transform.rotation = Quaternion.Euler(90f, RotateY, 0);
    }

    private void Update()
    {
        if (mProjector.aspectRatio != AspectRatio)
        {
            mProjector.aspectRatio = AspectRatio;
        }
        if (mProjector.orthographicSize != ProjectorScale)
        {
            mProjector.orthographicSize = ProjectorScale;
        }

        if (AutoRefresh && transform.parent)
        {
            if (transform.parent.renderer || transform.parent.collider )
            {
                Bounds targetBounds = transform.parent.renderer ? transform.parent.renderer.bounds : transform.parent.collider.bounds;
                // This overrides the AspectRatio field, so each frame the check above resets the
                // value before this line sets it again; bounds of 2 by 1 give 2.
                mProjector.aspectRatio = targetBounds.size.x / targetBounds.size.z;
                // Sits 0.06 units above the parent's rigidbody centre of mass, or above its pivot
                // if it has none; the rotation reset drops RotateY.
                transform.position = (transform.parent.rigidbody ? transform.parent.rigidbody.worldCenterOfMass : transform.parent.position) + Vector3.up * 0.06f ;
                transform.rotation = Quaternion.Euler(90f, 0f, 0f);
            }
        }
    }
}
