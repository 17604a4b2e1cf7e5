using UnityEngine;

/// <summary>
/// Flipbook animator: each frame swaps the main texture of AnimatedObject from the array picked by
/// AnimState, advancing at FPS frames per second.
/// </summary>
public class Anim : MonoBehaviour
{
    public int currentFrame;
    public int currentFrameMax;
    float secondsToWait;
    public float FPS = 8.0f;
    public Vector3 StartScale;
    public bool Flip;
    public bool Basic;
    public bool Claire;
    public bool Enemy;
    public bool Dog;
    public bool Loop;
    public int AnimState;
    public int OldAnimState;
    public bool ResetFrame;
	
	public GameObject AnimatedObject;
    
    //Selects correct animation from array, each animation is on an array
    public Texture[] basic;  
    public Texture[] runLeft;
    public Texture[] idleLeft;
    public Texture[] attackLeft;
	public Texture[] deathAnim;
	public Texture[] stunned;
	
	public bool stop;

    void Awake()
    {
        //Gets Start scale of the object
        StartScale = new Vector3(AnimatedObject.transform.localScale.x,
                                 AnimatedObject.transform.localScale.y,
                                 AnimatedObject.transform.localScale.z);
    }

    // Use this for initialization
    void Start()
    {
        currentFrame = 0;
        // Computed once; changing FPS at runtime takes effect after the next frame step.
        secondsToWait = 1 / FPS;    
    }

    // Update is called once per frame
    void Update()
    {   
        //Idle and Basic Anim state
        if(AnimState == 1)
        {
            if(Dog)
            {
                Loop = true;
            }
            
            // Reaching the array end with Loop off only sets stop; the wrap further down still
            // sends the frame back to 0.
            if (currentFrame >= basic.Length)
            {
                if(Loop == false)
                {
                    stop = true;
                }
                else
                    currentFrame = 0;
            }
        }
		
        //Idle and Run Anim state
        if(AnimState == 2)
        {
            Loop = true;
            if (currentFrame >= runLeft.Length)
            {
                if(Loop == false)
                {
                    stop = true;
                }
                else
                    currentFrame = 0;
            }
        }
		
        //Attack whilst running Anim state
        if(AnimState == 3)
        {
			Loop = true;
			if (currentFrame >= runLeft.Length)
			{
				if(Loop == false)
				{
					stop = true;
				}
				else
				    currentFrame = 0;
			}
        }
		
        //Idle and Idle Anim state
        if(AnimState == 4)
        {
			Loop = true;
			if (currentFrame >= idleLeft.Length)
			{
				if(Loop == false)
				{
					stop = true;
				}
				else
				    currentFrame = 0;
			}
        }
		
        //Attack whilst idle Anim state
        if(AnimState == 5)
        {
			Loop = true;
			if (currentFrame >= idleLeft.Length)
			{
				if(Loop == false)
				{
					stop = true;
				}
				else
				    currentFrame = 0;
			}
        }
		
        //Initiate Attack Anim state
        if(AnimState == 6)
        {
			Loop = false;
			if (currentFrame >= attackLeft.Length)
			{
				if(Loop == false)
				{
					stop = true;
				}
				else
				    currentFrame = 0;
			}
        }
		
        //Initiate Attack Anim state
        if(AnimState == 9)
        {
			Loop = true;
			if (currentFrame >= attackLeft.Length)
			{
				if(Loop == false)
				{
					stop = true;
				}
				else
				    currentFrame = 0;
			}
        }
		
        //Death Anim state
        if(AnimState == 8)
        {
			// Dog keeps whatever Loop it had, so a dog's death animation can repeat.
			if(!Dog)
			{
				Flip = true;
				Loop = false;
			}
            if (currentFrame >= deathAnim.Length)
            {
                if(Loop == false)
                {
                    stop = true;
                }
                else
                    currentFrame = 0;
            }
        }

        
        //Advance the animation by the time stamp
        secondsToWait -= Time.deltaTime;
        // At FPS 8 each frame lasts 0.125 s; the timer restarts at the full interval, so time past
        // zero is dropped.
        if (secondsToWait <= 0.0f)
        {
            currentFrame++;
            secondsToWait = 1 / FPS;
        }
        
        //Maximum of 8 Frames, Loop back if the current frame goes above.
        if (currentFrame > 7)
            currentFrame = 0;
        
        //Reset frame if anim is changed
        if (AnimState != OldAnimState)
        {
            // Compared with the state stored at the end of the previous Update, so a change made
            // between frames resets once.
            ResetFrame = true;
        }
        
        //Setting frames
        if (ResetFrame)
        {
            // Runs after the frame advance, so the first frame of a new state is always index 0
            // even if the timer fired this update.
            currentFrame = 0;
            ResetFrame = false;
            stop = false;
        }
        
        //Basic - Basic Anim state
        if (AnimState == 1)
        {
            //Basic
            if (currentFrame >= basic.Length)
            {
                currentFrame = 0;
            }

            if (currentFrame < basic.Length)
            {
                //Basic
                AnimatedObject.renderer.material.mainTexture = basic[currentFrame];
            }
        }  
        //Player - Run/Idle Anim State
        if(AnimState == 2 || AnimState == 3)
        {
			// An empty runLeft gives currentFrameMax -1, which skips the texture assignment
			// instead of indexing.
			currentFrameMax = runLeft.Length;
            if (currentFrame > currentFrameMax-1)
            {
                currentFrame = 0;
            }
            
            if (currentFrame <= currentFrameMax-1)
            {
                //running left animation source
                AnimatedObject.renderer.material.mainTexture = runLeft[currentFrame];
            }            
        }
        //Player - Idle Anim State
        if(AnimState == 4 || AnimState == 5)
        {
			currentFrameMax = idleLeft.Length;
            if (currentFrame > currentFrameMax-1)
            {
                currentFrame = 0;
            }
            
            if (currentFrame <= currentFrameMax-1)
            {
                //idle left animation source
                AnimatedObject.renderer.material.mainTexture = idleLeft[currentFrame];
            }            
        }                        
        //Player - Attack Anim State
        if(AnimState == 6 || AnimState == 7)
        {
            // State 7 shares attack frames but has no loop rule above; state 9 sets Loop yet no
            // texture is assigned for it.
            if (currentFrame >= attackLeft.Length)
            {
                currentFrame = 0;
            }

            if (currentFrame < attackLeft.Length)
            {
                //attack left animation source
                AnimatedObject.renderer.material.mainTexture = attackLeft[currentFrame];
            }
        }           
        //Death - Death Anim State
        if(AnimState == 8)
        {
            // Without Loop the last death frame sets stop, and the texture then holds on it even
            // though the cap above sends currentFrame back to 0 after 8.
            if (currentFrame < deathAnim.Length && !stop)
            {
                AnimatedObject.renderer.material.mainTexture = deathAnim[currentFrame];
                stop = !Loop && currentFrame == deathAnim.Length - 1;
            }
        }
        
        //Set old state
        OldAnimState = AnimState;
    }
}
