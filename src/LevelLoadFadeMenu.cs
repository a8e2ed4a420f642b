/*
 * Fades the screen to a colour, loads a level asynchronously with an optional progress bar, and
 * then fades back in. FadeAndLoadLevel builds a one-pixel texture of the colour on a new
 * GUITexture object and starts DoFade on that object. DoFade keeps the object alive across the
 * level load and then destroys it together with the texture.
 */
using System;
using System.Collections;
using UnityEngine;

public class LevelLoadFadeMenu : MonoBehaviour
{
    UISlider slider;
    UILabel lable;

    // Fades the screen to color in fadeLength seconds, changes level and then fades back
    public static void FadeAndLoadLevel(string level, Color color, float fadeLength, GameObject progressBar)
    {
        // Create a texture to hold the fade color
        Texture2D tex = new Texture2D(1, 1);
        tex.SetPixel(0, 0, color);
        tex.Apply();

        // Create an object for fading
        GameObject fadeObject = new GameObject("Fade");
        fadeObject.layer = 24;
        fadeObject.AddComponent<LevelLoadFadeMenu>();
        fadeObject.AddComponent<GUITexture>();
        // Centres the overlay in viewport coordinates; the z value of 1000 draws it in front of
        // GUITextures that have a lower z.
        fadeObject.transform.position = new Vector3(0.5f, 0.5f, 1000.0f);
        fadeObject.guiTexture.texture = tex;

        // Start the coroutine in the new object
        LevelLoadFadeMenu fade = fadeObject.GetComponent<LevelLoadFadeMenu>();
        fade.StartCoroutine(fade.DoFade(level, fadeLength, progressBar));
    }

    IEnumerator DoFade(string level, float fadeLength, GameObject progressBar)
    {
        // Without this, the overlay would be destroyed by the level load in the middle of the
        // fade.
        DontDestroyOnLoad(gameObject);
        Color col = guiTexture.color;
        col.a = 0.0f;
        guiTexture.color = col;

        // Fade out
        float time = 0.0f;
        while (time < fadeLength)
        {
            time += Time.deltaTime;
            // Alpha rises from 0 to 1; with fadeLength 2 and time 0.5, alpha is 0.25.
            col.a = Mathf.InverseLerp(0, fadeLength, time);
            guiTexture.color = col;
            yield return 0;
        }

        col.a = 1;
        guiTexture.color = col;

        yield return 0;
        Resources.UnloadUnusedAssets();
        GC.Collect();
        
        
        if (null != progressBar) {
            GameObject load = (GameObject)Instantiate(progressBar, transform.position, transform.rotation);
            LoadWithProgress progress = load.GetComponent<LoadWithProgress>();
            slider = progress.slider;
            lable = progress.lable;
        }
        
        AsyncOperation async = Application.LoadLevelAsync(level);
        while (!async.isDone)
        {
            if (null != progressBar) {
                slider.sliderValue = async.progress;
                // For example, a progress of 0.9 shows "90%".
                lable.text = Mathf.Round(async.progress * 100).ToString() + "%";
            }
            yield return new WaitForEndOfFrame();
        }
        
        yield return new WaitForEndOfFrame();
        
        // Fade back in
        time = 0.0f;
        while (time < fadeLength)
        {
            time += Time.deltaTime;
            // The reversed bounds make alpha fall; with fadeLength 2 and time 0.5, alpha is 0.75.
            col.a = Mathf.InverseLerp(fadeLength, 0, time);
            guiTexture.color = col;
            yield return 0;
        }

        col.a = 0.0f;
        guiTexture.color = col;

        yield return 0;

        // Destroy takes effect at the end of the frame, so the lines after it still run, and the
        // texture built in FadeAndLoadLevel is freed as well.
        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
        GC.Collect();
        Destroy(guiTexture.texture);
    }
}
