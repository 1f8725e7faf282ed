/*
 * Runs a timed six-letter word puzzle. StartANewGame deals the letters of the current AllAnswers
 * entry onto six buttons in shuffled order, and each button reports taps back through GetLetter,
 * which builds Result and checks it once six letters are in. A correct word adds 5 points and 4
 * seconds and picks a new random word, while a wrong one reshuffles the same word. Update counts
 * the timer down and colors the fill circle, LateUpdate shows the time-up panel once the timer
 * runs out, and retryies restarts the round. Score and BestScore are static, and the best score is
 * kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class sixwl : MonoBehaviour
{
    public levels newlevels;
    /// <summary>
    /// Full round length in seconds. Update divides the remaining time by it to get the fill
    /// fraction.
    /// </summary>
    private float timeamnt = 30;

    private int RetryCounter ;

    public static int Score;
    public static int BestScore;
    public static string BestScoreKey = "bestscoressix";

    /// <summary>
    /// Each entry needs exactly six characters, because StartANewGame indexes it with positions 0
    /// to 5 and GetLetter only checks once six letters are collected.
    /// </summary>
    [SerializeField] private string[] AllAnswers;

    /// <summary>
    /// Holds the letters in the order they were tapped, and displayed[i] shows Result[i].
    /// </summary>
    public List<string> Result = new List<string>();
    public Image fillcircle;
    public Image but1;
    public Image but2;
    public Image but3;
    public Image but4;
    public Image but5;
    public Image but6;


    public Text[] displayed;
    public sixwlbut[] AllButtons;
    public Text[] sixres;

    private int LetterIndex;
    private int QuestionIndex;

    public Text finalscore6;
    public Text timeText;
    public Text scores;
    public Text Bestes;
    public GameObject animround;
    public Text[] alphabets;

    public GameObject timeup;
    public GameObject buttonsoff;
    public GameObject danger;
    public GameObject youwin;
    public GameObject lost;

    /// <summary>
    /// Indices 0 to 3 color the fill circle as time runs down, and 5 and 6 are the two button
    /// colors, so the array needs at least seven entries.
    /// </summary>
    public Color[] mycolors;




    private void StartANewGame()
    {
        string answer = AllAnswers[QuestionIndex];
     

        List<int> myIndexes = new List<int>() { 0, 1, 2, 3, 4, 5 };
        List<int> RandomIndices = new List<int>();

        // Each pass draws one of the remaining indices and removes it, which gives a permutation
        // of 0 to 5 with no repeats.
        for (int c = 0; c < 6; c++)
        {
            int randomResult = Random.Range(0, myIndexes.Count);
            int IndexResult = myIndexes[randomResult];

            myIndexes.RemoveAt(randomResult);
            RandomIndices.Add(IndexResult);
        }


        for (int i = 0; i < answer.Length; i++)
        {
            AllButtons[i].SetButtonProperty(answer[RandomIndices[i]].ToString(),0);
        }

        for (int i = 0; i < answer.Length; i++)
        {
            // Shows the answer in its own order, unlike the shuffled buttons.
            sixres[i].text = answer[i].ToString();

        }


    }

    void ResetDisplay()
    {
        foreach (Text text in displayed)
        {
            text.text = string.Empty;
        }
    }

    private void UpdateDisplay()
    {
        for (int i = 0; i < Result.Count; i++)
        {
            displayed[i].text = Result[i];
        }

    }

    public void GetLetter(string Letter, bool clicked, int ID)
    {


        if (clicked)
        {
            Result.Add(Letter);
           
        }
        else
        {
          
            // The display has to be cleared first because UpdateDisplay only writes the first
            // Result.Count slots, so the slot freed by the removal would otherwise keep its old
            // letter.
            ResetDisplay();
          
               // Remove drops the first matching letter, so if a letter appears twice the earlier
               // copy goes, whichever button was released.
               Result.Remove(Letter);
        }
        UpdateDisplay();

        if (Result.Count >= 6 )
        {
           
            // Joins the letters in tap order and compares them with the whole answer string.
            string result = string.Empty;
            foreach (string letter in Result)
            {
                result += letter;
            }

            if (AllAnswers[QuestionIndex] == result)
            {
                StartCoroutine(waitingwin());
             
            }
            else
            {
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
        if (levels.sounders == 0)
        {
            levels.uWinOn = true;
        }
        
        youwin.SetActive(true);

        animround.SetActive(true);

     
        fillcircle.fillAmount = fillcircle.fillAmount + 7;

        time = time + 4f;
        // Nothing excludes the current index, so the next word can be the same one.
        QuestionIndex = Random.Range(0, AllAnswers.Length);
        Score = Score + 5;

        if (BestScore < Score)
        {
            BestScore = Score;
            // Saved as soon as the best score is beaten, and Update reads it back from PlayerPrefs
            // on every frame.
            PlayerPrefs.SetInt(BestScoreKey, BestScore);
            
        }

        // Caps the bonus so the timer never exceeds a full round. For example, 28 s plus 4 gives
        // 32, which is cut back to 30.
        if (time > 30)
        {
            time = 30;
            fillcircle.fillAmount = 100;
           
        }

        // The win panel stays up for one second before the next word is dealt.
        yield return new WaitForSeconds(1);

        Result.Clear();
        ResetDisplay();
      

        StartANewGame();
      
        youwin.SetActive(false);
        animround.SetActive(false);
        but1.color = mycolors[6];
        but2.color = mycolors[6];
        but3.color = mycolors[6];
        but4.color = mycolors[6];
        but5.color = mycolors[6];
        but6.color = mycolors[6];
    }

    IEnumerator waitinglose()
    {
        newlevels.vibrateing();
        if (levels.sounders == 0)
        {
            levels.uLoseOn = true;
        }
        lost.SetActive(true);


        yield return new WaitForSeconds(1);
        but1.color = mycolors[6];
        but2.color = mycolors[6];
        but3.color = mycolors[6];
        but4.color = mycolors[6];
        but5.color = mycolors[6];
        but6.color = mycolors[6];
        lost.SetActive(false);
        Result.Clear();
        ResetDisplay();
       
        // QuestionIndex is not changed here, so a wrong answer deals the same word again in a new
        // shuffle.
        StartANewGame();
        
      
      
    }

    void Awake()
    {


        // Picks a random starting word, which Start then deals after Awake.
        QuestionIndex = Random.Range(0, AllAnswers.Length);

    

        timeup.SetActive(false);
        buttonsoff.SetActive(true);
        danger.SetActive(false);
       

    }

    // Use this for initialization
    void Start()
    {
        Score = 0;

        time = timeamnt;

 
        StartANewGame();

    }
    float time;

    // Update is called once per frame
    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
            fillcircle.fillAmount = time / timeamnt;
            timeText.text = string.Empty + time.ToString("00.00");
            // Maps the remaining time to a color index. 30 s gives 0, 20 s gives (30-20)/7.5 =
            // 1.33, which is cut to 1, and a time just above zero gives 3.
            float  colorstep = (30-time)/7.5f;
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

        scores.text = Score + string.Empty;
        // The best score is re-read from PlayerPrefs every frame, so BestScore shows the saved
        // value rather than only the in-memory one.
        BestScore = PlayerPrefs.GetInt(BestScoreKey);
        Bestes.text = BestScore +  " ";


    }

    void LateUpdate()
    {
        // Update stops counting once time reaches zero, so a negative time stays until retryies
        // resets it, and this block runs on every frame in the meantime.
        if (time < 0)
        {
            timeText.text = "00:00";
            buttonsoff.SetActive(false);
            danger.SetActive(false);
            timeup.SetActive(true);
            finalscore6.text = scores.text;

            // Resetting the counter straight away keeps the per-frame block from queuing more than
            // one ShowAdmob call.
            if (RetryCounter >= 2)
            {
                Invoke("ShowAdmob",1);
                RetryCounter = 0;

            }

        }
    }

    void ShowAdmob()
    {
        AdsCaller.showInterstitial = true;

    }

    /// <summary>
    /// These handlers set a single button image to mycolors[6], the color every reset uses, while
    /// the handlers ending in d set it to mycolors[5].
    /// </summary>
    public void butonel()
    {
        but1.color = mycolors[6];
    }
    public void buttwol()
    {
        but2.color = mycolors[6];
    }

    public void butthreel()
    {
        but3.color = mycolors[6];
    }

    public void butfourl()
    {
        but4.color = mycolors[6];
    }

    public void butfivel()
    {
        but5.color = mycolors[6];
    }
    public void butsixl()
    {
        but6.color = mycolors[6];
    }

    public void butoned()
    {
        but1.color = mycolors[5];
    }

    public void buttwod()
    {
        but2.color = mycolors[5];
    }
    public void butthreed()
    {
        but3.color = mycolors[5];
    }
    public void butfourd()
    {
        but4.color = mycolors[5];
    }


    public void butfived()
    {
        but5.color = mycolors[5];
    }

    public void butsixd()
    {
        but6.color = mycolors[5];
    }

    /// <summary>
    /// Counts retries for the interstitial check in LateUpdate and restarts the score and timer.
    /// QuestionIndex is kept, so the same word is reshuffled.
    /// </summary>
    public void retryies()
    {
        RetryCounter++;
        Score = 0;
        timeamnt = 30;
        time = timeamnt;
        Result.Clear();
        ResetDisplay();
        
        buttonsoff.SetActive(true);
        youwin.SetActive(false);
        animround.SetActive(false);
        timeup.SetActive(false);
        but1.color = mycolors[6];
        but2.color = mycolors[6];
        but3.color = mycolors[6];
        but4.color = mycolors[6];
        but5.color = mycolors[6];
        but6.color = mycolors[6];


        StartANewGame();
    }
}
