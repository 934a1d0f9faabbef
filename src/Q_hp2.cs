/*
 * Health for the 150-point fighter on the other side. Triggers tagged with the (1) suffix or
 * T_attack1 reduce currentHP, and the bar tracks its ratio to playerHp. At zero or below, the
 * object is destroyed and characterSpawn.sb2 is activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class Q_hp2 : MonoBehaviour {

		public Image bar;
    public float playerHp = 150;
    public float currentHP = 150;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
			// For example, 30 out of 150 gives a fill of 0.2.
			bar.fillAmount = currentHP / playerHp;
			if(currentHP > 200){
				currentHP = 200;
			}

    	if(currentHP <= 0)
        	{
        	    Destroy(gameObject);
							characterSpawn.sb2.SetActive(true);
        	}
	}
	void OnTriggerEnter(Collider col){
		if(col.tag == "K_bullet(1)"){
			currentHP = currentHP - 30;
			Destroy(col.gameObject);
		}
		if(col.tag == "L_bullet(1)"){
			currentHP = currentHP - 50;
			Destroy(col.gameObject);
		}
		if(col.tag == "Q_bullet(1)"){
			currentHP = currentHP - 60;
			Destroy(col.gameObject);
		}
		if(col.tag == "T_attack1"){
			currentHP = currentHP - 50;
		}
		if(col.tag == "K_boom(1)"){
			currentHP = currentHP - 100;
			Destroy(col.gameObject);

		}
	}
}
