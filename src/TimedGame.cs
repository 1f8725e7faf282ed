/*
 * Runs a timed round in which the player rebuilds a four-letter answer from its shuffled letters.
 * StartANewGame deals the letters onto four buttons. GetLetter collects each pick into Result and
 * checks the word once four letters are in. A correct word adds a point and four seconds (capped
 * at 30), then deals the next answer in order. A wrong word only flashes the lost panel. Update
 * counts the shared time field down and drives the fill circle, its colour and the danger panel,
 * and LateUpdate switches to the time-up state once time reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

public class TimedGame : MonoBehaviour
{
    private float time;
    /// <summary>
    /// Full length of the countdown in seconds. Update divides time by it to get the circle's fill,
    /// so 15 seconds left gives a half-filled circle.
    /// </summary>
    private float timeamnt = 30f;
    public List<string> Result = new List<string>();
    private int Score;
    private int BestScore;
    [SerializeField]
    private string[] AllAnswers;
    public Text[] displayed;
    public ButtonScript[] AllButtons;
    private int LetterIndex;
    private int QuestionIndex;
    public Image fillcircle;
    public Image ButtonImage1;
    public Image ButtonImage2;
    public Image ButtonImage3;
    public Image ButtonImage4;
    public Text timeText;
    public Text scores;
    public Text Bestes;
    public Text[] alphabets;
    public GameObject timeup;
    public GameObject buttonsoff;
    public GameObject danger;
    public GameObject youwin;
    public GameObject lost;
    public Color[] mycolors;
    /// <summary>
    /// Shuffles positions 0–3 by drawing each one from a shrinking list, so each position is used
    /// once. RandomIndices always has four entries and indexes into the answer, so the current
    /// answer must be exactly four letters long. For "cake" with draws giving [2,0,3,1], the
    /// buttons read k, c, e, a.
    /// </summary>
    private void StartANewGame()
    {
        string answer = AllAnswers[QuestionIndex];
        List<int> gridposition = new List<int>() { 0, 1, 2, 3 };
        List<int> RandomIndices = new List<int>();
        for (int c = 0; c < 4; c++)
        {
            int randIndex = Random.Range(0, gridposition.Count);
            int randVal = gridposition[randIndex];
            gridposition.RemoveAt(randIndex);
            RandomIndices.Add(randVal);
        }
        // Letters go onto buttons in the shuffled order. AllButtons must be at least as long as
        // the answer.
        for (int i = 0; i < answer.Length; i++)
        {
            AllButtons[i].SetButtonProperty(answer[RandomIndices[i]].ToString(), 0);
        }
    }
    private void ResetDisplay()
    {
        foreach (Text t in displayed)
        {
            t.text = string.Empty;
        }
    }
    private void UpdateDisplay()
    {
        for (int i = 0; i < Result.Count; i++)
        {
            displayed[i].text = Result[i];
        }
    }
    /// <summary>
    /// On select it appends the letter. On deselect it blanks every slot, removes the first
    /// matching letter from Result and redraws, so later picks close the gap: picks c, a, k with a
    /// deselected show as c, k. At four picks the letters are joined in pick order and compared
    /// with the current answer.
    /// </summary>
    public void GetLetter(string Letter, bool clicked, int ID)
    {
        if (clicked)
        {
            Result.Add(Letter);
        }
        else
        {
            ResetDisplay();
            Result.Remove(Letter);
        }
        UpdateDisplay();
        if (Result.Count >= 4)
        {
            string Answertoget = string.Empty;
            foreach (string letter in Result)
            {
                Answertoget = Answertoget + letter;
            }
            if (AllAnswers[QuestionIndex] == Answertoget)
            {
                StartCoroutine(waitingwin());
            }
            else
            {
                // A wrong word only shows the lost panel; Result is kept, so the picks stay on
                // screen.
                StartCoroutine(waitinglose());
            }
        }
        else
        {
            LetterIndex++;
        }
    }
    IEnumerator waitingwin()
    {
        youwin.SetActive(true);
        Result.Clear();
        ResetDisplay();
        // While time is positive, Update sets fillAmount from time / timeamnt on every frame, so
        // the fill set here and in the cap below lasts only until the next frame.
        fillcircle.fillAmount = fillcircle.fillAmount + 12;
        // Each win adds four seconds, and the check below holds time at 30, so 28 + 4 becomes 30.
        time = time + 4;
        // Answers are used in order from index 0, and each win advances the index by one, back to 0
        // after the last.
        QuestionIndex = (QuestionIndex + 1) % AllAnswers.Length;
        Score++;
        // Score rises by one per win, so BestScore always ends equal to Score. Neither is saved.
        if(BestScore < Score)
        {
            BestScore++;
        }
        if(time>30)
        {
           time = 30;
            fillcircle.fillAmount = 100; 
        }        
        // The win panel stays up for one second before the next word is dealt.
        yield return new WaitForSeconds(1f);
        youwin.SetActive(false);
        StartANewGame();      
        ButtonImage1.color = mycolors[6];
        ButtonImage2.color = mycolors[6];
        ButtonImage3.color = mycolors[6];
        ButtonImage4.color = mycolors[6];
    }
    
    IEnumerator waitinglose()
    {
        lost.SetActive(true);
        yield return new WaitForSeconds(1f);
        lost.SetActive(false);
    }
    void Awake()
    {
        timeup.SetActive(false);
        buttonsoff.SetActive(true);
        danger.SetActive(false);
    }
    void Start()
    {
        time = timeamnt;
        StartANewGame();
    }
    void Update()
    {
        // The countdown runs only while time is positive, so it stops at zero and LateUpdate takes
        // over.
        if (time > 0)
        {
            time -= Time.deltaTime;
            fillcircle.fillAmount = time / timeamnt;
            timeText.text = string.Empty + time.ToString("00.00");
            // Maps elapsed time to a colour index in steps of 7.5 seconds: 30 s left gives 0, 20 s
            // gives 1.33 → 1, and 6 s gives 3.2 → 3. On the last frame time can dip just below
            // zero and give 4. So mycolors needs indices 0–4 here, plus 5 and 6 for the buttons.
            float colorstep = (30 - time) / 7.5f;
            fillcircle.color = mycolors[(int)colorstep];

            if (time <= 5)
            {
                danger.SetActive(true);
            }
            else
            {
                danger.SetActive(false);
            }
        }
        scores.text = Score + " ";
        Bestes.text = BestScore + " ";
    }
    void LateUpdate()
    {
        // Re-applies the time-up state on every frame after the countdown ends: it shows timeup
        // and hides buttonsoff and danger.
        if (time <= 0)
        {
            timeText.text = "00:00";
            timeText.color = Color.red;
            scores.color = Color.red;
            Bestes.color = Color.red;
            timeup.SetActive(true);
            buttonsoff.SetActive(false);
            danger.SetActive(false);
        }
    }
    /// <summary>
    /// The methods ending in l paint colour 6 and those ending in d paint colour 5, each on one of
    /// the four button images.
    /// </summary>
    public void butonel()
    {
        ButtonImage1.color = mycolors[6];
    }
    public void buttwol()
    {
        ButtonImage2.color = mycolors[6];
    }
    public void butthreel()
    {
        ButtonImage3.color = mycolors[6];
    }
    public void butfourl()
    {
        ButtonImage4.color = mycolors[6];
    }
    public void butoned()
    {
        ButtonImage1.color = mycolors[5];
    }
    public void buttwod()
    {
        ButtonImage2.color = mycolors[5];
    }
    public void butthreed()
    {
        ButtonImage3.color = mycolors[5];
    }
    public void butfourd()
    {
        ButtonImage4.color = mycolors[5];
    }
}
