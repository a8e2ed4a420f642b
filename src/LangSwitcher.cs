/*
 * Switches the UI language and then tells the scene to update.
 */
using UnityEngine;

using BlocksGame;

public class LangSwitcher : MonoBehaviour
{
    void SetLanguage(string lang)
    {
        // "N" chooses the system language.
        if (lang == "N") {
            Language.SwitchLanguage(Language.GetSystemLanguage());
        } else {
            Language.SwitchLanguage(lang);
        }
        RefreshObjects();
    }

    void RefreshObjects()
    {
        Debug.Log("refreshing game object");
        // Every object that FindObjectsOfType returns gets OnCultureChange; objects without a
        // handler ignore it.
        GameObject[] gos = (GameObject[])FindObjectsOfType(typeof (GameObject));
        foreach (GameObject go in gos) {
            go.SendMessage("OnCultureChange", SendMessageOptions.DontRequireReceiver);
        }
    }
}
