/*
 * Each frame, shifts this object by jumpPosition whenever the lower dummy's x is at or left of the
 * upper dummy's.
 */
using UnityEngine;

namespace LetterboxCamera
{
	public class LoopingTerrain : MonoBehaviour {

		public GameObject upperTerrainDummy;
		public GameObject lowerTerrainDummy;

		public Vector3 jumpPosition;

        // Use this for initialization
        void Start () {

		}

        // Update is called once per frame
        void Update () {
			Vector3 upperTerrainPosition = upperTerrainDummy.transform.position;
			Vector3 lowerTerrainPosition = lowerTerrainDummy.transform.position;

			// Checked every frame, so the shift repeats each frame while this holds.
			if (lowerTerrainPosition.x <= upperTerrainPosition.x) {
				gameObject.transform.position += jumpPosition;
			}
		}	
	}
}
