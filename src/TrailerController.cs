/*
 * Runs a fixed-length intro scene behind a full-screen fade image. The image fades from its
 * starting color to clear, then the SpawnMenu coroutine waits 89.3 seconds, fades to black and
 * loads scene index 3 0.7 seconds later. Any key loads that scene at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Steamworks; 
using DarkTonic.MasterAudio;

public class TrailerController : MonoBehaviour {

    public int MyScreen;

    public Image FadeImg;
    public float fadeInSpeed;
    public float fadeOutSpeed;
    public bool sceneStarting = true;
    public bool sceneEnding;

    /// <summary>
    /// Makes the key check fire once, so LoadLevel is not called again on every frame the key is
    /// held.
    /// </summary>
    private bool keyPress;

    // Use this for initialization
    void Start() {
        keyPress = false;
        Cursor.visible = false;
        StartCoroutine(SpawnMenu());
        StartScene(); 
    }

    // Update is called once per frame
    void Update () {
	
        if (Input.anyKey && !keyPress)
        {
            keyPress = true;
            Application.LoadLevel(3);
        }

        if(sceneStarting)
        {
            StartScene();
        }

        if (sceneEnding)
        {
            EndScene(); 
        }
    }

     private void FadeToClear()
     {
        // Lerp moves a fixed fraction of the remaining gap each frame, so alpha only approaches 0:
        // with fadeInSpeed 2 at 50 fps the fraction is 0.04, hence the 0.05 cutoff in StartScene.
        FadeImg.color = Color.Lerp(FadeImg.color, Color.clear, fadeInSpeed * Time.deltaTime);
     }
    private void FadeToBlack()
    {
        FadeImg.color = Color.Lerp(FadeImg.color, Color.black, fadeOutSpeed * Time.deltaTime);
    }

    void StartScene()
    {
        FadeToClear();

        if (FadeImg.color.a <= 0.05f)
        {
            FadeImg.color = Color.clear;
            FadeImg.enabled = false;
            sceneStarting = false;
        }

    }

    public void EndScene()
    {
        FadeImg.enabled = true;

        FadeToBlack();

        if (FadeImg.color.a >= 0.95f)
        {
            FadeImg.color = Color.black;
            sceneEnding = false;
        }
    }

    IEnumerator SpawnMenu()
    {
        yield return new WaitForSeconds(89.3f); // Movie end and Wait for end of music

        sceneEnding = true;
        EndScene();

        yield return new WaitForSeconds(0.7f); // Wait for Fade

     
        Application.LoadLevel(3);
    }
}
