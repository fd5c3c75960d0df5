/*
 * Spins the object every frame by rotateVector degrees per second, around local or world axes
 * chosen by rotateSpace.
 */
using UnityEngine;

namespace EpicToonFX
{
	public class ETFXRotation : MonoBehaviour
	{
		public enum spaceEnum
		{
			Local,
			World
		}

		[Header("Rotate axises by degrees per second")]
		public Vector3 rotateVector = Vector3.zero;
		public spaceEnum rotateSpace;

		private void Start()
		{
		}

		private void Update()
		{
			if (rotateSpace == spaceEnum.Local)
			{
				// Rotate without a Space argument uses the object's own axes.
				transform.Rotate(rotateVector * Time.deltaTime);
			}
			if (rotateSpace == spaceEnum.World)
			{
				transform.Rotate(rotateVector * Time.deltaTime, Space.World);
			}
		}
	}
}
