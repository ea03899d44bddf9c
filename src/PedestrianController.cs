/*
 * Turns AI driving inputs into animation: OnAIUpdate stores speed and steering, and Update passes
 * them each frame to a Locomotion built from the Animator in Start.
 */
using UnityEngine;

public class PedestrianController : MonoBehaviour
{
		protected Animator animator;
		private float speed;
		public float direction;
		private Locomotion locomotion;

		private Rigidbody body;

		// Use this for initialization
		void Start () 
		{
		body = GetComponent<Rigidbody>();
			
		animator = GetComponent<Animator>();

		
		locomotion = new Locomotion(animator);
		}

		private void UpdateSpeed(out float carSpeed)
		{
		carSpeed = body.velocity.z;
		}

		private void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown)
		{
		// Kept in 0..1: throttle 0.8 with brake 0.3 gives 0.5, and any brake above throttle gives
		// 0.
		speed = Mathf.Clamp01(throttle - brake);
		direction = steering;
		}
		// Update is called once per frame
		void Update()
		{
		if(animator)
			{
			if(body.constraints != RigidbodyConstraints.FreezeRotation)
				{
				body.constraints = RigidbodyConstraints.FreezeRotation;
				}

			// Steering is scaled by 45, so a steering of -1 becomes -45.
			locomotion.Do(speed, 45 * direction);
			}
		}
}
