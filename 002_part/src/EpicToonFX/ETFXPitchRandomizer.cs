/*
 * Once at start, scales the AudioSource pitch by a random factor within plus or minus
 * randomPercent percent; a value of 10 gives a factor between 0.9 and 1.1.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXPitchRandomizer : MonoBehaviour
    {
        public float randomPercent = 10;
		
        // Use this for initialization
        void Start ()
        {
            transform.GetComponent<AudioSource> ().pitch *= 1 + Random.Range (-randomPercent / 100, randomPercent / 100);
        }
    }
}
