/*
 * Moves this object with the mouse, scaled by xSens and ySens and shifted down by one on y, and
 * reports its position to VRInputModule every frame. Trigger events forward pointer enter and exit
 * and track the touched collider, so a left click submits to it.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
	[AddComponentMenu("UI/Extensions/VR Cursor")]
	public class VRCursor : MonoBehaviour
	{
		public float xSens;
		public float ySens;

		Collider currentCollider;

		void Update ()
		{
			transform.position = new Vector3 (Input.mousePosition.x * xSens, Input.mousePosition.y * ySens - 1f, transform.position.z);

			VRInputModule.cursorPosition = transform.position;

			if (Input.GetMouseButtonDown (0) && currentCollider) {
				VRInputModule.PointerSubmit (currentCollider.gameObject);
			}
		}

		void OnTriggerEnter (Collider other)
		{
			VRInputModule.PointerEnter (other.gameObject);
			currentCollider = other;
		}

		void OnTriggerExit (Collider other)
		{
			VRInputModule.PointerExit (other.gameObject);
			// Cleared on any exit, so leaving one of two overlapping colliders also drops the
			// other.
			currentCollider = null;
		}
	}
}
