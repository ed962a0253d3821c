using UnityEngine;

namespace LetterboxCamera
{
	/// <summary>
	/// The dragon counts the fruit and meat it eats; food it touches disappears.
	/// </summary>
	public class DragonClass : MonoBehaviour {

		private int fruit;
		private int meat;

		public int GetFruit () {
			return fruit;
		}

		public int GetMeat () {
			return meat;
		}

		void OnTriggerEnter2D (Collider2D coll) {
			if (coll.CompareTag("Fruit")) {
				fruit += 1;
				coll.gameObject.SetActive(false);
			}
			else if (coll.CompareTag("Meat")) {
				meat += 1;
				coll.gameObject.SetActive(false);
			}
		}
	}
}
