using UnityEngine;

/// <summary>
/// Second player movement: the arrow keys move sideways and the up arrow jumps, only when standing
/// on ground.
/// </summary>
public class Q_move2 : MonoBehaviour
{
    public float movepower; //수평이동 할 변수
    public float jumppower; //점프할 힘
    Rigidbody rigd;         //플레이어 crigdbody
    bool grounded;          //땅 체크할 변수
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
        //플레이어 오브젝트 크기 가져옴
        Vector3 scale = transform.localScale;


        // Holding both arrows moves left then right in one frame, so they cancel out and the
        // facing ends up right.
        if (Input.GetKey(KeyCode.LeftArrow))    //왼쪽 화살표키를 누를때
        {
            // Scaled by deltaTime so the speed is movepower units per second whatever the frame
            // rate.
            transform.Translate(Vector3.left * movepower * Time.deltaTime);  //좌측 이동
            // Flipping the sign of scale.x mirrors the whole object, children included, to face
            // left.
            scale.x = -Mathf.Abs(scale.x);      //왼쪽으로 방향 전환값 
            transform.localScale = scale;
        }

        if (Input.GetKeyUp(KeyCode.LeftArrow))    //왼쪽 화살표키를 뗄때
        {
        }

        if (Input.GetKey(KeyCode.RightArrow))    //오른쪽 화살표키를 누를때
        {
            transform.Translate(Vector3.right * movepower * Time.deltaTime);  //우측 이동
            scale.x = Mathf.Abs(scale.x);   //오른쪽으로 방향 전환값
            transform.localScale = scale;
        }

        if (Input.GetKeyUp(KeyCode.RightArrow))    //오른쪽 화살표키를 뗄때
        {
        }



        CheckGround();//땅 체크

        // The key is read in Update since GetKeyDown can be missed in FixedUpdate; the force waits
        // for the physics step.
        if (Input.GetKeyDown(KeyCode.UpArrow) && grounded)  //위쪽 화살표키 누르고 바닥에 있을 때
        {
            isJumping = true;      //점프 체크
        }
    }


    private void FixedUpdate()
    {
        //점프 실행 호출
        jump();
    }

    //플레이어 점프
    void jump()
    {
        if (isJumping == false)
        {
            return;
        }

        // An impulse applies jumppower at once, so the jump height depends on the body's mass.
        rigd.AddForce(Vector3.up * jumppower, ForceMode.Impulse);
        // 플레이어 점프
        isJumping = false;
        // 점프 후 실행 종료

    }

    void CheckGround()
    {
        // 바닥 확인
        Debug.DrawRay(transform.position, Vector3.down * 0.1f, Color.red);   //바닥 확인할 Ray 표시
        RaycastHit hit;     //피사체 정보 저장        
        // A 0.1 ray from the object's origin, so the origin must sit near the feet for jumping to
        // work.
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 0.1f) && hit.transform.tag == "ground")   //바닥과 닿으면
        {
            grounded = true;    //바닥 체크
            return;     // 중지
        }
        grounded = false;   //바닥 없음
    }
}
