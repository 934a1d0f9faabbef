using UnityEngine;

/// <summary>
/// Drops the player straight down by jumppower units when S is pressed while standing on ground.
/// </summary>
public class T_DownJump : MonoBehaviour
{
    public float jumppower;    //이단점프할 힘
    bool grounded;          //땅 체크할 변수
    Rigidbody rigd;         //플레이어 rigdbody
    bool isJumping;         //현재 점프하는지 체크할 변수

    void Start()
    {

    }

    private void Awake()
    {
        //플레이어 rigdbody 컴포넌트 가져옴
        rigd = GetComponent<Rigidbody>();
    }

    void Update()
    {
        // The ray is 0.5 long, longer than the 0.1 used by T_move, so dropping is allowed a little
        // above the surface.
        CheckGround();//땅 체크

        //이단점프 실행
        if (Input.GetKeyDown(KeyCode.S) && grounded)
        {
            // Only a flag is set here; the move itself happens in FixedUpdate so it runs with the
            // physics step.
            isJumping = true;
        }
    }


    private void FixedUpdate()
    {
        //이단점프 실행 호출
        jump();
    }

    //이단점프 스크립트
    void jump()
    {
        if (isJumping == false)
        {
            return;
        }

        // MovePosition moves the body without applying force, which lets it pass below a platform
        // in one step.
        rigd.MovePosition(transform.position + Vector3.down * jumppower);
        // 플레이어 밑으로 이단점프
        isJumping = false;
        // 점프 후 실행 종료

    }

    void CheckGround()
    {
        // 바닥 확인
        Debug.DrawRay(transform.position, Vector3.down * 0.5f, Color.blue);   //바닥 확인할 Ray 표시
        RaycastHit hit;     //피사체 정보 저장        
        // Only objects tagged ground count; any other surface leaves grounded false.
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 0.5f) && hit.transform.tag == "ground")   //바닥과 닿으면
        {
            grounded = true;    //바닥 체크
            return;     // 중지
        }
        grounded = false;   //바닥 없음
    }
}
