using UnityEngine;

namespace LetterboxCamera
{
	public class GameManager : MonoBehaviour {

		public DragonClass player;
		public int meatToWin = 3;
		public int fruitToWin = 3;


        // Use this for initialization
        void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			// Either count equalling its target exactly counts as a win; this logs every frame
			// while true.
			if(player.GetMeat() == meatToWin || player.GetFruit() == fruitToWin)
			{
				Debug.Log("You've Won Meat " + player.GetMeat() + " Fruit " + player.GetFruit());
			}
        }

        
    }
}
