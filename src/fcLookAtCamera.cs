using UnityEngine;

[ExecuteInEditMode]
public class fcLookAtCamera : MonoBehaviour
{
    Transform camera_transform;
    Transform cached_transform;
    public bool lock_axis_x;
    public bool lock_axis_y;

    void Start()
    {
        // The main camera is looked up only once here, so a camera made main later is not
        // followed.
        camera_transform = Camera.main.transform;
        cached_transform = transform;
    }

    void Update()
    {
        Vector3 lookTarget = cached_transform.position;
        lookTarget.x = lock_axis_x ? camera_transform.position.x : cached_transform.position.x;
        lookTarget.y = lock_axis_y ? camera_transform.position.y : cached_transform.position.y;

        // A locked axis copies the camera's coordinate into lookTarget, which zeroes that part of
        // forward; for example, lock_axis_y keeps forward level.
        cached_transform.forward = camera_transform.position - lookTarget;
    }
}
