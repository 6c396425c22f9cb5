using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Two paths. A double click loads "normal" after two seconds. A "Target" held inside shows the
/// loading bar past 3 seconds and loads "vr" past 5. Room is the image index written for either
/// scene.
/// </summary>
public class CommonButton : MonoBehaviour
{

    //Button is hidden with Text, and Text overlays with Button

    //등장할 텍스트 오브젝트
    public GameObject text;

    private int textPos = 0;

    //누르면 Loading Bar 차면서 바뀐다.
    public GameObject LoadingBar;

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
                // Once past 3 seconds ChoiceAvail stays 0, so leaving the trigger no longer resets
                // VRlevel and the timer runs on to the load.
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

        // Every click starts its own ResetTime, and the first one zeroes clickCount doubleClickTime
        // (0.25 seconds) later. A second click must come within that window to reach 2.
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
            GetComponent<Animator>().enabled = true;
            VRlevel = 1;
            text.SetActive(true);

        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.GetComponent<Collider>().tag == "Target")
        {
            GetComponent<Animator>().enabled = false;

            //조건이 되면 앉는다.
            if (ChoiceAvail == 1)
            {
                VRlevel = 0;

            }


            text.SetActive(false);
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
        // the trigger is still inside.
        yield return new WaitForSeconds(3f);
        text.SetActive(false);

    }

}
