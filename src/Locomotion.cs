using UnityEngine;

/// <summary>
/// Hands a walker's speed and direction on to its Animator.
/// </summary>
public class Locomotion
{
		private Animator animator;

		public Locomotion(Animator animator)
		{
		this.animator = animator;
		}

		public void Do(float speed, float direction)
		{
		animator.SetFloat("Speed", speed);
		animator.SetFloat("Direction", direction);
		}
}
