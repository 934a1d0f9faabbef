/*
 * Keeps one fighter's health and shows it on an Image fill bar. Triggers tagged with the (2)
 * suffix or T_attack2 lower it by 30, 50, 60, 50 or 100, and most of those objects are destroyed
 * on contact. At zero or below, the fighter is destroyed and characterSpawn.sb1 is activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class L_hp : MonoBehaviour {

		public Image bar;
    public float playerHp = 250;
    public float currentHP = 250;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
			// A full 250 out of 250 fills the bar, and 125 fills half of it.
			bar.fillAmount = currentHP / playerHp;

			if(currentHP >250){
				currentHP = 250;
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
