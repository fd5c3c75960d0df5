/*
 * Fades the attached Light linearly from its starting intensity to zero over life seconds, and can
 * destroy the Light at zero.
 */
using System;
using UnityEngine;

namespace EpicToonFX
{
	public class ETFXLightFade : MonoBehaviour
	{
		[Header("Seconds to dim the light")]
		public float life = 0.2f;
		public bool killAfterLife = true;
		private Light li;
		private float initIntensity;

		private void Start()
		{
			if (gameObject.GetComponent<Light>())
			{
				li = gameObject.GetComponent<Light>();
				initIntensity = li.intensity;
			}
			else
			{
				MonoBehaviour.print("No light object found on " + gameObject.name);
			}
		}

		private void Update()
		{
			if (gameObject.GetComponent<Light>())
			{
				// Each frame removes deltaTime/life of the starting intensity; at 60 fps with life
				// 0.2, that is about 8.3%.
				li.intensity -= initIntensity * (Time.deltaTime / life);
				if (killAfterLife && li.intensity <= 0f)
				{
					UnityEngine.Object.Destroy(gameObject.GetComponent<Light>());
				}
			}
		}
	}
}
