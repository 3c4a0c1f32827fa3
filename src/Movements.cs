/*
 * Moves the player character from input: the vertical axis walks forward or back, the horizontal
 * axis turns, Shift runs, Space jumps when the ground sensor allows, and holding E near a box
 * parents the box's parent to the player so it moves along. Update reads input and sets animator
 * flags, while FixedUpdate plays step or drag sounds on the shared effects source when that source
 * is free.
 */
using UnityEngine;

public class Movements : MonoBehaviour {
    
    private Animator anim;
    public float vel = 1f;
    public float run;
    private GameObject box, boxInRange;
    public coliderChao isGround;
    private bool pushingBox;
    float rotate;
    float move;
    Rigidbody rig;
    public float forca;
    


    // Use this for initialization
    void Start () {
        pushingBox = false;
        anim = GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();
        // This overrides any inspector value for the jump force.
        forca = 270;


    }
	
	// Update is called once per frame
	void Update () {
        // boxInRange is set by the trigger callbacks below, and grabbing locks turning so the box
        // is pushed straight.
        if (boxInRange != null && Input.GetKeyDown(KeyCode.E))
        {
            anim.SetBool("Grab", true);
            box = boxInRange;
            box.transform.parent.SetParent(gameObject.transform);
            rotate = 0;
            pushingBox = true;
        }

        move = Input.GetAxis("Vertical");
        if (!pushingBox)
        {
            rotate = Input.GetAxis("Horizontal");
        }
        transform.Translate(0, 0, move * Time.deltaTime * vel);
        Debug.Log(move);
        // Turns 150 degrees a second: 3 a frame at 50 frames a second.
        transform.Rotate(0, rotate * 150 * Time.deltaTime, 0);

        if (move > 0 || move<0)
        {
            anim.SetBool("Walk", true);
        }

        // With move at 0.05, Walk is set true above and then false here, while negative input
        // keeps Walk on.
        if(move<0.1 && move >= 0)
        {
            anim.SetBool("Walk", false);
        }

        if (Input.GetKeyDown(KeyCode.Space) && isGround.podePular)
        {
            anim.SetBool("Jump", true);
            rig.AddForce(transform.up* forca);
        } 
        else
        {
            anim.SetBool("Jump", false);
        }

        if (Input.GetKeyUp(KeyCode.E))
        {
            anim.SetBool("Grab", false);
            if (box != null)
                box.transform.parent.SetParent(null);
            pushingBox = false;
        }


        // vel stays at run until Shift is released, even if forward input stops.
        if (move>0 && Input.GetKey(KeyCode.LeftShift)){

        	anim.SetBool("Run",true);
        	vel=run;
        	
        }else{
        	anim.SetBool("Run",false);
        }

        if (Input.GetKeyUp(KeyCode.LeftShift)){
        	vel=1;
        }

    }

    private void FixedUpdate()
    {
        if (move > 0 || move < 0)
        {
            // A playing clip is never interrupted, so a new sound starts only once the previous
            // sound, of any kind, has ended.
            if (anim.GetBool("Grab") && !AudioController.Singleton.sfx.isPlaying)
            {
                Debug.Log(AudioController.Singleton.sfx.isPlaying);
                AudioController.Singleton.PlayEffectFx("Arrastar");

            }else if(!AudioController.Singleton.sfx.isPlaying)
            {
                AudioController.Singleton.PlayEffectFx("Passo Normal");
            }
        }
        
    }


    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Box")
            boxInRange = other.gameObject;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == boxInRange)
            boxInRange = null;
    }

   
}
