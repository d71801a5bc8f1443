/*
 * Moves a player body and replays its recorded inputs on a second "shadow" body. The A, D and W
 * keys and the on-screen pointer methods set right/left/jump and stamp the current timer, rounded
 * to hundredths, into six time arrays. Once replay starts (R key or ShadowTurnOn), timer restarts
 * from 0 and FixedUpdate matches its rounded value against the stamps to set right2/left2/jump2,
 * which move the shadow body. TransformPosition wipes the recordings and returns both bodies to
 * tempos.
 */
using UnityEngine;
public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// gravityscale is added to a body's gravity scale on each airborne physics step; timer is the
    /// clock shared by recording and replay, and Fade zeroes it when a level starts.
    /// </summary>
    public float speed, jumpspeed,radius,gravityscale,timer,radius2;
    public Rigidbody2D rb,shadowplayer;
    public LayerMask whatisground,whatisground2;
    public Transform groundcheck ,shadowplayerspritetransform,groundcheck2;
    public Animator playeranimation,shadowplayeranimator;
    public bool isgrounded,right,left,jump,replay,facingright,shadowplayerfacingright, isgrounded2, right2, left2, jump2;
    /// <summary>
    /// Press and release stamps for each action, filled in order by the matching counter below. A
    /// zero marks an unused slot, and each array must be long enough for every press in one
    /// attempt.
    /// </summary>
    public float[] TimeArrayJumpDown, TimeArrayJumpUp, TimeArraymoverightdown, TimeArraymoverightup, TimeArraymoveleftdown, TimeArraymovelefttup;
    public int jumpno1, jumpno2, moverightno1, moverightno2, moveleftno1, moveleftno2;
    /// <summary>
    /// tempos is the point both bodies are moved to when replay starts or the level resets.
    /// </summary>
    public Vector3 tempos;
    public GameObject playerlastpos,animatorcheck,shadowanimatorcheck,effect;
    public Transform shadowspawnposition;

    // Start is called before the first frame update
    void Start()
    {
        right = false;
        left = false;
        right2 = false;
        left2 = false;
        replay = false;
        facingright = true;
        shadowplayerfacingright = true;
    }

    // Update is called once per frame
    void Update()
    {
        //MOVEMENT 
        ///////////////////////////////////////////////////////////////// MOVE LEFT
        if (Input.GetKeyDown(KeyCode.A))
        {
            left = true;
            // Stamp example: a timer of 1.234 gives Round(123.4) / 100 = 1.23, the same rounding
            // FixedUpdate applies during replay.
            TimeArraymoveleftdown[moveleftno1] = Mathf.Round(timer*100f)/100f;
            moveleftno1 += 1;
            
        }else if (Input.GetKeyUp(KeyCode.A))
        {
            left = false;
            TimeArraymovelefttup[moveleftno2] = Mathf.Round(timer*100f)/100f;
            moveleftno2 += 1;
        }
        ///////////////////////////////////////////////////////////////// MOVE RIGHT
        if (Input.GetKeyDown(KeyCode.D))
        {
            right = true;
            TimeArraymoverightdown[moverightno1] = Mathf.Round(timer*100f)/100f;
            moverightno1 += 1;
        }
        else if (Input.GetKeyUp(KeyCode.D))
        {
            right = false;
            TimeArraymoverightup[moverightno2] = Mathf.Round(timer*100f)/100f;
            moverightno2 += 1;
        }//////////////////////////////////////////////JUMP
        // A jump press is recorded only while grounded and a release only while airborne, so the
        // two jump arrays can hold different counts.
        if (isgrounded)
        {
            if (Input.GetKeyDown(KeyCode.W))
            {
                jump = true;
                TimeArrayJumpDown[jumpno1] = Mathf.Round(timer*100f)/100f;
                jumpno1 += 1;
                playeranimation.SetBool("jump", true);

            }
        }else if (!isgrounded)
        {
            if (Input.GetKeyUp(KeyCode.W))
            {
                jump = false;
                TimeArrayJumpUp[jumpno2] = Mathf.Round(timer*100f)/100f;
                jumpno2 += 1;
            }
        }
        ///////////////////////////////////////////////////////////////// RESTART AND SHADOW SPAWN
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Starts a replay only when the shadow is inactive; the stamps are kept, and timer
            // restarts at 0 so they play back from the beginning.
            if (!shadowplayer.gameObject.activeSelf)
            {
                replay = true;
                timer = 0;
                shadowplayer.gameObject.SetActive(true);
                shadowplayer.transform.position = tempos;
                transform.position = tempos;
            }
        }
        if (!left && !right)
        {
            playeranimation.SetBool("standing", true); 
        }
        else { playeranimation.SetBool("standing", false); }

        playeranimation.SetFloat("speed",Mathf.Abs(rb.velocity.x));

        // Flips when the requested direction opposes the facing flag; the shadow flips the same
        // way from its own flag and the replayed inputs.
        if (!facingright && right)
        {
            Flip();
        }else if(facingright && left)
        {
            Flip();
        }

        if (!shadowplayerfacingright && right2)
        {
            FlipShadow();
        }
        else if (shadowplayerfacingright && left2)
        {
            FlipShadow();
        }

        if(rb.velocity.y > 5)
        {
            playeranimation.SetBool("jump",true);
        }
        if (shadowplayer.velocity.y > 5)
        {
            shadowplayeranimator.SetBool("jump", true);
        }
        // Keys L, 0 to 9 and G rewrite the saved level under "l" that Fade.StartingLevel reads: L
        // deletes the key, the digits set 0 to 9, and G sets 10.
        if (Input.GetKeyDown(KeyCode.L))
        {
            PlayerPrefs.DeleteKey("l");
        }
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            PlayerPrefs.SetInt("l", 0);
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            PlayerPrefs.SetInt("l", 1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            PlayerPrefs.SetInt("l", 2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            PlayerPrefs.SetInt("l", 3);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            PlayerPrefs.SetInt("l", 4);
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            PlayerPrefs.SetInt("l", 5);
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            PlayerPrefs.SetInt("l", 6);
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            PlayerPrefs.SetInt("l", 7);
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            PlayerPrefs.SetInt("l", 8);
        }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            PlayerPrefs.SetInt("l", 9);
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            PlayerPrefs.SetInt("l", 10);
        }
    }

   

    /// <summary>
    /// Performs the same reset as the R key. It also restores normal gravity, reactivates the
    /// player's object and spawns the effect at the ground check, and it starts replay even if the
    /// shadow is already active.
    /// </summary>
    public void ShadowTurnOn()
    {
        replay = true;
        timer = 0;
        shadowplayer.gameObject.SetActive(true);
        rb.gravityScale = 1;
        shadowplayer.transform.position = tempos;
        transform.position = tempos;
        rb.gameObject.SetActive(true);
        Instantiate(effect, groundcheck.position, effect.transform.rotation);
    }
    /// <summary>
    /// Loops over TimeArrayJumpDown's length to clear all six arrays, so the other five must be at
    /// least as long. The counters return to 0 so new stamps start at slot 0.
    /// </summary>
    public void TransformPosition()
    {
        timer = 0;
        for (int i = 0; i < TimeArrayJumpDown.Length; i++)
        {
            TimeArrayJumpDown[i] = 0;
            TimeArrayJumpUp[i] = 0;
            TimeArraymoveleftdown[i] = 0;
            TimeArraymovelefttup[i] = 0;
            TimeArraymoverightdown[i] = 0;
            TimeArraymoverightup[i] = 0;
        }
        jumpno1 = jumpno2 = moverightno1 = moverightno2 = moveleftno1 = moveleftno2 = 0;
        rb.gravityScale = 1;
        rb.velocity = Vector2.zero;
        shadowplayer.transform.position = tempos;
        transform.position = tempos;
        shadowplayer.gameObject.SetActive(false);
        replay = false;
        right = false;
        left = false;
        jump = false;
        timer = 0;
    }
    private void FixedUpdate()
    {
        // timer advances only here, so any value Update stamps is one the replay timer reaches
        // again after the same number of physics steps from zero.
        timer += Time.fixedDeltaTime;
        // Each grounded check tests a circle of radius (or radius2) around its ground-check point
        // against the matching layer mask.
        isgrounded = Physics2D.OverlapCircle(groundcheck.position, radius, whatisground);
        isgrounded2 = Physics2D.OverlapCircle(groundcheck2.position, radius2, whatisground2);
      //Jump
        if (jump == true && (isgrounded == true))
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpspeed);
            animatorcheck.SetActive(true);
            jump = false;
        }

        if (jump2 == true && (isgrounded2 == true))
        {
            // During replay jump2 lifts the shadow; otherwise the same flag lifts the player's own
            // body.
            if (replay)
            {
                shadowplayer.velocity = new Vector2(shadowplayer.velocity.x, jumpspeed);
                jump2 = false;
            }
            else
            {
                rb.velocity = new Vector2(rb.velocity.x, jumpspeed);
            }
        }
        
        if(isgrounded2 && replay)
        {
            shadowplayeranimator.SetBool("jump", false);
        }
         
        //Velocity Verification
        if (isgrounded == false)
        {

            rb.gravityScale += gravityscale;
            animatorcheck.SetActive(true);
    
        }
        else
        {
            rb.gravityScale = 1;
        }
        if (isgrounded == true)
        {
            playeranimation.SetBool("jump", false);
        }
         

        if (isgrounded2 && shadowplayer.gameObject.activeSelf)
        {
            shadowplayeranimator.SetBool("jump", false);
        }

        if (isgrounded2 == false && shadowplayer.gameObject.activeSelf)
        {
            shadowanimatorcheck.SetActive(true);
            shadowplayer.gravityScale += gravityscale;
        }else if(isgrounded2 && shadowplayer.gameObject.activeSelf)
        {
            shadowplayer.gravityScale = 1;
        }
        
        //Movement
        if (left == true)
        {
            rb.velocity = new Vector2(-1 * speed*Time.deltaTime, rb.velocity.y);
        }
        else if (right == true)
        {
            rb.velocity = new Vector2(1 * speed*Time.deltaTime, rb.velocity.y);
        }

        // Replayed direction flags move the shadow during replay and the player's own body
        // otherwise, matching the jump2 handling above.
        if (left2 == true)
        {
            if (replay)
            {
                shadowplayer.velocity = new Vector2(-1 * speed*Time.deltaTime, shadowplayer.velocity.y);
            }
            else
            {
                rb.velocity = new Vector2(-1 * speed*Time.deltaTime, rb.velocity.y);
            }
            
        }
        else if(right2 == true)
        {
            if (replay)
            {
                shadowplayer.velocity = new Vector2(1 * speed*Time.deltaTime, shadowplayer.velocity.y);
            }
            else
            {
                rb.velocity = new Vector2(1 * speed*Time.deltaTime, rb.velocity.y);
            }
           
        }
       
        

        //Variable Replay funtions
        if (replay)
        {
            for (int i = 0; i < TimeArrayJumpDown.Length; i++)
            {
                // Mathf.Approximately absorbs float error between the stored stamp and the
                // recomputed rounding.
                if (Mathf.Approximately(Mathf.Round(timer * 100f) / 100, TimeArrayJumpDown[i]))
                {
                    if (TimeArrayJumpDown[i] != 0)
                    {
                        jump2 = true;
                    }
                    
                }
                if (Mathf.Approximately(Mathf.Round(timer * 100) / 100, TimeArrayJumpUp[i]))
                {
                    if (TimeArrayJumpUp[i] != 0)
                    {
                        jump2 = false;
                    }
                }
            }
            //move Right
            for (int i=0; i<TimeArraymoverightdown.Length; i++)
            {
                if (Mathf.Approximately(Mathf.Round(timer * 100) / 100, TimeArraymoverightdown[i]))
                {
                    if (TimeArraymoverightdown[i] != 0)
                    {
                        right2 = true;
                    }
                }
                if (Mathf.Approximately(Mathf.Round(timer * 100) / 100, TimeArraymoverightup[i]))
                {
                    if (TimeArraymoverightup[i] != 0)
                    {
                        right2 = false;
                    }
                }
            }
            //Move Left
            for (int i = 0; i < TimeArraymoveleftdown.Length; i++)
            {
                if (Mathf.Approximately(Mathf.Round(timer * 100) / 100, TimeArraymoveleftdown[i]))
                {
                    if (TimeArraymoveleftdown[i] != 0)
                    {
                        left2 = true;
                    }
                }
                if (Mathf.Approximately(Mathf.Round(timer * 100) / 100, TimeArraymovelefttup[i]))
                {
                    if (TimeArraymovelefttup[i] != 0)
                    {
                        left2 = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirrors the sprite by negating x scale on the animator's object and toggles facingright to
    /// match.
    /// </summary>
    public void Flip()
    {
        facingright = !facingright;
        Vector3 Scaler = playeranimation.gameObject.transform.localScale;
        Scaler.x *= -1;
        playeranimation.gameObject.transform.localScale = Scaler;
    }

    public void FlipShadow()
    {
        shadowplayerfacingright = !shadowplayerfacingright;
        Vector3 Scaler = shadowplayerspritetransform.localScale;
        Scaler.x *= -1;
        shadowplayerspritetransform.localScale = Scaler;
    }

    /// <summary>
    /// The on-screen button handlers repeat the A, D and W key logic, writing to the same arrays
    /// and counters, so touch and keyboard inputs replay alike.
    /// </summary>
    public void LeftpointerDown()
    {
        left = true;
        TimeArraymoveleftdown[moveleftno1] = Mathf.Round(timer * 100f) / 100f;
        moveleftno1 += 1;
    }
    public void LeftpointerUp()
    {
        left = false;
        TimeArraymovelefttup[moveleftno2] = Mathf.Round(timer * 100f) / 100f;
        moveleftno2 += 1;
    }
    public void RightpointerDown()
    {
        right = true;
        TimeArraymoverightdown[moverightno1] = Mathf.Round(timer * 100f) / 100f;
        moverightno1 += 1;
    }
    public void RightpointerUp()
    {
        right = false;
        TimeArraymoverightup[moverightno2] = Mathf.Round(timer * 100f) / 100f;
        moverightno2 += 1;
    }
    /// <summary>
    /// As with W, a jump press counts only when grounded and a release only when airborne.
    /// </summary>
    public void JumppointerDown()
    {
        if (isgrounded)
        {
            jump = true;
            TimeArrayJumpDown[jumpno1] = Mathf.Round(timer * 100f) / 100f;
            jumpno1 += 1;
            playeranimation.SetBool("jump", true);
        }
    }

    public void JumppointerUp()
    {
        if (!isgrounded)
        {
            jump = false;
            TimeArrayJumpUp[jumpno2] = Mathf.Round(timer * 100f) / 100f;
            jumpno2 += 1;
        }
    }


}
