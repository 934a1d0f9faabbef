/*
 * Spawns the character chosen on the selection panels. The sChange buttons set static flags, and
 * Update consumes each flag by instantiating the matching prefab at a random x. Flags 1–4 map to
 * K_1..T_1 and flags 5–8 to K_2..T_2.
 */
using UnityEngine;

public class characterSpawn : MonoBehaviour
{
    /// <summary>
    /// Static copies of the two panels, so the health and button scripts can reach them without a
    /// reference.
    /// </summary>
    public static GameObject sb1, sb2;
    public GameObject spawnButton1;
    public GameObject spawnButton2;

    public GameObject K_1;
    public GameObject L_1;
    public GameObject Q_1;
    public GameObject T_1;

    public GameObject K_2;
    public GameObject L_2;
    public GameObject Q_2;
    public GameObject T_2;

    void Start()
    {
        // Must run before any health or button script touches sb1 or sb2.
        sb1 = spawnButton1;
        sb2 = spawnButton2;
    }

    void Update()
    {
        if(sChange_1.spawn_button1)
        {
            RandomInstantiate(K_1);
            // Clearing the flag right after spawning makes each click produce exactly one
            // character.
            sChange_1.spawn_button1 = false; 
        }
        if (sChange_2.spawn_button2)
        {
            RandomInstantiate(L_1);
            sChange_2.spawn_button2 = false;
        }
        if (sChange_3.spawn_button3)
        {
            RandomInstantiate(Q_1);
            sChange_3.spawn_button3 = false;
        }
        if (sChange_4.spawn_button4)
        {
            RandomInstantiate(T_1);
            sChange_4.spawn_button4 = false;
        }


        if (sChange_5.spawn_button5)
        {
            RandomInstantiate(K_2);
            sChange_5.spawn_button5 = false;
        }
        if (sChange_6.spawn_button6)
        {
            RandomInstantiate(L_2);
            sChange_6.spawn_button6 = false;
        }
        if (sChange_7.spawn_button7)
        {
            RandomInstantiate(Q_2);
            sChange_7.spawn_button7 = false;
        }
        if (sChange_8.spawn_button8)
        {
            RandomInstantiate(T_2);
            sChange_8.spawn_button8 = false;
        }
    }

    void RandomInstantiate(GameObject player)
    {
        // The float Range includes both ends. A roll of 12.4 spawns at (12.4, 1.1, 0).
        float x = Random.Range(-30f, 30f); //x좌표만 랜덤
        Instantiate(player, new Vector3(x, 1.1f, 0), Quaternion.identity);
    }
}
