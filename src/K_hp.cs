/*
 * Tracks player one's health and shows it as an image fill. It subtracts damage when player-two
 * projectiles or attacks enter its trigger. At zero or below it removes the player and shows the
 * sb1 spawn panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class K_hp : MonoBehaviour
{
    public Image bar;
    public float playerHp = 200;
    public float currentHP = 200;
    void Start()
    {

    }

    void Update()
    {
        // Fill ratio: 150 of 200 gives 0.75. It is set before the clamp below, so an over-200
        // value shows for one frame.
        bar.fillAmount = currentHP / playerHp;

        if (currentHP > 200f)
        {
            currentHP = 200f;
        }

        if (currentHP <= 0)
        {
            // Destroy takes effect at the end of the frame, so the next line still runs.
            Destroy(gameObject);
            characterSpawn.sb1.SetActive(true);
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "K_bullet(2)")
        {
            currentHP -= 30.0f;
            Destroy(col.gameObject);
        }
        if (col.tag == "L_bullet(2)")
        {
            currentHP -= 50.0f;
            Destroy(col.gameObject);
        }
        if (col.tag == "Q_bullet(2)")
        {
            currentHP -= 60.0f;
            Destroy(col.gameObject);
        }
        if (col.tag == "K_boom(2)")
        {
            currentHP -= 100.0f;
            Destroy(col.gameObject);
        }
        // This attack object is not destroyed, so each new trigger entry deals another 50.
        if (col.tag == "T_attack2")
        {
            currentHP -= 50.0f;
        }
    }
}
