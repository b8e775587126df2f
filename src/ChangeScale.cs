/*
 * Handles the shuttle launch. Pressing assembleover plays the Voice clip, then shrinks the airship
 * to nothing while moving it to point over three seconds. It then plays launch.mp4 full screen,
 * hides the ship menu and shows the docking button. OpenUICamera turns on the UI camera, switches
 * the canvas to camera space and plays Voice1.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeScale : MonoBehaviour
{
    public GameObject canvas;
    public GameObject uiCamera;
    public Transform point;
    public Transform airShip;
    public Button assembleover;
    public GameObject shipMenu;
    public GameObject duijieBtn;

    // Use this for initialization
    void Start()
    {
        assembleover.onClick.AddListener(() =>
        {
            StartCoroutine(changeScale());
            
        });
    }

    IEnumerator changeScale()
    {
        GameObject.Find("Voice").GetComponent<AudioSource>().Play();
        airShip.DOScale(0, 3);
        airShip.DOMove(point.position, 3);
        yield return new WaitForSeconds(3);      
        // The menu switch runs after the movie call, once the three-second tweens have ended.
        Handheld.PlayFullScreenMovie("launch.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        shipMenu.SetActive(false);
        duijieBtn.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenUICamera()
    {
        uiCamera.SetActive(true);
        // The UI camera is turned on before the canvas changes render mode.
        canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        GameObject.Find("Voice1").GetComponent<AudioSource>().Play();
    }

}
