/*
 * Click flags choice 3 for characterSpawn and hides panel sb1.
 */
using UnityEngine;

public class sChange_3 : MonoBehaviour
{
    public static bool spawn_button3 = false;

    public void Click()
    {
        spawn_button3 = true;
        characterSpawn.sb1.SetActive(false);
    }
}
