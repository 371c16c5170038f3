/*
 * An asteroid is pulled toward the origin. Its mineral and experience rewards are fixed when it
 * spawns. When it touches the object named Planet, it pays them out, damages the planet and
 * removes itself.
 */
using UnityEngine;

public class CsAsteroid : MonoBehaviour {

	private GameObject explosion;
	private GameObject tapText;
	private float mineral;
	private float exp;

	void Start () {
		explosion = Resources.Load("Explosion") as GameObject;
		tapText = Resources.Load("Tap Text") as GameObject;
		// The mineral reward grows with the square of str. For example, str 2 with conBonusScale 0
		// gives (1 + 4×0.25)×1 = 2.
		mineral = (1+((CsGameMgr.str.getAmount()* CsGameMgr.str.getAmount())*0.25f)) * (1 + CsGameMgr.conBonusScale);
		if (CsGameMgr.str.getAmount() >= 100)
		{
			mineral = mineral + CsGameMgr.pps*0.15f;
		}
		// The cast drops the fraction. For example, ing 1 with conBonusScale 0.5 gives 39×1.5 =
		// 58.5, which is stored as 58.
		exp = (long)((10 + (29 * CsGameMgr.ing.getAmount())) * (1 + CsGameMgr.conBonusScale));
		if (CsGameMgr.ing.getAmount() >= 100)
		{
			exp += (CsGameMgr.expLeftToNextLevel * 0.00045f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 direction = new Vector3(0, 0, 0) - rigidbody.transform.position;
		// The force grows with distance from the origin, so asteroids farther out are pulled
		// harder.
		rigidbody.constantForce.force = direction*1.5f;
	}

	void OnApplicationPause(bool paused) {
		if (!paused)
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter (Collider coll) {
		if (coll.gameObject.name == "Planet")
		{
			Vector3 pos = transform.position;
			GameObject crush = (GameObject)Instantiate(explosion, pos, explosion.transform.rotation);
			crush.transform.parent = coll.transform;
			if (CsGameMgr.vibrationOn)
			{
				Handheld.Vibrate();
			}
			CsGameMgr.score = CsGameMgr.score + mineral;
			CsGameMgr.exp = CsGameMgr.exp + exp;
			CsGameMgr.tap++;
			// Damage truncates. For example, str 25 gives (int)3.5 = 3.
			CsGameMgr.planetHpCur = CsGameMgr.planetHpCur - (int)(CsGameMgr.str.getAmount()*0.1f+1);
			Instantiate(tapText);
			light.enabled = false;
			Destroy(gameObject);
		}
	}
}
