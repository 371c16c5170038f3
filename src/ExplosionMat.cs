/*
 * Runs one explosion effect. Start counts it in CsGameMgr.numOfExplosions, turns it toward the
 * origin, and starts a camera shake and the burst coroutine, which grows, holds, shrinks and then
 * destroys the object. Reaching 15 explosions or resuming the app removes it early, and every
 * removal decrements the shared count.
 */
using UnityEngine;
using System.Collections;


	/// <summary>
	/// The attribute applies to the class below, so its Start and Update also run in edit mode.
	/// </summary>
	[ExecuteInEditMode]
	
	
	public class ExplosionMat : MonoBehaviour
	{
		
		int phase = 1;

		void Start ()
		{
		
			CsGameMgr.numOfExplosions++;
			print (CsGameMgr.numOfExplosions);
		
			this.transform.LookAt (new Vector3 (0, 0, 0));

			StartCoroutine (shakeCamera (0.02f, 1));
			StartCoroutine (burst ());
		}

		void Update ()
		{

			if (CsGameMgr.numOfExplosions >= 15) {
				CsGameMgr.numOfExplosions--;
				Destroy (gameObject);
			}		

		}

		void OnApplicationPause (bool paused)
		{
			if (!paused) {
				CsGameMgr.numOfExplosions--;
				Destroy (gameObject);
			}
		}
	
		IEnumerator burst ()
		{
			// 30 steps grow the scale from 0.14 to 0.198, each step moving the object 0.2% closer
			// to the origin; the shrink loop then runs 100 steps from 0.2 down to 0.002.
			for (int i = 70 ; i < 100 ; i++){
				transform.position -= 0.002f * transform.position;
				transform.localScale = new Vector3 (0.002f * i, 0.002f * i, 0.002f * i);
				yield return new WaitForSeconds (0.01f);
			}	
			
			yield return new WaitForSeconds (0.2f);

			for (int i = 100 ; i > 0 ; i--){
				transform.position -= 0.002f * transform.position;
				transform.localScale = new Vector3 (0.002f * i, 0.002f * i, 0.002f * i);
				yield return new WaitForSeconds (0.02f);
			}
	
			CsGameMgr.numOfExplosions--;
			Destroy (gameObject);
		}
	
		IEnumerator shakeCamera (float interval, float power)
		{
		
			if (CsGameMgr.vibrationOn) {
				Handheld.Vibrate ();
			}
		
			// 24 steps run the four phases six times, offsetting camera z by -power, 0, +power, 0,
			// so the shake ends with the camera at z 0.
			for (int i = 0; i < 24; i++) {
			
				switch (phase) {
				case 1:
					moveCamera (-power);
					phase = 2;
					yield return new WaitForSeconds (interval);
					break;
				case 2:
					moveCamera (0);
					phase = 3;
					yield return new WaitForSeconds (interval);
					break;
				case 3:
					moveCamera (power);
					phase = 4;
					yield return new WaitForSeconds (interval);
					break;
				case 4:
					moveCamera (0);
					phase = 1;
					yield return new WaitForSeconds (interval);
					break;
				}
			}
		}
	
		void moveCamera (float f)
		{
			Camera.main.transform.position = new Vector3 (715, 690, 0 + f);
		}
	}
