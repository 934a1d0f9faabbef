/*
 * Click flags choice 2 for characterSpawn and hides panel sb1.
 */
using UnityEngine;

public class sChange_2 : MonoBehaviour
{
    public static bool spawn_button2 = false;

    public void Click()
    {
        spawn_button2 = true;
        characterSpawn.sb1.SetActive(false);
    }
}
