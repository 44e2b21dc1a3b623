/*
 * Spins a 2D wheel by dragging it or by an automatic start, then slows it to a stop. While
 * WheelStatus is true, Update handles mouse dragging and records the strongest horizontal flick in
 * MouseAcclX; on release, a nonzero value sets WheelStatus false. Update then rotates the wheel
 * each frame, and FixedUpdate shrinks MouseAcclX toward zero. When it reaches zero, the lights are
 * switched off and a "TurnStop" event is raised. Listeners on WheelEvent get "Turn" and "TurnStop"
 * with this GameObject.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public class WheelTurns : MonoBehaviour
{


    /// <summary>
    /// Starts a spin without the mouse at a random speed of 9 to 20. Because the speed is positive,
    /// the wheel turns the same way as a Left flick.
    /// </summary>
    public void WheelRobot()
    {
        MouseDown = false;
        MouseAcclX = Random.Range(9f, 20f);
        WheelStatus = false;
        EventAction("Turn", gameObject);
        WheelDirection = "Left";


    }



    public bool MouseDown = false;
    public float MouseAcclX;
    public bool WheelStatus = true;
    public string WheelDirection = "Left";
    public string WheelSlice = string.Empty;

    public bool WheelLock = false;
    public bool Gonderen = false;

    private float angleOffset;

    // Light Anim
    public Animator LightAnim;

    //EventAction
    public delegate void EventHandler(string param, Object obj);
    public event EventHandler WheelEvent;

    void Start()
    {


    }

    void Update()
    {
        // The collider is enabled only while WheelLock is true, so clicks can hit "WheelIn" only
        // then.
        GetComponent<CircleCollider2D>().enabled = WheelLock;

        if (WheelStatus == true)
        {
            MouseAction();
        }
        else
        {
            WheelTurn();
        }
    }

    void FixedUpdate()
    {
        if (WheelStatus == false)
        {
            // Each physics step removes 0.01 to 0.05 from the speed. For example, a speed of 20
            // takes roughly 400 to 2000 steps to stop.
            if (WheelDirection == "Left")
            {
                if (MouseAcclX > 0)
                {
                    MouseAcclX -= Random.Range(0.01f, 0.05f);
                }
                else
                {
                    // Setting the value to exactly 0 stops an overshoot below zero from reversing
                    // the spin.
                    MouseAcclX = 0;
                    WheelStatus = true;
                    LightAnim.SetBool("Left", false);
                    LightAnim.SetBool("Right", false);
                    EventAction("TurnStop", gameObject);

                }
            }
            else
            {
                if (MouseAcclX < 0)
                {
                    MouseAcclX += Random.Range(0.01f, 0.05f);
                }
                else
                {
                    MouseAcclX = 0;
                    WheelStatus = true;
                    LightAnim.SetBool("Left", false);
                    LightAnim.SetBool("Right", false);
                    EventAction("TurnStop", gameObject);
                }
            }
        }
    }

    void EventAction(string param, Object obj)
    {
        // The null check keeps the call from throwing when nothing has subscribed.
        if (WheelEvent != null)
            WheelEvent(param, obj);
    }


    void MouseAction()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MouseDown = MouseObjDetect();
            Vector3 mouseScreen = Input.mousePosition;
            // Stores the gap between the wheel's current angle and the cursor's angle, measured
            // from the screen origin. Dragging then keeps this gap, so the wheel does not jump to
            // the cursor.
            angleOffset = (Mathf.Atan2(transform.right.y, transform.right.x) - Mathf.Atan2(mouseScreen.y, mouseScreen.x)) * Mathf.Rad2Deg;
        }

        if (Input.GetMouseButtonUp(0))
        {
            MouseDown = false;
            // A release with no flick strong enough leaves the wheel idle.
            if (MouseAcclX != 0)
            {
                WheelStatus = false;

                EventAction("Turn", gameObject);

                if (MouseAcclX > 0)
                {
                    WheelDirection = "Left";

                }
                else if (MouseAcclX < 0)
                {
                    WheelDirection = "Right";

                    
                }
            }
        }

        if (MouseDown == true)
        {
            Vector3 mouseScreen = Input.mousePosition;
            float angle = Mathf.Atan2(mouseScreen.y, mouseScreen.x) * Mathf.Rad2Deg;

            transform.eulerAngles = new Vector3(0, 0, angle + angleOffset);           
            float MouseXAcc = MouseXAccleration();

            

            //Check Turn Direction
            if (MouseXAcc < 0)
            {
                if (MouseAcclX > MouseXAcc)
                    MouseAcclX = MouseXAccleration();
            }
            else
            {
                if (MouseAcclX < MouseXAcc)
                    MouseAcclX = MouseXAccleration();
            }
            //Check Turn Direction
        }

    }


    bool MouseObjDetect()
    {
        Vector2 MPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A ray with zero direction acts as a point test at the cursor.
        RaycastHit2D[] hit = Physics2D.RaycastAll(MPos, Vector2.zero);

        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i].collider != null)
            {
                if (hit[i].collider.name == "WheelIn") {
                    return true;
                }
            }

        }

        return false;
    }

    float MouseXAccleration()
    {
        float PowX = Input.GetAxisRaw("Mouse X");
        float PowY = Input.GetAxisRaw("Mouse Y");
        float Power = 2.0f;
        float DeltaTimeVal = 0.3f;

        // The raw value is squared and its sign kept. For example, 5 gives 5·10/2.3 ≈ 21.7, which
        // is clamped to 20. A raw value of 2 gives 8/2.3 ≈ 3.5.
        PowX = (1.0f / (DeltaTimeVal + Power)) * PowX * (Mathf.Abs(PowX) * Power);
        PowY = (1.0f / (DeltaTimeVal + Power)) * PowY * (Mathf.Abs(PowY) * Power);

        PowX = Mathf.Clamp(PowX, -20, 20);
        PowY = Mathf.Clamp(PowY, -20, 20);

        if (PowX == 6)
            PowX = UnityEngine.Random.Range(18f, 20f);
        else if (PowX == -6)
            PowX = UnityEngine.Random.Range(-18f, -20f);

        // Values with a magnitude below 9, such as 3.5, count as no flick.
        if (PowX <= -9 || PowX >= 9)
            return PowX;
        return 0;
    }

    void WheelTurn()
    {
        if (WheelDirection == "Right")
        {
            LightAnim.SetBool("Right", true);
        }
        else
        {
            LightAnim.SetBool("Left", true);
        }

        // A positive speed gives a negative angle, so the wheel turns clockwise. For example, a
        // speed of 20 at a frame time of 0.016 gives −0.32 × 7 = −2.24 degrees for that frame.
        float Rot = ((Time.deltaTime * (-MouseAcclX)));
        transform.RotateAround(transform.position, new Vector3(0f, 0f, 1f), Rot * 7);
    }
}
