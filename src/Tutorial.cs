/*
 * Runs the first-level tutorial by gating the on-screen buttons: Start makes every button ignore
 * touches, hides jump and crouch, and shows the first text. The public Enable methods, reached
 * through the static Obj, then show the next text, unlock specific buttons and record the step in
 * count. Enabelallbuttons ends it by restoring every button, clearing Disablejoystick and
 * activating the level's players.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
    public static Tutorial Obj; // static variable of tutorial class
    public UnityEngine.UI.Image Pausebtn;
    public UnityEngine.UI.Image Joystickbtn;
    public UnityEngine.UI.Image Shootbtn;
    public UnityEngine.UI.Image Zoombtn;
    public UnityEngine.UI.Image Crouchbtn;
    public UnityEngine.UI.Image Jumpbtn;
    public int count;
    public GameObject[] Alltutorialtexts; //Store all text
    /// <summary>
    /// Set true when the shoot step is shown and cleared by Enabelallbuttons; this class only
    /// writes it.
    /// </summary>
    public bool Disablejoystick;

    void Awake()
    {
        this.gameObject.SetActive(false);

        if (UIcontrol.Levelselected == 1)
        {
            Obj = this;
        }
        else
        {
            this.gameObject.SetActive(false);               //disable tutorial if level is not 1 (first level)
        }
    }

	// Use this for initialization
	void Start () {
        // Turning off raycastTarget leaves each button visible but unclickable; jump and crouch
        // are hidden outright as well.
        Pausebtn.raycastTarget = false;
        Joystickbtn.raycastTarget = false;
        Shootbtn.raycastTarget = false;
        Zoombtn.raycastTarget = false;
        Crouchbtn.raycastTarget = false;
        Jumpbtn.raycastTarget = false;


        Jumpbtn.enabled = false;
        Crouchbtn.enabled = false;
        Enabletexts (0);
	}

    /// <summary>
    /// Shows exactly one tutorial text, hiding the rest first; Num must be a valid index into
    /// Alltutorialtexts. Step 3 also makes the zoom button clickable.
    /// </summary>
    public void Enabletexts(int Num)
    {
        Disablealltexts();
        Alltutorialtexts[Num].SetActive(true);

        if (Num == 3)
        {
            Zoombtn.raycastTarget = true;
        }
    }

    public void Disablealltexts()
    {
        for (int i = 0; i < Alltutorialtexts.Length; i++)
        {
            Alltutorialtexts[i].SetActive(false);   //disable all text script
        }
    }

    public void Enableshootnow() {
        Enabletexts(2);
        count = 2;
        Shootbtn.raycastTarget = true;
        Disablejoystick = true;
    }

    public void Enablezoomoutbutton() {
        Enabletexts(4);
        count = 4;
        Zoombtn.raycastTarget = true;
    }

    public void EnableCrouchbutton() {
        Crouchbtn.enabled = true;
        Crouchbtn.raycastTarget = true;
    }

    public void Enabelallbuttons()
    {
        Pausebtn.raycastTarget = true;
        Joystickbtn.raycastTarget = true;
        Shootbtn.raycastTarget = true;
        Zoombtn.raycastTarget = true;
        Crouchbtn.raycastTarget = true;
        Jumpbtn.raycastTarget = true;


        Jumpbtn.enabled = true;
        Crouchbtn.enabled = true;
        Disablejoystick = false;

        if (Levelshandler.Obj)
        {
            Levelshandler.Obj.Level1players.SetActive(true);
        }
    }
}
