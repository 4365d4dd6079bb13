/*
 * Spins the object every frame by rotateVector degrees per second, around local or world axes
 * depending on rotateSpace.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXRotation : MonoBehaviour
    {
        [Header ("Rotate axises by degrees per second")]
        public Vector3 rotateVector = Vector3.zero;

        public enum spaceEnum
        {
            Local,
            World
        }

        public spaceEnum rotateSpace;


        void Start ()
        {
		}
		
        // Update is called once per frame
        void Update ()
        {
            // Scaling by deltaTime keeps the speed independent of frame rate: a vector of (0, 90,
            // 0) turns the object a quarter turn about Y each second.
            if (rotateSpace == spaceEnum.Local)
                transform.Rotate (rotateVector * Time.deltaTime);
            if (rotateSpace == spaceEnum.World)
                transform.Rotate (rotateVector * Time.deltaTime, Space.World);
        }
    }
}
