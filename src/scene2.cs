/*
 * Runs one repair scene as a chain of steps. Each step's button pulses until clicked, then its
 * tool slides in and gets a Drag component, and finishing the step slides the tool away and
 * unlocks the next button. Progress lives in flags on the GameManager singleton: Start clears them
 * and Update polls them every frame. This class never sets tool1 to tool3 or the tyre and scratch
 * complete flags to true, so those steps advance only when something else raises them. Steps are
 * linked by iTween oncomplete callbacks that name methods of this object, so renaming any of them
 * breaks the chain.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class scene2 : MonoBehaviour
{
    /// <summary>
    /// Start only turns on the truck whose GameManager flag is set; this class never turns either
    /// one off.
    /// </summary>
    public GameObject truck1;
    public GameObject truck2;
    /// <summary>
    /// spark1 to spark3 are shown for truck1's welds and spark4 to spark6 for truck2's, each one
    /// second after its weld begins.
    /// </summary>
    public GameObject spark1;
    public GameObject spark2;
    public GameObject spark3;
    public GameObject spark4;
    public GameObject spark5;
    public GameObject spark6;


    // Use this for initialization
    void Start ()
    {
        if(GameManager.Instance.truck1)
        {
            truck1.SetActive(true);
        }
        if(GameManager.Instance.truck2)
        {
            truck2.SetActive(true);
        }
        // Pulses btn1 between its scale and 1.05 on an endless ping-pong to mark the first step;
        // btn1click stops it.
        iTween.ScaleTo(GameObject.Find("btn1"), iTween.Hash("x",1.05,"y",1.05, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

        // Buttons 2 to 6 and the fuel handle start unclickable, and each is enabled only by the
        // oncomplete of the step before it (enablebtn2 through enablefuelpipe).
        GameObject.Find ("btn2").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("btn3").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("btn4").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("btn5").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("btn6").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("fuelhandle").GetComponent<tk2dButton> ().enabled = false;

        // Clearing every step flag before the first Update means a true value left in the shared
        // GameManager cannot skip or replay a step.
        GameManager.Instance.tool1 = false;
        GameManager.Instance.tool2 = false;
        GameManager.Instance.tool3 = false;
        GameManager.Instance.tool4 = false;
        GameManager.Instance.tool5 = false;
        GameManager.Instance.tool6 = false;

        GameManager.Instance.weld1 = false;
        GameManager.Instance.weld2 = false;
        GameManager.Instance.weld3 = false;

        GameManager.Instance.tyre1air = false;
        GameManager.Instance.tyre2air = false;
        GameManager.Instance.tyre3air = false;
        GameManager.Instance.tyre1aircomplete = false;
        GameManager.Instance.tyre2aircomplete = false;
        GameManager.Instance.tyre3aircomplete = false;
        
        
        GameManager.Instance.scratch1 = false;
        GameManager.Instance.scratch2 = false;
        GameManager.Instance.scratch3 = false;
        GameManager.Instance.scratch1complete = false;
        GameManager.Instance.scratch2complete = false;
        GameManager.Instance.scratch3complete = false;
        
    }
	
	// Update is called once per frame
	void Update () 
    {

        // GetKeyDown is true only in the frame the key goes down, so one tap goes back one screen.
        if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel (Application.loadedLevel - 1);
				}

        // Each tool flag is handled once: the slide-out is called and the flag cleared in the same
        // frame, so the tween is not issued again next frame.
        if (GameManager.Instance.tool1)
        {
            movetool1();
            GameManager.Instance.tool1 = false;
        }
        if (GameManager.Instance.tool2)
        {
            movetool2();
            GameManager.Instance.tool2 = false;
        }
        if (GameManager.Instance.tool3)
        {
            movetool3();
            GameManager.Instance.tool3 = false;
        }


        // The two truck branches differ only in which spark coroutine they start; tool angles,
        // fade rate and follow-on steps are identical.
        if(GameManager.Instance.truck1==true)
        {
            if(GameManager.Instance.weld1)
            {
                // Issued again every frame while weld1 holds; it turns btn3tool1 toward z 18 over
                // 3.5 seconds.
                iTween.RotateTo(GameObject.Find("btn3tool1"),iTween.Hash("z",18,"time",3.5,"easetype", iTween.EaseType.linear));

                // Started on every frame of the weld; each copy waits one second and activates
                // spark1, and repeat activations change nothing.
                StartCoroutine(welddelay1());
                
                
                // Fades the crack by 0.007 alpha per frame with RGB forced to white, so speed
                // depends on frame rate. From alpha 1 it reaches zero on the 143rd frame, about
                // 2.4 seconds at 60 fps.
                GameObject.Find("weld1").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("weld1").GetComponent<tk2dSprite>().color.a-0.007f);
                if(GameObject.Find("weld1").GetComponent<tk2dSprite>().color.a<=0)
                {
                    
                    // Slides the welder to the second crack at x 2.3, and on arrival enabletool31
                    // sets weld2 and plays the sound again.
                    iTween.MoveTo(GameObject.Find("btn3tool"),iTween.Hash("x",2.3,"easetype", iTween.EaseType.linear,"oncomplete","enabletool31","oncompletetarget",gameObject));
                    // Clearing weld1 in this same frame stops the block from running again, so
                    // this MoveTo is issued only once.
                    GameManager.Instance.weld1 = false;
                    GameObject.Find("weldingspark").GetComponent<AudioSource>().Stop();
                    // Sorting order -2 draws the spark beneath sprites with a higher order while
                    // leaving it active.
                    GameObject.Find("spark1").GetComponent<Renderer>().sortingOrder = -2;
                }
            }

            if(GameManager.Instance.weld2)
            {
                iTween.RotateTo(GameObject.Find("btn3tool1"),iTween.Hash("z",-5,"time",3.5,"easetype", iTween.EaseType.linear));

                StartCoroutine(welddelay2());
                GameObject.Find("weld2").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("weld2").GetComponent<tk2dSprite>().color.a-0.007f);
                if(GameObject.Find("weld2").GetComponent<tk2dSprite>().color.a<=0)
                {
                    // The third crack sits at x -1.68, and enabletool32 starts weld3 when the
                    // welder gets there.
                    iTween.MoveTo(GameObject.Find("btn3tool"),iTween.Hash("x",-1.68,"easetype", iTween.EaseType.linear,"oncomplete","enabletool32","oncompletetarget",gameObject));
                    GameManager.Instance.weld2 = false;
                    GameObject.Find("weldingspark").GetComponent<AudioSource>().Stop();
                    GameObject.Find("spark2").GetComponent<Renderer>().sortingOrder = -2;
                }
            }

            if(GameManager.Instance.weld3)
            {
                iTween.RotateTo(GameObject.Find("btn3tool1"),iTween.Hash("z",-18,"time",3.5,"easetype", iTween.EaseType.linear));

                StartCoroutine(welddelay3());
                GameObject.Find("weld3").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("weld3").GetComponent<tk2dSprite>().color.a-0.007f);
                if(GameObject.Find("weld3").GetComponent<tk2dSprite>().color.a<=0)
                {
                    // The last weld has no crack after it, so it calls movetool3 directly, which
                    // slides the welder off and unlocks btn4.
                    GameManager.Instance.weld3 = false;
                    GameObject.Find("weldingspark").GetComponent<AudioSource>().Stop();
                    GameObject.Find("spark3").GetComponent<Renderer>().sortingOrder = -2;
                    movetool3();
                }
            }
        }
        // Same sequence as the truck1 branch, but it activates spark4 to spark6; the sorting-order
        // change still looks up spark1 to spark3 by name.
        if(GameManager.Instance.truck2==true)
        {
            if(GameManager.Instance.weld1)
            {
                iTween.RotateTo(GameObject.Find("btn3tool1"),iTween.Hash("z",18,"time",3.5,"easetype", iTween.EaseType.linear));

                StartCoroutine(welddelay4());
                GameObject.Find("weld1").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("weld1").GetComponent<tk2dSprite>().color.a-0.007f);
                if(GameObject.Find("weld1").GetComponent<tk2dSprite>().color.a<=0)
                {
                    iTween.MoveTo(GameObject.Find("btn3tool"),iTween.Hash("x",2.3,"easetype", iTween.EaseType.linear,"oncomplete","enabletool31","oncompletetarget",gameObject));
                    GameManager.Instance.weld1 = false;
                    GameObject.Find("weldingspark").GetComponent<AudioSource>().Stop();
                    GameObject.Find("spark1").GetComponent<Renderer>().sortingOrder = -2;
                }
            }
            if(GameManager.Instance.weld2)
            {
                iTween.RotateTo(GameObject.Find("btn3tool1"),iTween.Hash("z",-5,"time",3.5,"easetype", iTween.EaseType.linear));

                StartCoroutine(welddelay5());
                GameObject.Find("weld2").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("weld2").GetComponent<tk2dSprite>().color.a-0.007f);
                if(GameObject.Find("weld2").GetComponent<tk2dSprite>().color.a<=0)
                {
                    iTween.MoveTo(GameObject.Find("btn3tool"),iTween.Hash("x",-1.68,"easetype", iTween.EaseType.linear,"oncomplete","enabletool32","oncompletetarget",gameObject));
                    GameManager.Instance.weld2 = false;
                    GameObject.Find("weldingspark").GetComponent<AudioSource>().Stop();
                    GameObject.Find("spark2").GetComponent<Renderer>().sortingOrder = -2;
                }
            }
            if(GameManager.Instance.weld3)
            {
                iTween.RotateTo(GameObject.Find("btn3tool1"),iTween.Hash("z",-18,"time",3.5,"easetype", iTween.EaseType.linear));

                StartCoroutine(welddelay6());
                GameObject.Find("weld3").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("weld3").GetComponent<tk2dSprite>().color.a-0.007f);
                if(GameObject.Find("weld3").GetComponent<tk2dSprite>().color.a<=0)
                {
                    GameManager.Instance.weld3 = false;
                    GameObject.Find("weldingspark").GetComponent<AudioSource>().Stop();
                    GameObject.Find("spark3").GetComponent<Renderer>().sortingOrder = -2;
                    movetool3();
                }
            }
        }

        
        // A tyre inflates only while both its step flag and its complete flag are true. tyre1air
        // comes from enabletool4 and later tyres from the tyre before them.
        if(GameManager.Instance.tyre1air && GameManager.Instance.tyre1aircomplete)
        {
            // Bobs the pump handle in local y toward 0.53 on a ping-pong loop while inflating; the
            // iTween.Stop below ends it.
            iTween.MoveTo(GameObject.Find("btn4tool1"),iTween.Hash("y",0.53,"islocal",true,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
            // Fades by 0.003 alpha per frame: from alpha 1 that takes 334 frames, about 5.6
            // seconds at 60 fps.
            GameObject.Find("tyre1inflat").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("tyre1inflat").GetComponent<tk2dSprite>().color.a-0.003f);
            if(GameObject.Find("tyre1inflat").GetComponent<tk2dSprite>().color.a<=0)
            {
                Debug.Log("in alpha is zero ");
                GameObject.Find("airpump").GetComponent<AudioSource>().Stop();
                // Hands over to the second tyre, which still waits for tyre2aircomplete before it
                // starts.
                GameManager.Instance.tyre1air = false;
                GameManager.Instance.tyre2air = true;
                iTween.Stop(GameObject.Find("btn4tool1"));
                // Attaches a Drag component to the pump body again, as enabletool4 did at the
                // start of the tyre step.
                GameObject.Find("btn4tool").AddComponent<Drag>();

            }
        
        }
        if(GameManager.Instance.tyre2air && GameManager.Instance.tyre2aircomplete)
        {
            iTween.MoveTo(GameObject.Find("btn4tool1"),iTween.Hash("y",0.53,"islocal",true,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
            GameObject.Find("tyre2inflat").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("tyre2inflat").GetComponent<tk2dSprite>().color.a-0.003f);
            if(GameObject.Find("tyre2inflat").GetComponent<tk2dSprite>().color.a<=0)
            {
                GameObject.Find("airpump").GetComponent<AudioSource>().Stop();
                GameManager.Instance.tyre2air = false;
                GameManager.Instance.tyre3air = true;
                iTween.Stop(GameObject.Find("btn4tool1"));
                GameObject.Find("btn4tool").AddComponent<Drag>();
            }
        }
        // No fourth tyre flag follows, so finishing tyre 3 calls moveairpump instead of handing
        // on.
        if(GameManager.Instance.tyre3air && GameManager.Instance.tyre3aircomplete)
        {
            iTween.MoveTo(GameObject.Find("btn4tool1"),iTween.Hash("y",0.53,"islocal",true,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
            GameObject.Find("tyre3inflat").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("tyre3inflat").GetComponent<tk2dSprite>().color.a-0.003f);
            if(GameObject.Find("tyre3inflat").GetComponent<tk2dSprite>().color.a<=0)
            {
                GameObject.Find("airpump").GetComponent<AudioSource>().Stop();
                GameManager.Instance.tyre3air = false;
                iTween.Stop(GameObject.Find("btn4tool1"));
                GameObject.Find("btn4tool").AddComponent<Drag>();
                moveairpump();
            }
        }

        // Scratches follow the tyre pattern: enabletool5 sets scratch1, each scratchNcomplete must
        // be raised elsewhere, and each finished scratch hands on to the next.
        if(GameManager.Instance.scratch1 && GameManager.Instance.scratch1complete)
        {
            // Spins btn5tool1 toward z 420 every 0.1 seconds on a loop while buffing; it is
            // stopped when the scratch is gone.
            iTween.RotateTo(GameObject.Find("btn5tool1"),iTween.Hash("z",420,"time",0.1,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
            
            GameObject.Find("scratch1").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("scratch1").GetComponent<tk2dSprite>().color.a-0.003f);
            if(GameObject.Find("scratch1").GetComponent<tk2dSprite>().color.a<=0)
            {
                GameObject.Find("buffmachine").GetComponent<AudioSource>().Stop();
                Debug.Log("in alpha is zero ");
                GameManager.Instance.scratch1 = false;
                GameManager.Instance.scratch2 = true;
                iTween.Stop(GameObject.Find("btn5tool1"));
                GameObject.Find("btn5tool").AddComponent<Drag>();
                
            }
            
        }

        if(GameManager.Instance.scratch2 && GameManager.Instance.scratch2complete)
        {
                iTween.RotateTo(GameObject.Find("btn5tool1"),iTween.Hash("z",420,"time",0.1,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
                
                GameObject.Find("scratch2").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("scratch2").GetComponent<tk2dSprite>().color.a-0.003f);
                if(GameObject.Find("scratch2").GetComponent<tk2dSprite>().color.a<=0)
                {
                    GameObject.Find("buffmachine").GetComponent<AudioSource>().Stop();
                    Debug.Log("in alpha is zero ");
                    GameManager.Instance.scratch2 = false;
                    GameManager.Instance.scratch3 = true;
                    iTween.Stop(GameObject.Find("btn5tool1"));
                    GameObject.Find("btn5tool").AddComponent<Drag>();
                    
                }
        }

        if(GameManager.Instance.scratch3 && GameManager.Instance.scratch3complete)
        {
                iTween.RotateTo(GameObject.Find("btn5tool1"),iTween.Hash("z",420,"time",0.1,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
                
                GameObject.Find("scratch3").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("scratch3").GetComponent<tk2dSprite>().color.a-0.003f);
                if(GameObject.Find("scratch3").GetComponent<tk2dSprite>().color.a<=0)
                {
                    GameObject.Find("buffmachine").GetComponent<AudioSource>().Stop();
                    Debug.Log("in alpha is zero ");
                    GameManager.Instance.scratch3 = false;
                    iTween.Stop(GameObject.Find("btn5tool1"));
                    GameObject.Find("btn5tool").AddComponent<Drag>();
                    // After the third scratch, movetool5 slides the buffer off and unlocks btn6.
                    movetool5();
                    
                }
        }
	}

    /// <summary>
    /// Disables the button before anything else so a second click cannot start another slide. It
    /// then stops the pulse and slides btn1tool to x 4.3, where enabletool1 attaches Drag.
    /// </summary>
    void btn1click()
    {
        GameObject.Find("btn1").GetComponent<tk2dButton>().enabled = false;
        iTween.Stop(GameObject.Find("btn1"));
        iTween.MoveTo(GameObject.Find("btn1tool"),iTween.Hash("x",4.3,"easetype", iTween.EaseType.linear,"oncomplete","enabletool1","oncompletetarget",gameObject));

    }

    void enabletool1()
    {
        GameObject.Find ("btn1tool").AddComponent<Drag> ();
    }

    /// <summary>
    /// Called from Update once tool1 is raised; slides the tool on to x 6, and on arrival
    /// enablebtn2 unlocks the next button.
    /// </summary>
    void movetool1()
    {
        iTween.MoveTo(GameObject.Find("btn1tool"),iTween.Hash("x",6,"easetype", iTween.EaseType.linear,"oncomplete","enablebtn2","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Gives btn2 the same pulse Start gave btn1, then makes it clickable.
    /// </summary>
    void enablebtn2()
    {
        iTween.ScaleTo(GameObject.Find("btn2"), iTween.Hash("x",1.05,"y",1.05, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        GameObject.Find ("btn2").GetComponent<tk2dButton> ().enabled = true;
    }

    void btn2click()
    {
        GameObject.Find ("btn2").GetComponent<tk2dButton> ().enabled = false;
        iTween.Stop (GameObject.Find ("btn2"));
        iTween.MoveTo(GameObject.Find("btn2tool"),iTween.Hash("x",4.3,"easetype", iTween.EaseType.linear,"oncomplete","enabletool2","oncompletetarget",gameObject));
    }

    void enabletool2()
    {
        GameObject.Find ("btn2tool").AddComponent<Drag> ();
    }

    /// <summary>
    /// Same as movetool1 for the second tool, and it unlocks btn3 on arrival.
    /// </summary>
    void movetool2()
    {
            iTween.MoveTo(GameObject.Find("btn2tool"),iTween.Hash("x",6,"easetype", iTween.EaseType.linear,"oncomplete","enablebtn3","oncompletetarget",gameObject));
    }

    void enablebtn3()
    {
        iTween.ScaleTo(GameObject.Find("btn3"), iTween.Hash("x",1.05,"y",1.05, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        GameObject.Find ("btn3").GetComponent<tk2dButton> ().enabled = true;
    }

    /// <summary>
    /// Slides the welder in to x 3.8, and enabletool3 then starts the first weld.
    /// </summary>
    void btn3click()
    {
        GameObject.Find ("btn3").GetComponent<tk2dButton> ().enabled = false;
        iTween.Stop (GameObject.Find ("btn3"));
        iTween.MoveTo(GameObject.Find("btn3tool"),iTween.Hash("x",3.8,"easetype", iTween.EaseType.linear,"oncomplete","enabletool3","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Starts welding the first crack; enabletool31 and enabletool32 start the second and third. The
    /// welding sound starts here, once per crack, and Update stops it when the crack is gone.
    /// </summary>
    void enabletool3()
    {
        GameManager.Instance.weld1 = true;
        GameObject.Find("weldingspark").GetComponent<AudioSource>().Play();
    }
    void enabletool31()
    {
        GameManager.Instance.weld2 = true;
        GameObject.Find("weldingspark").GetComponent<AudioSource>().Play();
    }
    
    void enabletool32()
    {
        GameManager.Instance.weld3 = true;
        GameObject.Find("weldingspark").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// One coroutine per spark field; Update starts 1 to 3 for truck1 and 4 to 6 for truck2.
    /// </summary>
    IEnumerator welddelay1()
    {
        yield return new WaitForSeconds(1);
        spark1.SetActive(true);
    }
    IEnumerator welddelay2()
    {
        yield return new WaitForSeconds(1);
        spark2.SetActive(true);
    }
    IEnumerator welddelay3()
    {
        yield return new WaitForSeconds(1);
        spark3.SetActive(true);
    }
    IEnumerator welddelay4()
    {
        yield return new WaitForSeconds(1);
        spark4.SetActive(true);
    }
    IEnumerator welddelay5()
    {
        yield return new WaitForSeconds(1);
        spark5.SetActive(true);
    }
    IEnumerator welddelay6()
    {
        yield return new WaitForSeconds(1);
        spark6.SetActive(true);
    }

    /// <summary>
    /// Reached from the end of weld3 and from the tool3 flag in Update; either way the welder goes
    /// to x -9 and btn4 unlocks.
    /// </summary>
    void movetool3()
    {
        iTween.MoveTo(GameObject.Find("btn3tool"),iTween.Hash("x",-9,"easetype", iTween.EaseType.linear,"oncomplete","enablebtn4","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Shows a Unity Ads advertisement, then pulses and enables btn4 without waiting for the ad to
    /// finish.
    /// </summary>
    void enablebtn4()
    {
        Advertisement.Show();
        iTween.ScaleTo(GameObject.Find("btn4"), iTween.Hash("x",1.05,"y",1.05, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        GameObject.Find ("btn4").GetComponent<tk2dButton> ().enabled = true;
    }
    void btn4click()
    {
        GameObject.Find ("btn4").GetComponent<tk2dButton> ().enabled = false;
        iTween.Stop (GameObject.Find ("btn4"));
        iTween.MoveTo(GameObject.Find("btn4tool"),iTween.Hash("x",3.8,"easetype", iTween.EaseType.linear,"oncomplete","enabletool4","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Starts tyre 1 by setting tyre1air; Update does nothing until tyre1aircomplete is also true.
    /// </summary>
    void enabletool4()
    {
        GameObject.Find ("btn4tool").AddComponent<Drag> ();
        GameManager.Instance.tyre1air = true;
    }

    /// <summary>
    /// Slides the pump off to x -9, and when it arrives enablebtn5 unlocks the scratch step.
    /// </summary>
    void moveairpump()
    {
        iTween.MoveTo(GameObject.Find("btn4tool"),iTween.Hash("x",-9,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","enablebtn5","oncompletetarget",gameObject));
    }

    void enablebtn5()
    {
        iTween.ScaleTo(GameObject.Find("btn5"), iTween.Hash("x",1.05,"y",1.05, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        GameObject.Find ("btn5").GetComponent<tk2dButton> ().enabled = true;
    }

    void btn5click()
    {
        GameObject.Find ("btn5").GetComponent<tk2dButton> ().enabled = false;
        iTween.Stop (GameObject.Find ("btn5"));
        iTween.MoveTo(GameObject.Find("btn5tool"),iTween.Hash("x",3.8,"easetype", iTween.EaseType.linear,"oncomplete","enabletool5","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Starts scratch 1; buffing begins in Update only once scratch1complete is also true.
    /// </summary>
    void enabletool5()
    {
        GameObject.Find ("btn5tool").AddComponent<Drag> ();
        GameManager.Instance.scratch1 = true;
    }

    void movetool5()
    {
        iTween.MoveTo(GameObject.Find("btn5tool"),iTween.Hash("x",-9,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","enablebtn6","oncompletetarget",gameObject));
    }

    void enablebtn6()
    {
        iTween.ScaleTo(GameObject.Find("btn6"), iTween.Hash("x",1.05,"y",1.05, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        GameObject.Find ("btn6").GetComponent<tk2dButton> ().enabled = true;
    }

    /// <summary>
    /// Fuel runs as its own callback chain: the fuel image bounces to (0, 0.5), movefuelpipe brings
    /// the handle to x 3.4, and enablefuelpipe makes it clickable.
    /// </summary>
    void btn6click()
    {
        GameObject.Find ("btn6").GetComponent<tk2dButton> ().enabled = false;
        iTween.Stop (GameObject.Find ("btn6"));
        iTween.MoveTo(GameObject.Find("fuelimage"),iTween.Hash("x",0,"y",0.5,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","movefuelpipe","oncompletetarget",gameObject));
    }

    void movefuelpipe()
    {
        iTween.MoveTo(GameObject.Find("fuelhandle"),iTween.Hash("x",3.4,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","enablefuelpipe","oncompletetarget",gameObject));
    }

    void enablefuelpipe()
    {
        GameObject.Find ("fuelhandle").GetComponent<tk2dButton> ().enabled = true;
    }

    /// <summary>
    /// This tween's empty oncomplete triggers nothing. The next step is timed by the fuelpipe
    /// coroutine, three seconds from the click rather than from the tween's end.
    /// </summary>
    void fuelpipeclick()
    {
        GameObject.Find ("fuelhandle").GetComponent<tk2dButton> ().enabled = false;
        iTween.MoveTo(GameObject.Find("fuelhandle"),iTween.Hash("x",-0.77,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","","oncompletetarget",gameObject));
        StartCoroutine (fuelpipe ());
    }

    /// <summary>
    /// After the wait, the handle leaves to x 9, and its arrival starts movefuelimage.
    /// </summary>
    IEnumerator fuelpipe()
    {
        yield return new WaitForSeconds (3);
        iTween.MoveTo(GameObject.Find("fuelhandle"),iTween.Hash("x",9,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","movefuelimage","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Slides the fuel image off to x -10, and nextlevel runs only when that tween ends.
    /// </summary>
    void movefuelimage()
    {
        iTween.MoveTo(GameObject.Find("fuelimage"),iTween.Hash("x",-10,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","nextlevel","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Loads the next scene by build index, so the build order decides which scene follows this
    /// one.
    /// </summary>
    void nextlevel()
    {
            Application.LoadLevel(Application.loadedLevel + 1);
    }
}
