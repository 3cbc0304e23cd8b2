using UnityEngine;

/// <summary>
/// Handles walking, running, jumping and crouching from key input, and resets the jump when landing
/// on a tagged surface.
/// </summary>
public class player : MonoBehaviour
{
    /// <summary>
    /// True while airborne. It blocks another jump until a landing collision clears it.
    /// </summary>
    private bool jumprequest;
    /// <summary>
    /// Movement is in units per second, scaled by frame time. At 60 fps, walking moves about 0.067
    /// per frame and running about 0.133.
    /// </summary>
    float walk = 4.0f;//歩く
	float run = 8.0f;//走る
    /// <summary>
    /// Applied as a single force when the jump starts, so jump height depends on this value and the
    /// body's mass.
    /// </summary>
    [SerializeField] float jumpspeed = 1000.0f;//ジャンプ
    [SerializeField] Transform high;

    [SerializeField] GameObject camer;
    [SerializeField] AudioSource tobig;
    Vector3 temp;
    // Start is called before the first frame update
    void Start()
	{
	}
	
	
	
	// Update is called once per frame
	void Update()
	{

		//右入力で歩く
		if (Input.GetKey(KeyCode.RightArrow))
		{
			GetComponent<SpriteRenderer>().flipX = false;
			//キーを押した方向を正にするもの
			GetComponent<Animator>().SetBool("walkbool", true);
			if (Input.GetKey(KeyCode.LeftShift))//Shiftキーを押しながらならダッシュになる
			{
				transform.Translate(run*Time.deltaTime,0,0);//もし走るが入っているなら　　走る
			}
			else
			{
				transform.Translate(walk*Time.deltaTime,0,0);//そうでないなら歩く
			}
		}
		else if (Input.GetKey(KeyCode.LeftArrow))
		{
			GetComponent<SpriteRenderer>().flipX = true;
			//キーを押した方向を正にするもの
			GetComponent<Animator>().SetBool("walkbool", true);
			if (Input.GetKey(KeyCode.LeftShift))//Shiftキーを押しながらならダッシュになる
			{
				transform.Translate(-run*Time.deltaTime,0,0);//もし走るが入っているなら　　走る
			}
			else
			{
				transform.Translate(-walk*Time.deltaTime,0,0);//そうでないなら歩く
			}
		}
		else
		{
			GetComponent<Animator>().SetBool("walkbool", false);
		}


		//jumprequestがfalseのみ取得してキーが押されたなら
		if (Input.GetKey(KeyCode.UpArrow) && !jumprequest)
		{
			//上に跳ねる
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpspeed);

			GetComponent<Animator>().SetBool("jumpbool", true);//プレイヤーが跳ねる処理
			GetComponent<Animator>().SetBool("walkbool", false);//歩く処理を除く
			jumprequest = true;              //　　　　　　コンポーネントが管理されないように変数管理
			GetComponent<AudioSource>().Play();
		}
		//下キーを押したら
		if (Input.GetKey(KeyCode.DownArrow))
		{
			//しゃがむ
			GetComponent<Animator>().SetBool("downbool", true);
		}
		else
		{
			GetComponent<Animator>().SetBool("downbool", false);


		}
    }

	private void OnCollisionEnter2D(Collision2D other)
	{
		// Only landing on top of these four tags ends a jump. Any other contact leaves jumping disabled.
		if((other.gameObject.tag == "floor" ||
           other.gameObject.tag == "block" ||
           other.gameObject.tag =="question" ||
            other.gameObject.tag == "normal_tube") && other.contacts[0].normal.y > 0.5f)//フロア，ブロック，？ーク，ドッカンタグの４つと接触したなら
		{
            jumprequest = false;//何かしらのタグと接触したらfalseになる　→　ジャンプが読み込まれる
            Debug.Log("著地");
            GetComponent<Animator>().SetBool("jumpbool", false);//ジャンプの処理が止まる
			
        }
		// Plays the grow sound and switches the animator state. The size itself is not changed
		// here.
		if (other.gameObject.tag == "bigma")
		{
            tobig.Play();
            GetComponent<Animator>().SetBool("changebool", true);
        }
		
	}
}
