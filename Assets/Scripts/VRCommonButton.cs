using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Like the common button, but the gaze trigger drives the Animator on MainAnimation. It also
/// records in ResetVR whether the Target is inside (0) or has left (1). Past 3 seconds inside, the
/// loading bar shows; past 5, "vr" loads with Room.
/// </summary>
public class VRCommonButton : MonoBehaviour
{

    //Button is hidden with Text, and Text overlays with Button

    //등장할 텍스트 오브젝트
    public GameObject text;

    private int textPos = 0;

    //누르면 Loading Bar 차면서 바뀐다.
    public GameObject LoadingBar;

    //Main 클릭시 GameObject Animation 움직이기
    public GameObject MainAnimation;

    //For Switching Images
    public int Room;

    //Counts down!
    private float time;

    //Loads VR if VRlevel == 1, once: 2 after the load is asked for
    private int VRlevel;

    //씬 이동 제한 조건
    private int ChoiceAvail = 1;

    //Double Click!
    private int clickCount;

    public float doubleClickTime = 0.25f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (VRlevel == 1)
        {
            time = time + Time.deltaTime;
            print(time);

            //StopButton
            if (time > 3)
            {
                // Past 3 seconds ChoiceAvail stays 0, so a later exit keeps VRlevel at 1 and the
                // timer continues to the "vr" load.
                ChoiceAvail = 0;
                LoadingBar.SetActive(true);
            }

            if (time > 5)
            {
                SceneManager.LoadSceneAsync("vr");
                //For Switching Images
                PlayerPrefs.SetInt("ImageSwap", Room);
                VRlevel = 2;
            }


        }
        else if (VRlevel == 0)
        {
            // The timer only restarts from zero while VRlevel is 0, which exiting the trigger sets
            // only before the 3-second lock.
            time = 0;
        }

    }

    void OnMouseEnter()
    {
    }

    void OnMouseExit()
    {
    }

    //Option for getting Double Clicked
    void OnMouseDown()
    {
        clickCount++;

        //Starts coroutine that resets clickCount in doubleClickTime seconds
        StartCoroutine("ResetTime");

        if (clickCount == 1)
        {
            text.SetActive(true);
        }

        // Each click starts its own ResetTime, and the first one zeroes clickCount after
        // doubleClickTime (0.25 seconds). The second click must land within that window.
        if (clickCount == 2)
        {
            LoadingBar.SetActive(true);
            StartCoroutine("CountDown");
        }

    }



    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.GetComponent<Collider>().tag == "Target")
        {
            //Animation On
            MainAnimation.GetComponent<Animator>().enabled = true;
            VRlevel = 1;
            text.SetActive(true);
            PlayerPrefs.SetInt("ResetVR", 0);

        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.GetComponent<Collider>().tag == "Target")
        {
            MainAnimation.GetComponent<Animator>().enabled = false;

            //조건이 되면 앉는다.
            if (ChoiceAvail == 1)
            {
                VRlevel = 0;

            }


            text.SetActive(false);

            // ResetVR is written as 1 on every exit, including after the 3-second lock when
            // VRlevel stays 1.
            PlayerPrefs.SetInt("ResetVR", 1);

        }
    }

    //Starts Count down when you click it.
    IEnumerator CountDown()
    {
        PlayerPrefs.SetInt("MotionTrue", 0);
        PlayerPrefs.SetInt("HoleOnAnimation", 1);

        yield return new WaitForSeconds(2);

        SceneManager.LoadSceneAsync("normal");
        PlayerPrefs.SetInt("HoleOnAnimation", 0);
        PlayerPrefs.SetInt("FadeAnimation", 1);

        PlayerPrefs.SetInt("MotionTrue", 1);
        //For Switching Images
        PlayerPrefs.SetInt("ImageSwap", Room);

    }

    //Loads the VR scene after a short delay.
    IEnumerator CountDown2()
    {
        yield return new WaitForSeconds(2);

        LoadingBar.SetActive(true);
        SceneManager.LoadSceneAsync("vr");
        PlayerPrefs.SetInt("ImageSwap", Room);



    }


    //Resets clickCount shortly after a click, then hides the text
    IEnumerator ResetTime()
    {
        yield return new WaitForSeconds(doubleClickTime);
        clickCount = 0;

        // Each click's ResetTime hides the label about 3.25 seconds after that click, even while
        // the trigger is inside.
        yield return new WaitForSeconds(3f);
        text.SetActive(false);

    }

}
