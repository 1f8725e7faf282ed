/*
 * Runs a spelling level in which two distinct letters of a word are blanked. The player must find
 * them among eight buttons that also carry six decoys. StartANewGame builds the buttons and the
 * blanked display and fills the shared lists missings and answerrLetters. GetmissingLetter
 * consumes those lists until both letters are found or four wrong picks are made. The win and lose
 * coroutines clear the lists and reset the buttons. A win deals a new word; after a loss, retryies
 * replays the same word. Score is static and reset in Start, and the best score lives in
 * PlayerPrefs under BestScoreKey.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

public class spellinglvl : MonoBehaviour
{
    private int adscounter; 
    public List<string> Result = new List<string>();
    [SerializeField]
    private string[] AllAnswers;
    [SerializeField]
    private string alphabetx;
    public Text[] displayed;
    public spelling[] AllButtons;
    public Text[] spellres;
    private int LetterIndex;
    private int QuestionIndex;
    public Image ButtonImage1;
    public Image ButtonImage2;
    public Image ButtonImage3;
    public Image ButtonImage4;
    public Image ButtonImage5;
    public Image ButtonImage6;
    public Image ButtonImage7;
    public Image ButtonImage8;
    public Text finalscore6s;
    public GameObject butone;
    public GameObject butwo;
    public GameObject butthree;
    public GameObject butfour;
    public GameObject butfive;
    public GameObject butsix;
    public GameObject butseven;
    public GameObject buteight;
    public Text Life;
    public Text scores;
    public Text Bestes;
    private List<int> missingletterindexs = new List<int>();
    List<string> missings = new List<string>();
    public levels newlevels;
    public GameObject timeup;
    public GameObject buttonsoff;
    public GameObject danger;
    public GameObject youwin;
    public GameObject lost;
    public Color[] mycolors; 
    public static int Score ; //scores
    public static int BestScore;
    public static string  BestScoreKey = "bestscoresspelling";
    /// <summary>
    /// Wrong picks left in the current word; restored to 4 after each win or loss.
    /// </summary>
    private int Chance=4;
    List<string> answerrLetters = new List<string>();

    void Awake()
    {
        QuestionIndex = UnityEngine.Random.Range(0, AllAnswers.Length);
        timeup.SetActive(false);
        buttonsoff.SetActive(true);
        danger.SetActive(false);
    }

    void Start()
    {
        adscounter = 0;
        Score = 0;
        StartANewGame();
    }
	
	void Update ()
    {
        scores.text = Score + string.Empty;
        // Re-reads the stored best on every frame, so waitingwin compares Score with the saved
        // value; PlayerPrefs.GetInt returns 0 for a missing key.
        BestScore = PlayerPrefs.GetInt(BestScoreKey);
        Bestes.text = BestScore + " ";
        Life.text = Chance + " ";
    }
    /// <summary>
    /// Needs an answer with at least two distinct letters, an alphabetx with at least six letters
    /// not in the answer, and displayed and spellres at least as long as the answer. The eight
    /// chosen letters (two missing, six decoys) are shuffled onto the buttons, so AllButtons may
    /// hold at most eight.
    /// </summary>
    void StartANewGame()
    {       
        adscounter++;
        string answer = AllAnswers[QuestionIndex];
        for (int k = 0; k < answer.Length; k++)
        {
            spellres[k].text = answer[k].ToString();
        }
        List<string> decoys = new List<string>();
        foreach (char letter in alphabetx)
        {
            decoys.Add(letter.ToString());
        }
        List<string> distinctLetters = new List<string>();
        foreach (char letter in answer)
        {
            if (!distinctLetters.Contains(letter.ToString()))
            {
                distinctLetters.Add(letter.ToString());
            }
            // answerrLetters keeps every letter in order, repeats included, so IndexOf in
            // GetmissingLetter can map a letter back to its slot.
            answerrLetters.Add(letter.ToString());
        }
        List<string> randomletters = new List<string>();
        for (int i=0; i < distinctLetters.Count ; i++)
        {
            if(decoys.Contains(distinctLetters[i]))
            { decoys.Remove(distinctLetters[i]); }
        }
        // Each missing letter is removed from distinctLetters, so the two picks always differ.
        for (int k = 0; k < 2; k++)
        {
            int randomIndex = UnityEngine.Random.Range(0, distinctLetters.Count);
            randomletters.Add(distinctLetters[randomIndex]);
            missings.Add(distinctLetters[randomIndex]);
            distinctLetters.RemoveAt(randomIndex);
        }
        for (int i = 0; i < 6; i++)
        {
            int randomIndex = UnityEngine.Random.Range(0, decoys.Count);
            randomletters.Add(decoys[randomIndex]);
            decoys.RemoveAt(randomIndex);
        }
        /// randomising the button of the letters
        List<string> randombuttons = new List<string>();
        int leng = randomletters.Count;
        for (int i = 0; i < leng; i++)
        {
            int randomIndex = UnityEngine.Random.Range(0, randomletters.Count);
            randombuttons.Add(randomletters[randomIndex]);
            randomletters.RemoveAt(randomIndex);
        }
        for (int i = 0; i < AllButtons.Length; i++)
        {
            AllButtons[i].SetButtonProperty(randombuttons[i],0);
        }
        /// to randomise the letters displayed
        int index = 0;
        missingletterindexs.Clear();
        // Only the first occurrence of each missing letter is blanked, because the letter is added
        // to distinctLetters once it has been met. For "apple" with p and e missing, the display
        // reads "a _ p l _".
        foreach (char letter in answer)
        {
            string sample = letter.ToString();
            string replacetxt = string.Empty;
            if (distinctLetters.Contains(sample))
            {
                replacetxt = sample;
            }
            else 
            {
                missingletterindexs.Add(index);
                distinctLetters.Add(sample);
            }
            displayed[index].text = replacetxt;
            index++;
        }
    }
    private void ResetDisplay()
    {
        foreach (Text t in displayed.Concat(spellres))
        {
            t.text = string.Empty;
        }
    }
    /// <summary>
    /// A letter still in missings is revealed at its first position. That is the slot StartANewGame
    /// blanked, since only first occurrences are blanked. Any other letter, including one already
    /// found, costs a chance. From 4, the fourth wrong pick reaches 0 and starts the loss.
    /// </summary>
    public void GetmissingLetter(string letterz,int IDs)
    {
        if(missings.Contains(letterz))
        {
            int index = answerrLetters.IndexOf(letterz);
            displayed[index].text = letterz;
            missings.Remove(letterz);
            if(missings.Count ==0)
            {
                StartCoroutine(waitingwin());
            }
            
        }
        else
        {
            Chance--;
            if(Chance==0)
            {
                StartCoroutine(waitinglose());
            }
        }
    }

    IEnumerator waitingwin()
    {
		if(levels.sounders==0)
		{levels.uWinOn=true;}
        youwin.SetActive(true);
        // Random.Range with integers excludes the upper bound, so any answer can come up,
        // including the one just solved.
        QuestionIndex = UnityEngine.Random.Range(0, AllAnswers.Length);
        Score = Score + 3;
        if (BestScore < Score)
        {
            BestScore = Score;
            PlayerPrefs.SetInt(BestScoreKey, BestScore);
        }
        yield return new WaitForSeconds(1f);
        // adscounter rises once per dealt word and is checked before the next deal. After 15
        // words, the next win sets AdsCaller.showVideo and restarts the count.
        if(adscounter > 14)
        {
            AdsCaller.showVideo = true;
            adscounter = 0;
        }
        // These lists must be emptied before StartANewGame appends to them. Otherwise IndexOf
        // would find the old word's letters and missings would hold letters that are not blanked.
        missingletterindexs.Clear();
        missings.Clear();
        Chance = 4;
        answerrLetters.Clear();
        ResetDisplay();
        StartANewGame();
        youwin.SetActive(false);
        ButtonImage1.color = mycolors[6];
        butone.SetActive(true);
        ButtonImage2.color = mycolors[6];
        butwo.SetActive(true);
        ButtonImage3.color = mycolors[6];
        butthree.SetActive(true);
        ButtonImage4.color = mycolors[6];
        butfour.SetActive(true);
        ButtonImage5.color = mycolors[6];
        butfive.SetActive(true);
        ButtonImage6.color = mycolors[6];
        butsix.SetActive(true);
        ButtonImage7.color = mycolors[6];
        butseven.SetActive(true);
        ButtonImage8.color = mycolors[6];
        buteight.SetActive(true);        
    }

    IEnumerator waitinglose()
    {
        newlevels.vibrateing();
        if(levels.sounders==0)
        {levels.uLoseOn=true;}
        lost.SetActive(true);

        yield return new WaitForSeconds(1f);
        // On a loss the threshold is two words dealt since the last reset.
        if(adscounter >= 2)
        {
            AdsCaller.showInterstitial = true;
            adscounter = 0;
        }
        
        ButtonImage1.color = mycolors[6];
        butone.SetActive(true);
        ButtonImage2.color = mycolors[6];
        butwo.SetActive(true);
        ButtonImage3.color = mycolors[6];
        butthree.SetActive(true);
        ButtonImage4.color = mycolors[6];
        butfour.SetActive(true);
        ButtonImage5.color = mycolors[6];
        butfive.SetActive(true);
        ButtonImage6.color = mycolors[6];
        butsix.SetActive(true);
        ButtonImage7.color = mycolors[6];
        butseven.SetActive(true);
        ButtonImage8.color = mycolors[6];
        buteight.SetActive(true);
        lost.SetActive(false);
        // The loss ends on the timeup panel and deals no new word. finalscore6s copies the score
        // text as shown at that moment.
        timeup.SetActive(true);
        missingletterindexs.Clear();
        missings.Clear();
        answerrLetters.Clear();
        Chance = 4;
        finalscore6s.text = scores.text;        
    }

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
    public void butfivel()
    {
        ButtonImage5.color = mycolors[6];
    }
    public void butsixl()
    {
        ButtonImage6.color = mycolors[6];
    }
    public void butsevenl()
    {
        ButtonImage7.color = mycolors[6];
    }
    public void buteightl()
    {
        ButtonImage8.color = mycolors[6];
    }
    /// <summary>
    /// The methods ending in d paint colour 5 and also hide a button object. The l methods only
    /// repaint colour 6, so hidden objects return only when a win or loss reactivates all eight.
    /// </summary>
    public void butoned()
    {
        ButtonImage1.color = mycolors[5];
        butone.SetActive(false);
    }
    public void buttwod()
    {
        ButtonImage2.color = mycolors[5];
        butwo.SetActive(false);
    }
    public void butthreed()
    {
        ButtonImage3.color = mycolors[5];
        butthree.SetActive(false);
    }
    public void butfourd()
    {
        ButtonImage4.color = mycolors[5];
        butfour.SetActive(false);
    }
    public void butfived()
    {
        ButtonImage5.color = mycolors[5];
        butfive.SetActive(false);
    }
    public void butsixd()
    {
        ButtonImage6.color = mycolors[5];
        butsix.SetActive(false);
    }
    public void butsevend()
    {
        ButtonImage7.color = mycolors[5];
        butseven.SetActive(false);
    }
    public void buteightd()
    {
        ButtonImage8.color = mycolors[5];
        buteight.SetActive(false);
    }
    /// <summary>
    /// Keeps QuestionIndex, so the lost word is replayed. It relies on waitinglose having already
    /// emptied missings and answerrLetters, and it resets Score to 0.
    /// </summary>
    public void retryies()
    {
        Score = 0;
        Result.Clear();
        ResetDisplay();
        buttonsoff.SetActive(true);
        youwin.SetActive(false);
        timeup.SetActive(false);
        ButtonImage1.color = mycolors[6];
        ButtonImage2.color = mycolors[6];
        ButtonImage3.color = mycolors[6];
        ButtonImage4.color = mycolors[6];
        StartANewGame();
    }
}
