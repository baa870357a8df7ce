/*
 * Runs a menu screen that fades in from black, highlights two touch buttons while the mouse or
 * finger is held, and acts when it is released: one button opens an external page, the other fades
 * back to black and loads the MenuScore scene. Update runs every frame and moves the black box's
 * alpha toward clear or opaque, depending on enaFather. It also starts the OnMuse coroutine to
 * poll input while enaDisble is set and enaTouch is cleared. Goto and the back button leave the
 * same way: they clear both flags, play the click, wait one second, then load the scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MenuSubmitWindow1 : MonoBehaviour
{
    public Transform[] objButton;

    public Texture2D[] buttonTexchange;

    public Transform fd;

    public GameObject blackBox;

    public AudioClip soundClik;

    public Camera cam;

    public LayerMask lay;

    public RaycastHit hit;

    /// <summary>
    /// Button input is polled only while this is false. It is public, so it is set in the
    /// inspector.
    /// </summary>
    public bool enaTouch = true;

    private bool enaFather = true;

    private bool enaDisble = true;

    private string playerName = string.Empty;

    private iPhoneKeyboard keyboard;

    public virtual void Awake()
    {
        blackBox.renderer.enabled = true;
        enaDisble = true;
        enaFather = true;
        MovementAndScale.OnAwakeMove(cam, fd, 0.5f, 0);
        MovementAndScale.OnAwakeScale(cam, fd, 3.2f, 0.45f);
    }

    public virtual void Update()
    {
        if (enaFather)
        {
            // While fading in, alpha drops 0.5 per second, so a fully opaque box clears in two
            // seconds. The clamp stops alpha from going below zero.
            float alpha = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f * Time.deltaTime, 0, 1);
            Color color = blackBox.renderer.material.color;
            color.a = alpha;
            blackBox.renderer.material.color = color;
        }
        else
        {
            // Once leaving starts, alpha climbs 3 per second, so a clear box turns opaque in about
            // a third of a second, well before the one-second wait before loading ends.
            float alpha = blackBox.renderer.material.color.a + 3 * Time.deltaTime;
            Color color = blackBox.renderer.material.color;
            color.a = alpha;
            blackBox.renderer.material.color = color;
        }
        if (enaDisble && !enaTouch)
        {
            StartCoroutine(OnMuse());
        }
        if ((Input.GetKey(KeyCode.Escape) || Input.GetKeyDown("e")) && enaFather)
        {
            StartCoroutine(Goto());
        }
    }

    public virtual IEnumerator Goto()
    {
        enaFather = false;
        enaDisble = false;
        SounddLevelClik();
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("MenuScore");
    }

    public virtual IEnumerator OnMuse()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 50000f, lay))
            {
                if (hit.collider.name == "MenuFull")
                {
                    // While the button is held, the button under the pointer shows its pressed
                    // texture: index 1 for MenuFull and 3 for MenuBack.
                    hit.transform.renderer.material.mainTexture = buttonTexchange[1];
                }
                if (hit.collider.name == "MenuBack")
                {
                    hit.transform.renderer.material.mainTexture = buttonTexchange[3];
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // On release, both buttons go back to their normal textures (0 and 2) before a second
            // raycast picks the button released over. Dragging off a button therefore cancels it.
            objButton[0].renderer.material.mainTexture = buttonTexchange[0];
            objButton[1].renderer.material.mainTexture = buttonTexchange[2];
            Ray ray2 = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray2, out hit, 5000f, lay))
            {
                if (hit.collider.name == "MenuFull")
                {
                    SounddLevelClik();
                    Application.OpenURL("https://market.android.com/details?id=com.taldalin.uuball");
                }
                if (hit.collider.name == "MenuBack")
                {
                    enaFather = false;
                    enaDisble = false;
                    SounddLevelClik();
                    yield return new WaitForSeconds(1f);
                    Application.LoadLevel("MenuScore");
                }
            }
        }
    }

    public virtual void SounddLevelClik()
    {
        // Puts the click clip on this object's audio source and plays it once.
        transform.audio.clip = soundClik;
        audio.Play();
        audio.loop = false;
    }
}
