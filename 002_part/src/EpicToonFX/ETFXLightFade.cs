/*
 * Fades the Light on this object linearly to zero over life seconds. If killAfterLife is set, it
 * then removes the Light component.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXLightFade : MonoBehaviour
    {
        [Header ("Seconds to dim the light")]
        public float life = 0.2f;
        public bool killAfterLife = true;
        Light li;
        float initIntensity;

        // Use this for initialization
        void Start ()
        {
            if (gameObject.GetComponent<Light> ()) {
                li = gameObject.GetComponent<Light> ();
                initIntensity = li.intensity;
            } else
                print ("No light object found on " + gameObject.name);
        }
	
        // Update is called once per frame
        void Update ()
        {
            if (gameObject.GetComponent<Light> ()) {
                // Removes a fixed share of the starting intensity each frame: with intensity 2,
                // life 0.2 and a frame of 0.05 s, each frame takes away 0.5, so the light reaches
                // zero after four such frames.
                li.intensity -= initIntensity * (Time.deltaTime / life);
                if (killAfterLife)
                    if (li.intensity <= 0)
                        Destroy (gameObject.GetComponent<Light> ());
            }
        }
    }
}
