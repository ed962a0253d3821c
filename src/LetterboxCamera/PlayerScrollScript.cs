/*
 * Moves this object along x by speed units on every fixed physics step.
 */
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
			gameObject.transform.position += new Vector3(speed, 0f, 0f);
		}

    }
}
