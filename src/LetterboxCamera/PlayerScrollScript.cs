using UnityEngine;

namespace LetterboxCamera 
{
    public class PlayerScrollScript : MonoBehaviour {

		public float speed = 1.0f;

		// Use this for initialization
		void Start ()
		{
			
		}

		void FixedUpdate()
		{
			Vector3 vec3 = new Vector3(1f, 0f, 0f);
			// Moves speed units along x per physics step, not per second.
			vec3 = speed * vec3;
			gameObject.transform.position += vec3;
		}

    }
}
