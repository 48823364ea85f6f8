/*
 * Each frame, once activationAfterDeath is set, checks the first two slots of enemyToBeReplaced.
 * For each slot whose object is gone, it brings in the matching replaceWithEnemy entry, by
 * enabling its EnemypetrolAI or, when SetActiveTrue is set, by activating the object.
 */
using UnityEngine;

public class NewEnemyActivator : MonoBehaviour
{  //Script for New Enemy Activator after old enemy dies
		public bool activationAfterDeath;
		public GameObject[] enemyToBeReplaced;
		public GameObject[] replaceWithEnemy;

		public bool SetActiveTrue;



		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{


				if (activationAfterDeath) {

						if (!SetActiveTrue) {
								// Unity's bool conversion treats a destroyed object as false, so
								// this tests whether the old enemy has died.
								if (!enemyToBeReplaced [0]) {
										if (replaceWithEnemy [0]) {
												replaceWithEnemy [0].GetComponent<EnemypetrolAI> ().enabled = true;
										}
								}
								if (!enemyToBeReplaced [1]) {
										if (replaceWithEnemy [1]) {
												replaceWithEnemy [1].GetComponent<EnemypetrolAI> ().enabled = true;
										}
								}
						} else if (SetActiveTrue) {
								if (!enemyToBeReplaced [0]) {
										if (replaceWithEnemy [0]) {
												replaceWithEnemy [0].SetActive (true);
										}
								}
								if (!enemyToBeReplaced [1]) {
										if (replaceWithEnemy [1]) {
												replaceWithEnemy [1].SetActive (true);
										}
								}
						}
			

			


				}

		}
}
