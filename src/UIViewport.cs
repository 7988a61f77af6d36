using UnityEngine;

/// <summary>
/// This script automatically matches the camera's view to the specified screen area.
/// For example, you may have a dialog background that you want to only cover the middle area of the screen -- just use this script
/// and specify two objects as corners, and you're done! The dialog background can now be an inexpensive sprite that is drawn at the same
/// depth as everything else, instead of an expensive panel with a clipping region.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = camera;
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Screen points become normalized viewport fractions, with bottomRight's y as the
            // rect's bottom. Example: on 1000x800, tl (100,600) and br (500,200) give x 0.1, y
            // 0.25, w 0.4, h 0.5.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
                (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

            float size = fullSize * rect.height;

            // Only assign on change, since this runs every frame, also in edit mode.
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
