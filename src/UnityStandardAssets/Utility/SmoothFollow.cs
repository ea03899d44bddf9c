using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Trails the target at a fixed distance behind it, easing only its yaw and height toward the
    /// target's, never its pitch or roll.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {

        // The target we are following
        [SerializeField] private Transform target;
        // The distance in the x-z plane to the target
        [SerializeField] private float distance = 10.0f;
        // the height we want the camera to be above the target
        [SerializeField] private float height = 5.0f;
        // How quickly the rotation and the height catch up with the target
        [SerializeField] private float rotationDamping;
        /// <summary>
        /// Left at 0, the height never changes; the same holds for rotationDamping and yaw.
        /// </summary>
        [SerializeField] private float heightDamping;


        // Use this for initialization
        void Start() { }

        // Update is called once per frame
        void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;

            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            // Start values are read back from the camera itself, so the easing carries over
            // between frames. With damping 2 at 60 fps, about 3% of the gap closes each frame.
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // Only yaw feeds this offset, so it stays flat. At yaw 90 and distance 10, the camera
            // sits 10 units along -x from the target.
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.LookAt(target);
        }
    }
}
