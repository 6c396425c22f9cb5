using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Hover shows the label. A click or a "Target" trigger waits two seconds, then loads the "normal"
/// scene with this button's fixed image index.
/// </summary>
public class Button2 : MonoBehaviour
{

    //Button is hidden with Text, and Text overlays with Button

    //등장할 텍스트 오브젝트
    public GameObject text;

    //등장할 위치
    public Transform textExactPos;

    private int textPos = 0;

    public Transform MainCamera;

    //누르면 Loading Bar 차면서 바뀐다.
    public GameObject LoadingBar;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (textPos == 1)
        {

        }
    }

    //마우스가 들어오면 존재하는 텍스트(T5_1) 표시
    void OnMouseEnter()
    {
        text.SetActive(true);
    }

    //마우스가 나가면 존재하는 텍스트(T5_1) 숨기기
    void OnMouseExit()
    {
        text.SetActive(false);
    }


    void OnMouseDown()
    {
        LoadingBar.SetActive(true);
        StartCoroutine("CountDown");
    }



    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.GetComponent<Collider>().tag == "Target")
        {
            StartCoroutine("CountDown");
            PlayerPrefs.SetInt("HoleOnAnimation", 1);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.GetComponent<Collider>().tag == "Target")
        {
            // Stopping by name ends every CountDown this object started by name, so leaving within
            // two seconds cancels the scene load.
            StopCoroutine("CountDown");
            print("Stopped!");
            PlayerPrefs.SetInt("HoleOnAnimation", 0);

        }
    }

    //Starts Count down when you click it.
    IEnumerator CountDown()
    {
        PlayerPrefs.SetInt("MotionTrue", 0);
        PlayerPrefs.SetInt("HoleOnAnimation", 1);

        yield return new WaitForSeconds(2);

        // The async load completes on a later frame, so the keys written below are already set
        // when the new scene starts.
        SceneManager.LoadSceneAsync("normal");
        PlayerPrefs.SetInt("HoleOnAnimation", 0);
        PlayerPrefs.SetInt("FadeAnimation", 1);

        PlayerPrefs.SetInt("MotionTrue", 1);
        //For Switching Images
        PlayerPrefs.SetInt("ImageSwap", 0);

    }
}
