/*
 * Handles trigger hits: a FinishCheckpoint reached before CountdownTimer.gameOver records a win
 * and sets finish flags, while a StuntBox hit before any win sets gameOver.
 */
using UnityEngine;


		public class ScorePoint : MonoBehaviour {

		public static bool gameOver;
		public static bool playerWon = false;

		void Start(){
			// Cleared at level start, since static values outlive scene loads.
			playerWon = false;
			CarControllerV2.FinishHanbrake = false;
		}
		
		void OnTriggerEnter(Collider Checkpoint)
		{		
			if ((Checkpoint.transform.tag == "FinishCheckpoint") && (CountdownTimer.gameOver == false))
			{	
				Destroy(Checkpoint.gameObject) ;
				playerWon = true;
				CountdownTimer.showgomenu = true;
				CarControllerV2.FinishHanbrake = true;
				AdmobMIRETRA_Interstitial._showInterstitialImmediately ();
			
			}
			
			
			if ((Checkpoint.transform.tag == "StuntBox") && (playerWon == false))
			{
				CountdownTimer.gameOver = true;
			}
			
		}

		}
