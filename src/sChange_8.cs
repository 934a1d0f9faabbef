/*
 * Click flags choice 8 for characterSpawn and hides panel sb2.
 */
using UnityEngine;

public class sChange_8 : MonoBehaviour
{
    public static bool spawn_button8 = false;

    public void Click()
    {
        spawn_button8 = true;
        characterSpawn.sb2.SetActive(false);
    }
}
