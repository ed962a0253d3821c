using UnityEngine;
using UnityEngine.UI;

namespace LetterboxCamera
{
	public class FoodTracker : MonoBehaviour {

		public DragonClass dragon;

		public Text[] textPieces;

		// Use this for initialization
		void Start () {

		}

		// Update is called once per frame
		void Update () {
			foreach(Text text in textPieces)
			{
				// Every label shows the same total, fruit plus meat, rewritten each frame.
				text.text = (dragon.GetFruit() + dragon.GetMeat()).ToString();
			}

		}
	}
}
