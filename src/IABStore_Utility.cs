/*
 * Drawing helpers and public controls for the store. Each helper tints with animAlpha so fades
 * apply, and buttons are invisible GUI.Button areas laid over drawn textures.
 */
using UnityEngine;

public partial class IABStore : MonoBehaviour
{
    bool NavigationBar()
    {
        GUI.color = animAlpha;
        GUI.DrawTexture(navigationBarRect, navigationBar, ScaleMode.StretchToFill);
        GUI.DrawTexture (logoRect, logo);
        GUI.DrawTexture(navButtonRect, navBackButton);
        return GUI.Button(navButtonRect, string.Empty, GUIStyle.none);
    }

    void GUIBeginGroup(Rect r, Texture2D t)
    {
        GUI.color = animAlpha;
        GUI.DrawTexture(r, t, ScaleMode.StretchToFill, true, 10);
        GUI.BeginGroup(r, t);
    }

    bool GUIButtonTexture2D(Rect r, Texture2D t)
    {
        GUI.color = animAlpha;
        GUI.DrawTexture(r, t, buttonScaling, true, 1);
        return GUI.Button(r, string.Empty, GUIStyle.none);
    }

    public void showStore()
    {
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        state = PopupState.showing;
        StartCoroutine("animationing");
    }

    public void hideStore()
    {
        // Starts the fade-out; the coroutine deactivates the object once alpha reaches 0.
        state = PopupState.hiding;
        StartCoroutine("animationing");
    }

    public void initializeIAB(bool checkingInventory)
    {
        iabUtil.initializeIAB(checkingInventory);
    }

    public bool isInitializeIAB()
    {
        return iabUtil.isInitializeIAB();
    }
}
