/*
 * On Start, renames each assigned hurdle from a per-level tag table. It ends the game once
 * CountHurdle has been called three times, which Hurdle triggers.
 */
using UnityEngine;


	public class HurdleManager : MonoBehaviour
	{
		private int[] HurdlesPerLevel;
		private HurdleIndex[] Tag;
		public Hurdle[]  Hurdles;
		private int HurdleCounter;


		public HurdleManager ()
		{
		}

		void Start ()
		{

				HurdleCounter = 0;
				HurdlesPerLevel = new int[]{ 3, 3, 3, 3 };

				Tag = new HurdleIndex[20];

			// All 20 entries are created, but only entries 0 to 10 get a HurdlesTag array below.
			for (int n = 0; n < Tag.Length; n++)
				Tag [n] = new HurdleIndex ();

				Tag [0].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [1].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [2].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [3].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [4].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [5].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [6].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [7].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [8].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [9].HurdlesTag = new int[]{ 1, 2, 3 };
				Tag [10].HurdlesTag = new int[]{ 1, 2, 3 };

				for (int n = 0; n < Hurdles.Length; n++) {
					Debug.Log (Hurdles.Length);
					// The table row is the loaded scene index minus 2, so scene 2 uses Tag[0] and
					// hurdle 0 is named "1". Only scenes 2 to 12 reach a filled row, and each row
					// holds three names.
					Hurdles [n].gameObject.name = (Tag [Application.loadedLevel - 2].HurdlesTag [n]).ToString ();
				}
		}

		// Update is called once per frame
		void Update ()
		{
		}

		public void CountHurdle ()
		{
			HurdleCounter++;

			// The check is for equality, so only the third count sends GameOverMessage(2) and
			// later counts do nothing.
			if (HurdleCounter == 3) {
				Debug.Log ("Game Over");
				GameObject.Find ("UiCamera").GetComponent<GameController> ().GameOverMessage (2);
			}
		}
	}
