/*
 * Switches the player between a seated, on-foot and flying or parachute setup by turning UI
 * buttons, joysticks, cameras and character components on and off. Start hides the fade image and
 * the trails, then runs the get-out path right away, so Camera_Assigner sets up flying after two
 * seconds. When a Player enters the trigger, the place button appears and the script stores the
 * entering object and two of its children as camera anchors. Place_Button_Pressed uses those
 * anchors and starts a white fade, which Update runs until Image_Fade_Out resets it.
 */
using UnityEngine;
using UnityEngine.UI;


public class Placer_At_point_Script : MonoBehaviour
{
    public GameObject Third_Person_Player, Joystick_Controls, Joystick_Camera, Camera_Focus_Point, Get_In_Veh_Canvas;
    public GameObject Vehicle_Camera_Point, Place_Button, Player_To_Be, Exiter_Button, Car_Handle_Point;
    /// <summary>
    /// Set to true only by Place_Button_Pressed, and set back to false on get-out and on Player
    /// trigger exit; the HandleTrigger log in OnTriggerEnter runs only while it is true.
    /// </summary>
    public bool first_Check_Should_True;
    public Image Fade_Image;
    bool fade_In;
    public GameObject Flying_Camera, third_Person_Controls, Flying_Player_Joystick, Flying_Car_Joystick;
    public GameObject parachute_Button, In_Button_Of_Car;

    public GameObject particle_OBJ_1, particle_OBJ_2, particle_OBJ_3, particle_OBJ_4;
    /// <summary>
    /// Fade progress, where 1 is opaque white; Image_Fade_Out sets it back to 1 so the next fade
    /// starts from full white.
    /// </summary>
    float counter = 1;
    // Start is called before the first frame update
    void Start()
    {
        parachute_Button.SetActive(false);
        Third_Person_Player = GameObject.FindGameObjectWithTag("Third_Person_Player");

        Fade_Image.enabled = false;

        first_Check_Should_True = false;
        fade_In = false;

        particle_OBJ_1.GetComponent<TrailRenderer>().enabled =false;
        particle_OBJ_2.GetComponent<TrailRenderer>().enabled = false;
        particle_OBJ_3.GetComponent<TrailRenderer>().enabled = false;
        particle_OBJ_4.GetComponent<TrailRenderer>().enabled = false;

        Get_Out_Button_Pressed();
    }

    // Update is called once per frame
    void Update()
    {
        if(fade_In)
        {
            // This runs per frame, not per second: from 1 the values are 0.9, 0.8, and so on, and
            // on the ninth frame the value is about 0.1, below 0.17, so the fade lasts about nine
            // frames.
            counter -= .1f;

            Fade_Image.color = Color.Lerp(Color.clear, Color.white, counter);
            if (counter < .17f)
            {
                fade_In = false;
               
                Image_Fade_Out();
                
                
            }
        }
    }

   

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Place_Button.SetActive(true);
            print("Player_Triggering_In");
            Player_To_Be = col.gameObject;
            // The entering object must have at least six children; Place_Button_Pressed reads
            // these two anchors, so it needs this trigger to have fired first.
            Vehicle_Camera_Point = col.gameObject.transform.GetChild(4).gameObject;
            Camera_Focus_Point = col.gameObject.transform.GetChild(5).gameObject;

            
        }
        if(col.gameObject.tag == "HandleTrigger" && first_Check_Should_True )
        {
            print("Handle_Triggered");
           
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Place_Button.SetActive(false);
            first_Check_Should_True = false;
            print("Player_Triggering_Out");
            Player_To_Be = null;
        }
    }

    public void Place_Button_Pressed()
    {
        Fade_Image.enabled = true;
        fade_In = true;

        // Moves the object found by tag in Start, not the Player_To_Be stored from the trigger.
        Third_Person_Player.transform.position = Car_Handle_Point.transform.position;
        Third_Person_Player.transform.rotation = Car_Handle_Point.transform.rotation;

        Joystick_Controls.SetActive(false);

        Joystick_Camera.transform.position = Vehicle_Camera_Point.transform.position;
        Joystick_Camera.transform.LookAt(Camera_Focus_Point.transform);
        
        Place_Button.SetActive(false);
        first_Check_Should_True = true;

        Invoke("Waiter", 1f);
    }

    public void Waiter()
    {
    }
    public void Get_Out_Button_Pressed()
    {
        In_Button_Of_Car.SetActive(false);
        first_Check_Should_True = false;
        parachute_Button.SetActive(true);
        // Invoke finds the method by its name string, so renaming Camera_Assigner stops this call
        // without any compile error.
        Invoke("Camera_Assigner", 2f);
        
    }
    void Camera_Assigner()
    {
 
        GetComponent<CustomGravity>().enabled = true;

        Flying_Player_Joystick.SetActive(true);
        Flying_Camera.SetActive(true);
        
        particle_OBJ_1.GetComponent<TrailRenderer>().enabled = true;
        particle_OBJ_2.GetComponent<TrailRenderer>().enabled = true;
        particle_OBJ_3.GetComponent<TrailRenderer>().enabled = true;
        particle_OBJ_4.GetComponent<TrailRenderer>().enabled = true;

        gameObject.GetComponent<ThirdPersonUserControl>().enabled = false;
        gameObject.GetComponent<ThirdPersonCharacter>().enabled = false;
        // With the third-person components off and all constraints cleared, CustomGravity and the
        // physics can rotate the body freely while flying.
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Flying_Car_Joystick.SetActive(false);
        GetComponent<CustomGravity>().anim.SetBool("idle",true);
    }
    public void Image_Fade_In()
    {
       
    }

    public void Image_Fade_Out()
    {
        Fade_Image.enabled = false;
        Fade_Image.color = Color.white;
        counter = 1;
    }
}
