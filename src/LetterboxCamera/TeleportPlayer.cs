/*
 * When a collider with a DragonClass enters this trigger, the dragon moves to x = newX, and every
 * parallax object shifts by the same offset, which keeps their positions relative to the dragon.
 */
using System;
using UnityEngine;

namespace LetterboxCamera 
{
    public class TeleportPlayer : MonoBehaviour {

		public Parralax[] parralaxObjects;
		public float newX = -12.98f;

        // Use this for initialization
        void Start () {

		}

        // Update is called once per frame
        void Update () {

		}

		//Collisions
		public void OnTriggerEnter2D(Collider2D coll){

			DragonClass dragonCP = coll.gameObject.GetComponent<DragonClass>();

			if(dragonCP != null) {
					
				//Dragon Movement
				float offset =  dragonCP.transform.position.x - newX;
				// Subtracting offset leaves x equal to newX: from x 20 with newX -12.98, offset is
				// 32.98 and the dragon lands at -12.98.
				dragonCP.transform.position = new Vector3(dragonCP.transform.position.x - offset, dragonCP.transform.position.y, dragonCP.transform.position.z);

				//Parrallax Object Movement
				for(int i = 0; i < parralaxObjects.Length; i++) {
					parralaxObjects[i].IgnoreNextFrame();
					parralaxObjects[i].transform.position = new Vector3(parralaxObjects[i].transform.position.x - offset, parralaxObjects[i].transform.position.y, parralaxObjects[i].transform.position.z);
				}
			}
		}
		
    }
}
