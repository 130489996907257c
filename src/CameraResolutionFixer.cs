/*
 * Once at start, shrinks and centers the camera viewport so the visible area keeps the
 * width:height aspect; Awake caches the camera that Start then uses.
 */
using UnityEngine;

[RequireComponent(typeof (Camera))]
public class CameraResolutionFixer : MonoBehaviour {

    public float width = 640;
    public float height = 480;

    private Camera _camera;

    void Awake () {
        _camera = GetComponent<Camera>();
    }

    void Start()
    {
        SetUpCamera();
    }

    void Update () {
    }

    private void SetUpCamera () {
        float targetAspect = width / height;
        float windowAspect = (float)Screen.width / Screen.height;
        float scale = windowAspect / targetAspect;

        // Scale below 1 means a narrower window, so bars go top and bottom; e.g. a 4:3 target on
        // 16:9 gives 1.33, inverted to width 0.75 at x 0.125.
        if (1.0f > scale) {
            _camera.rect = new Rect(0.0f, (1.0f - scale) / 2.0f, 1.0f, scale);
            _camera.orthographicSize = Screen.height * scale / 2.0f;
        } else {
            scale = 1.0f / scale;
            _camera.rect = new Rect((1.0f - scale) / 2.0f, 0.0f, scale, 1.0f);
            _camera.orthographicSize = Screen.height / 2.0f;
        }
    }
}
