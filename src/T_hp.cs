/*
 * Health for a 350-point fighter. Triggers tagged with the (2) suffix or T_attack2 subtract fixed
 * damage, and most of those objects are destroyed. The bar shows the ratio to playerHp, and at
 * zero or below the object is destroyed and characterSpawn.sb1 is activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class T_hp : MonoBehaviour {

		public Image bar;
    public float playerHp = 350;
    public float currentHP = 350;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
			// A value of 175 out of 350 gives half a bar.
			bar.fillAmount = currentHP / playerHp;

			if(currentHP >350){
				currentHP = 350;
			}

    	if(currentHP <= 0)
        	{
        	    Destroy(gameObject);
							characterSpawn.sb1.SetActive(true);
        	}
	}
	void OnTriggerEnter(Collider col){
		if(col.tag == "K_bullet(2)"){
			currentHP = currentHP - 30;
			Destroy(col.gameObject);
		}
		if(col.tag == "L_bullet(2)"){
			currentHP = currentHP - 50;
			Destroy(col.gameObject);
		}
		if(col.tag == "Q_bullet(2)"){
			currentHP = currentHP - 60;
			Destroy(col.gameObject);
		}
		if(col.tag == "T_attack2"){
			currentHP = currentHP - 50;
		}
		if(col.tag == "K_boom(2)"){
			currentHP = currentHP - 100;
			Destroy(col.gameObject);

		}
	}
}
