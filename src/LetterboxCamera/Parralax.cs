using UnityEngine;

namespace LetterboxCamera
{
	/// <summary>
	/// Moves along x by a share of its target's x movement since the last frame.
	/// </summary>
	public class Parralax : MonoBehaviour {

		public Transform target;
		public float parallaxFactor = 0.5f;

		private float lastTargetX;
		private bool ignoreNextFrame;

		void Start () {
			lastTargetX = target.position.x;
		}

		void Update () {
			float movement = target.position.x - lastTargetX;
			lastTargetX = target.position.x;

			if (ignoreNextFrame) {
				ignoreNextFrame = false;
				return;
			}
			transform.position += new Vector3(movement * parallaxFactor, 0f, 0f);
		}

		/// <summary>
		/// Skips one frame's move, so a teleport of the target does not drag this along.
		/// </summary>
		public void IgnoreNextFrame () {
			ignoreNextFrame = true;
		}
	}
}
