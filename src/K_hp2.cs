using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player two health: takes damage only from tags ending in (1) or T_attack1, that is, from player
/// one.
/// </summary>
public class K_hp2 : MonoBehaviour
{
    public Image bar;
    public float playerHp = 200f;      //hp 바 길이값
    public float currentHP = 200f;     //시작 hp 값
    void Start()
    {

    }

    void Update()
    { 
        // For example 140 of 200 fills the bar to 0.7; the bar is drawn before the clamp below is
        // applied.
        bar.fillAmount = currentHP / playerHp;      //체력을 이미지 값으로 바꿔서 체력바 표시

        if (currentHP > 200f)       //체력 최대 체력 넘어가면
        {
            currentHP = 200f;       //체력 최대 체력으로 고정
        }

        if (currentHP <= 0f)        //체력없으면
        {
            // Destroy runs at the end of the frame, so the panel is shown again in the same frame.
            Destroy(gameObject);    //사망
            characterSpawn.sb2.SetActive(true);     //플레이어 선택 화면 보이기
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "K_bullet(1)")   //1플레이어 에서 나온 총알이면
        {
            currentHP -= 30.0f;     //체력 30 차감
            Destroy(col.gameObject);        //해당 총알 파괴
        }
        if (col.tag == "L_bullet(1)")
        {
            currentHP -= 50.0f;
            Destroy(col.gameObject);
        }
        if (col.tag == "Q_bullet(1)")
        {
            currentHP -= 60.0f;
            Destroy(col.gameObject);
        }
        if (col.tag == "K_boom(1)")
        {
            currentHP -= 100.0f;
            Destroy(col.gameObject);
        }
        // The attack object is not destroyed, so every new trigger entry during the one second
        // dash takes 50 again.
        if (col.tag == "T_attack1")
        {
            currentHP -= 50.0f;
        }
    }
}
