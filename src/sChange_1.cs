/*
 * Click flags choice 1 for characterSpawn and hides panel sb1.
 */
using UnityEngine;

public class sChange_1 : MonoBehaviour
{
    public static bool spawn_button1 = false;

    public void Click()
    {
        spawn_button1 = true;
        characterSpawn.sb1.SetActive(false);
    }
}
