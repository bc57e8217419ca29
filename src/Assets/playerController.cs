/*
 * Controls a networked 3D player; only the local player's copy acts, and other copies lose their
 * camera. Each physics step, the touch joystick steers mast and the keyboard moves this object.
 * Key presses caught in Update are held as flags until FixedUpdate uses them. Jumping also needs a
 * collision since the last jump, and firing runs CmdFire on the server.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

[Obsolete]
public class playerController : NetworkBehaviour
{
    public LobbyManger disc;
    public GameObject cam;
    public GameObject zd;
    public Transform tou;
    public GameObject xukon;
    /// <summary>
    /// Set by any collision and cleared by a jump, so each jump needs a fresh contact.
    /// </summary>
    private bool jump;
    private bool fire;
    private bool jumpKey;
    public GameObject Zx;
    public GameObject mast;
    private float angle;
    private Vector3 handleStart;

    private int moveSpeed = 5;
    private int turnSpeed = 90;

    private float speed = -3f;
    /// <summary>
    /// The knob is drawn handleRadius from handleStart; touches at handleReach or farther reset it
    /// and skip steering.
    /// </summary>
    private float handleRadius = 100f;
    private float handleReach = 300f;

    private void Awake()
    {
        Input.multiTouchEnabled = true;//开启触屏
        handleStart = Zx.transform.position;//控制柄最开始位置
        handleStart.z = 0;
    }
    private void Start()
    {
        //自己生成的才可以操控
        if (!isLocalPlayer)
        {
            cam.GetComponent<Camera>().enabled =false;
        }

        //初始化
        transform.eulerAngles = new Vector3(0, -90, 0);
    }

    private void OnCollisionEnter(Collision collision)
    {
        jump = true;
    }


    private void Update()
    {
        //按键只在一帧为真，留到下一个FixedUpdate
        if (Input.GetKeyDown(KeyCode.F))
        {
            fire = true;
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            jumpKey = true;
        }
    }

    private void FixedUpdate()
    {
        if (!isLocalPlayer)
        {
            return;
        }
        
        // Zeroing mast's velocity each step leaves its motion to the Translate calls below.
        if (mast.GetComponent<Rigidbody>())
        {
            mast.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }

        TouchUpdate();
        KeyboardUpdate();
    }

    private void KeyboardUpdate()
    {
        //横纵坐标移动 AD正负代表左右
        float horizontal =Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");
        // moveSpeed is negated, so positive input moves toward local -x and -z; e.g. horizontal 1
        // moves 5 units per second toward -x.
        transform.Translate(Vector3.right * horizontal * (-moveSpeed) * Time.deltaTime, Space.Self);
        transform.Translate(Vector3.forward * vertical * (-moveSpeed) * Time.deltaTime, Space.Self);
        //选择方向
        if (Input.GetKey(KeyCode.Q))
        {
            transform.Rotate(Vector3.up * (-turnSpeed) * Time.deltaTime, Space.Self);
        }
        if (Input.GetKey(KeyCode.E))
        {
            transform.Rotate(Vector3.up * turnSpeed * Time.deltaTime, Space.Self);
        }
        if (fire)
        {
            fire = false;
            CmdFire();
        }
        //发射
        if (jumpKey && jump)
        {
            jump = false;

            gameObject.GetComponent<Rigidbody>().velocity = Vector3.up * 30;
        }
        // Cleared every step even without a jump, so a press made while airborne is dropped rather
        // than buffered.
        jumpKey = false;

        //跳
    }
    private void TouchUpdate()
    {
        if (Input.touchCount > 0)//判断是否有手指按（手机专用指令）
        {
            Touch touch = Input.GetTouch(0);
            Zx.transform.position = touch.position;

            //控制柄离控制锥长度比较
            if (Vector3.Distance(Zx.transform.position, handleStart) < handleReach)
            {
                // Inside the reach, the knob snaps to exactly handleRadius along the touch
                // direction; e.g. a touch 50 px right of center is drawn 100 px right.
                Vector3 pos = Zx.transform.position - handleStart;
                Zx.transform.position = pos.normalized * handleRadius + handleStart;
            }

            else if (Vector3.Distance(Zx.transform.position, handleStart) >= handleReach)
            {
                Zx.transform.position = handleStart;
                return;
            }

            //根据控制柄的方向时进行坦克操作
            angle = Vector3.SignedAngle(Vector3.up, (Zx.transform.position - handleStart).normalized, Vector3.forward);

            // angle is measured from screen up and is positive counterclockwise. Near up, mast
            // moves toward local +x at 3 per second. The side sectors also turn it, and near down
            // it reverses. An angle of exactly 0 or a boundary value matches no branch.
            if (angle < 22.5f && angle > -22.5f && angle != 0)
            {
                mast.transform.Translate(Vector3.right * -speed * Time.deltaTime, Space.Self);
            }

            else if (angle > 22.5f && angle < 157.5f)
            {
                mast.transform.Translate(Vector3.right * -speed * Time.deltaTime, Space.Self);
                // The turn rate is -angle degrees per second; e.g. a knob to the left (90) turns
                // mast at -90 degrees per second.
                mast.transform.Rotate(Vector3.up * -angle * Time.deltaTime, Space.Self);
            }

            else if (angle > 157.5f || angle < -157.5f)
            {
                mast.transform.Translate(Vector3.right * speed * Time.deltaTime, Space.Self);
            }

            else if (angle > -157.5f && angle < -22.5f)
            {
                mast.transform.Translate(Vector3.right * -speed * Time.deltaTime, Space.Self);
                mast.transform.Rotate(Vector3.up * -angle * Time.deltaTime, Space.Self);
            }
        }

        else //若是没有传入输出信息（手机）
        {
            Zx.transform.position = handleStart;
        }
    }

    public override void OnStartLocalPlayer()
    {
        xukon.GetComponent<MeshRenderer>().material.color = Color.black;
    }

    [Command]//服务器运行
    private void CmdFire()
    {
        // On the server, the bullet flies from tou along -up at 20 units per second, is spawned to
        // clients and is removed 2 seconds later.
        GameObject bullet = Instantiate(zd, tou.position, tou.rotation);
        bullet.GetComponent<Rigidbody>().velocity = -tou.transform.up * 20;
        Destroy(bullet, 2.0f);

        NetworkServer.Spawn(bullet);

    }
}
