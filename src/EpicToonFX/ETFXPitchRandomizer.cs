/*
 * Multiplies the AudioSource pitch once at start by a random factor; randomPercent 10 gives 0.9 to
 * 1.1.
 */
using System;
using UnityEngine;

namespace EpicToonFX
{
	public class ETFXPitchRandomizer : MonoBehaviour
	{
		public float randomPercent = 10f;

		private void Start()
		{
			transform.GetComponent<AudioSource>().pitch *= 1f + UnityEngine.Random.Range(-randomPercent / 100f, randomPercent / 100f);
		}
	}
}
