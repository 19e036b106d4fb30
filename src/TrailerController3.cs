/*
 * Runs a timed intro with two scripted sounds. After the fade-in, SpawnMenu waits Duration, plays
 * MovieExp through MasterAudio, waits Duration2, plays MovieVoice and waits Duration3. It then
 * fades to black and loads scene index 2 after 0.7 seconds, and any key loads that scene
 * immediately.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Steamworks;
using DarkTonic.MasterAudio;

public class TrailerController3 : MonoBehaviour
{

    public int MyScreen;
    /// <summary>
    /// The three waits add up: with 2, 3 and 10, the sounds start at 2 and 5 seconds, the fade at
    /// 15 and the load at 15.7 seconds.
    /// </summary>
    public float Duration;
    public float Duration2;
    public float Duration3;
    public Image FadeImg;
    public float fadeInSpeed;
    public float fadeOutSpeed;
    public bool sceneStarting = true;
    public bool sceneEnding;

    private bool keyPress;

    // Use this for initialization
    void Start()
    {
        keyPress = false;
        Cursor.visible = false;
        StartCoroutine(SpawnMenu());
        StartScene();
    }

    // Update is called once per frame
    void Update()
    {

        // keyPress limits the skip to one LoadLevel call even while the key stays down.
        if (Input.anyKey && !keyPress)
        {
            keyPress = true;
            Application.LoadLevel(2);
        }

        if (sceneStarting)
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
        FadeImg.color = Color.Lerp(FadeImg.color, Color.clear, fadeInSpeed * Time.deltaTime);
    }
    private void FadeToBlack()
    {
        FadeImg.color = Color.Lerp(FadeImg.color, Color.black, fadeOutSpeed * Time.deltaTime);
    }

    void StartScene()
    {
        FadeToClear();

        // The Lerp only approaches clear, so at or below 0.05 alpha the color is snapped to clear,
        // the image is disabled and the fade-in ends.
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
        yield return new WaitForSeconds(Duration);

        MasterAudio.PlaySound("MovieExp");

        yield return new WaitForSeconds(Duration2); 

        MasterAudio.PlaySound("MovieVoice");

        yield return new WaitForSeconds(Duration3);

      
        sceneEnding = true;

        EndScene();

        yield return new WaitForSeconds(0.7f); // Wait for Fade


        Application.LoadLevel(2);
    }
}
