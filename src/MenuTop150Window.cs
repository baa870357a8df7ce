/*
 * Shows a paged online table of the top 150 scores, with paging buttons and a back button, over a
 * fading black screen. Start fetches text from a web address. On success, getScores stores the
 * '+'-separated parts in values, enables input, fills the ten visible rows through SetScore and
 * numbersUpAndDown, and destroys the connecting notice. On error, it only shows a network message.
 * The up and down buttons shift page and pageNumbers together and refresh the rows. Fading, input
 * polling and leaving for MenuScore work as in the submit screen, gated by enaFather and
 * enaDisble.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MenuTop150Window : MonoBehaviour
{
    public Transform[] objButton;

    public Texture2D[] buttonTexchange;

    public Transform fd;

    public GameObject blackBox;

    public AudioClip soundClik;

    public AudioClip soundLevelClik;

    public Camera cam;

    public LayerMask lay;

    public RaycastHit hit;

    public bool enaTouch = true;

    private bool enaFather = true;

    private bool enaDisble = true;

    /// <summary>
    /// This text is fetched once in getScores, and its reply is split on '+'.
    /// </summary>
    private string highscoreUrl = "http://dorrenia.example/uballScore/display150.php";

    public TextMesh[] names;

    public TextMesh[] scores;

    public TextMesh[] numbers;

    public GameObject conecte;

    public TextMesh conecteText;

    private bool enafor;

    /// <summary>
    /// Offset into values for the first shown row. Each row uses two entries, so one page of ten
    /// rows moves it by 20, within 0 to 280.
    /// </summary>
    private int page;

    /// <summary>
    /// Offset added to the rank shown beside each row. It moves by 10 per page and stays within 0
    /// to 140, so ranks run from 1–10 up to 141–150.
    /// </summary>
    private int pageNumbers;

    private string[] values;

    public virtual void Awake()
    {
        blackBox.renderer.enabled = true;
        // Input starts disabled here. getScores enables it only after values has been filled, so a
        // button press cannot reach SetScore before data exists.
        enaDisble = false;
        enaFather = true;
        MovementAndScale.OnAwakeMove(cam, fd, 0.5f, 0);
        MovementAndScale.OnAwakeScale(cam, fd, 3.2f, 0.45f);
    }

    public virtual void Update()
    {
        if (enaFather)
        {
            float alpha = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f * Time.deltaTime, 0, 1);
            Color color = blackBox.renderer.material.color;
            color.a = alpha;
            blackBox.renderer.material.color = color;
        }
        else
        {
            float alpha = blackBox.renderer.material.color.a + 3 * Time.deltaTime;
            Color color = blackBox.renderer.material.color;
            color.a = alpha;
            blackBox.renderer.material.color = color;
        }
        if (enaDisble && !enaTouch)
        {
            StartCoroutine(OnMuse());
        }
        // Escape and "e" count only while enaFather is set, so a leave starts once.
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
                if (hit.collider.name == "MenuBack")
                {
                    hit.transform.renderer.material.mainTexture = buttonTexchange[1];
                }
                if (hit.collider.name == "UpStage")
                {
                    hit.transform.renderer.material.mainTexture = buttonTexchange[3];
                }
                if (hit.collider.name == "DownStage")
                {
                    hit.transform.renderer.material.mainTexture = buttonTexchange[4];
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Resets all three buttons. The up and down buttons share normal texture index 2.
            objButton[0].renderer.material.mainTexture = buttonTexchange[0];
            objButton[1].renderer.material.mainTexture = buttonTexchange[2];
            objButton[2].renderer.material.mainTexture = buttonTexchange[2];
            Ray ray2 = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray2, out hit, 5000f, lay))
            {
                if (hit.collider.name == "UpStage")
                {
                    SounddLevelClik2();
                    // From the first page, one up press gives page 20 and pageNumbers 10. The rows
                    // then read values[21] to values[40] and are numbered 11 to 20.
                    page += 20;
                    pageNumbers += 10;
                    // Both values are clamped after each step, so they stay in step at the ends.
                    // On the last page, another up press leaves page at 280 and pageNumbers at
                    // 140, and the same rows are drawn again.
                    pageNumbers = Mathf.Clamp(pageNumbers, 0, 140);
                    page = Mathf.Clamp(page, 0, 280);
                    SetScore();
                    numbersUpAndDown();
                }
                if (hit.collider.name == "DownStage")
                {
                    SounddLevelClik2();
                    page -= 20;
                    pageNumbers -= 10;
                    pageNumbers = Mathf.Clamp(pageNumbers, 0, 140);
                    page = Mathf.Clamp(page, 0, 280);
                    SetScore();
                    numbersUpAndDown();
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
        transform.audio.clip = soundClik;
        audio.Play();
        audio.loop = false;
    }

    public virtual void SounddLevelClik2()
    {
        // Paging plays soundLevelClik, while back and escape play soundClik.
        transform.audio.clip = soundLevelClik;
        audio.Play();
        audio.loop = false;
    }

    public virtual void Start()
    {
        StartCoroutine(getScores());
    }

    public virtual IEnumerator getScores()
    {
        WWW hs_get = new WWW(highscoreUrl);
        // Yielding the WWW suspends the coroutine until the request finishes, whether it succeeds
        // or fails.
        yield return hs_get;
        if (!string.IsNullOrEmpty(hs_get.error))
        {
            // On error, values stays unset and input stays disabled, so only this message and the
            // escape key remain active.
            conecteText.characterSize = 0.15f;
            conecteText.text = "There is a problem in your network";
        }
        else
        {
            string scoresText = hs_get.text.ToString();
            char[] delims = "+".ToCharArray();
            // The part before the first '+' lands in values[0], which SetScore skips. The entries
            // after it alternate between name and score.
            values = scoresText.Split(delims);
            enafor = true;
            enaDisble = true;
            SetScore();
            numbersUpAndDown();
            // The connecting notice is removed only on success. After an error it stays up and
            // shows the network message.
            UnityEngine.Object.Destroy(conecte);
        }
    }

    public virtual void SetScore()
    {
        // Row i takes values[2i+1+page] as its name and values[2i+2+page] as its score. With page
        // at 280, the last row reads values[300], so at least 301 parts are needed.
        names[0].text = values[1 + page];
        scores[0].text = values[2 + page];
        names[1].text = values[3 + page];
        scores[1].text = values[4 + page];
        names[2].text = values[5 + page];
        scores[2].text = values[6 + page];
        names[3].text = values[7 + page];
        scores[3].text = values[8 + page];
        names[4].text = values[9 + page];
        scores[4].text = values[10 + page];
        names[5].text = values[11 + page];
        scores[5].text = values[12 + page];
        names[6].text = values[13 + page];
        scores[6].text = values[14 + page];
        names[7].text = values[15 + page];
        scores[7].text = values[16 + page];
        names[8].text = values[17 + page];
        scores[8].text = values[18 + page];
        names[9].text = values[19 + page];
        scores[9].text = values[20 + page];
    }

    public virtual void numbersUpAndDown()
    {
        // Adding the number to an empty string turns the rank into text. With pageNumbers at 0,
        // the rows show 1 to 10.
        numbers[0].text = string.Empty + (1 + pageNumbers);
        numbers[1].text = string.Empty + (2 + pageNumbers);
        numbers[2].text = string.Empty + (3 + pageNumbers);
        numbers[3].text = string.Empty + (4 + pageNumbers);
        numbers[4].text = string.Empty + (5 + pageNumbers);
        numbers[5].text = string.Empty + (6 + pageNumbers);
        numbers[6].text = string.Empty + (7 + pageNumbers);
        numbers[7].text = string.Empty + (8 + pageNumbers);
        numbers[8].text = string.Empty + (9 + pageNumbers);
        numbers[9].text = string.Empty + (10 + pageNumbers);
    }
}
