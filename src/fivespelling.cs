/*
 * Runs a missing-letter word game. A random answer from AllAnswers is shown with two of its
 * distinct letters blanked, and seven fivesplbutt tiles offer those two letters mixed with five
 * decoys from alphabetx. Each picked tile calls GetmissingLetter, which either fills the first
 * slot of a hidden letter or costs one of three chances. Finding both letters scores a point,
 * stores any new best in PlayerPrefs and starts another word after a one-second pause. Running out
 * of chances shows the time-up panel until retryies starts over, and ad requests go to AdsCaller
 * through its static flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fivespelling : MonoBehaviour
{
	public List<string> Result = new List<string>();

	private List<int> missingletterindexs = new List<int>();

	/// <summary>
	/// Letters still hidden in the current word; GetmissingLetter removes each one as it is found.
	/// </summary>
	private List<string> missings = new List<string>();

	/// <summary>
	/// Every letter of the answer in order, so IndexOf gives the first slot of a letter, which is
	/// the slot StartANewGame blanks.
	/// </summary>
	private List<string> answerrLetters = new List<string>();

	/// <summary>
	/// Counts words started; waitingwin and waitinglose reset it to 0 when they raise an ad flag.
	/// </summary>
	private int adscounter;

	public Image fillcircle;

	public Image but1;

	public Image but2;

	public Image but3;

	public Image but4;

	public Image but5;

	public Image but6;

	public Image but7;

	public Text finalscore5s;

	public GameObject butone;

	public GameObject butwo;

	public GameObject butthree;

	public GameObject butfour;

	public GameObject butfive;

	public GameObject butsix;

	public GameObject butseven;

	public Text Life;

	/// <summary>
	/// Wrong picks allowed per word; it reaches 0 after three misses, and both end coroutines
	/// restore it to 3.
	/// </summary>
	private int Chance = 3;

	public Text scores;

	public Text Bestes;

	public levels newlevels;

	public Text[] alphabets;

	public GameObject timeup;

	public GameObject buttonsoff;

	public GameObject danger;

	public GameObject youwin;

	public GameObject lost;

	/// <summary>
	/// Index 6 is the unpicked tile colour and index 5 the picked one, so at least seven entries
	/// are needed.
	/// </summary>
	public Color[] mycolors;

	public static int Score;

	public static int BestScore;

	public static string BestScoreKey = "bestscoresfivespelling";

	[SerializeField]
	private string[] AllAnswers;

	[SerializeField]
	private string alphabetx;

	public Text[] displayed;

	public fivesplbutt[] AllButtons;

	public Text[] fivespelresres;

	private int LetterIndex;

	private int QuestionIndex;

	private void Awake()
	{
		// Range's int upper bound is exclusive, so every answer in AllAnswers can be picked.
		this.QuestionIndex = UnityEngine.Random.Range(0, this.AllAnswers.Length);
		this.timeup.SetActive(false);
		this.buttonsoff.SetActive(true);
		this.danger.SetActive(false);
	}

	private void Start()
	{
		this.adscounter = 0;
		fivespelling.Score = 0;
		this.StartANewGame();
	}

	private void Update()
	{
		print("ads counter " + this.adscounter);
		this.scores.text = fivespelling.Score + string.Empty;
		// BestScoreKey is used as the PlayerPrefs key; GetInt returns 0 when that key has never
		// been saved.
		fivespelling.BestScore = PlayerPrefs.GetInt(fivespelling.BestScoreKey);
		this.Bestes.text = fivespelling.BestScore + " ";
		this.Life.text = this.Chance + " ";
	}

	private void StartANewGame()
	{
		this.adscounter++;
		string answer = this.AllAnswers[this.QuestionIndex];
		// Shows the full answer in fivespelresres; the answer must not be longer than that array
		// or than displayed.
		for (int i = 0; i < answer.Length; i++)
		{
			this.fivespelresres[i].text = answer[i].ToString();
		}
		List<string> decoys = new List<string>();
		for (int j = 0; j < this.alphabetx.Length; j++)
		{
			decoys.Add(this.alphabetx[j].ToString());
		}
		List<string> distinctLetters = new List<string>();
		foreach (char letter in answer)
		{
			string sample = letter.ToString();
			if (!distinctLetters.Contains(sample))
			{
				distinctLetters.Add(sample);
			}
			// Appends rather than replaces, so callers clear answerrLetters and missings before
			// starting a new word.
			this.answerrLetters.Add(sample);
		}
		List<string> randomletters = new List<string>();
		// Answer letters are taken out of the decoy pool so no decoy tile repeats a correct
		// letter; at least five decoys must remain for the draw below.
		for (int k = 0; k < distinctLetters.Count; k++)
		{
			if (decoys.Contains(distinctLetters[k]))
			{
				decoys.Remove(distinctLetters[k]);
			}
		}
		// Two distinct letters are hidden; distinctLetters keeps the letters that stay visible.
		for (int l = 0; l < 2; l++)
		{
			// Each draw removes its letter, so the two hidden letters differ; an answer needs at
			// least two distinct letters.
			int randomIndex = UnityEngine.Random.Range(0, distinctLetters.Count);
			randomletters.Add(distinctLetters[randomIndex]);
			this.missings.Add(distinctLetters[randomIndex]);
			distinctLetters.RemoveAt(randomIndex);
		}
		for (int m = 0; m < 5; m++)
		{
			int randomIndex = UnityEngine.Random.Range(0, decoys.Count);
			randomletters.Add(decoys[randomIndex]);
			decoys.RemoveAt(randomIndex);
		}
		List<string> randombuttons = new List<string>();
		int drawn = 0;
		int leng = randomletters.Count;
		// Draws from randomletters until it is empty, shuffling the two hidden letters and five
		// decoys into one 2 + 5 = 7 order.
		while (drawn < leng)
		{
			int randomIndex = UnityEngine.Random.Range(0, randomletters.Count);
			randombuttons.Add(randomletters[randomIndex]);
			randomletters.RemoveAt(randomIndex);
			drawn++;
		}
		// Expects at most seven tiles, one per shuffled letter; SetButtonProperty also marks each
		// tile unpicked.
		for (int n = 0; n < this.AllButtons.Length; n++)
		{
			this.AllButtons[n].SetButtonProperty(randombuttons[n], 0);
		}
		int index = 0;
		this.missingletterindexs.Clear();
		foreach (char letter in answer)
		{
			string sample = letter.ToString();
			string replacetxt = string.Empty;
			// The first time a hidden letter appears it is blanked and then added to
			// distinctLetters, so a repeat of it is shown. For LEVEL with E hidden, slot 1 is blank
			// and slot 3 shows E.
			if (distinctLetters.Contains(sample))
			{
				replacetxt = sample;
			}
			else
			{
				this.missingletterindexs.Add(index);
				distinctLetters.Add(sample);
			}
			this.displayed[index].text = replacetxt;
			index++;
		}
	}

	private void ResetDisplay()
	{
		foreach (Text text in this.displayed)
		{
			text.text = string.Empty;
		}
	}

	public void GetmissingLetter(string letterz, int IDs)
	{
		// A decoy, or a hidden letter already found and so no longer in missings, costs a chance.
		if (this.missings.Contains(letterz))
		{
			int index = this.answerrLetters.IndexOf(letterz);
			this.displayed[index].text = letterz;
			this.missings.Remove(letterz);
			// The second correct letter empties missings and ends the word as a win.
			if (this.missings.Count == 0)
			{
				base.StartCoroutine(this.waitingwin());
			}
		}
		else
		{
			this.Chance--;
			if (this.Chance == 0)
			{
				base.StartCoroutine(this.waitinglose());
			}
		}
	}

	private IEnumerator waitingwin()
	{
		if (levels.sounders == 0)
		{
			levels.uWinOn = true;
		}
		this.youwin.SetActive(true);
		// Only a win draws a new QuestionIndex, so after a loss retryies replays the same word.
		this.QuestionIndex = UnityEngine.Random.Range(0, this.AllAnswers.Length);
		Score++;
		// BestScore is reloaded from PlayerPrefs every Update, so this compares against the saved
		// record.
		if (BestScore < Score)
		{
			BestScore = Score;
			PlayerPrefs.SetInt(BestScoreKey, BestScore);
		}
		yield return new WaitForSeconds(1f);
		// adscounter reaches 15 after fifteen words are started with no ad in between, for example
		// fifteen straight wins; StartANewGame below then sets it to 1.
		if (adscounter > 14)
		{
			AdsCaller.showVideo = true;
			adscounter = 0;
		}
		Result.Clear();
		this.ResetDisplay();
		this.missingletterindexs.Clear();
		this.missings.Clear();
		this.Chance = 3;
		this.answerrLetters.Clear();
		this.StartANewGame();
		this.youwin.SetActive(false);
		this.but1.color = this.mycolors[6];
		this.butone.SetActive(true);
		this.but2.color = this.mycolors[6];
		this.butwo.SetActive(true);
		this.but3.color = this.mycolors[6];
		this.butthree.SetActive(true);
		this.but4.color = this.mycolors[6];
		this.butfour.SetActive(true);
		this.but5.color = this.mycolors[6];
		this.butfive.SetActive(true);
		this.but6.color = this.mycolors[6];
		this.butsix.SetActive(true);
		this.but7.color = this.mycolors[6];
		this.butseven.SetActive(true);
	}

	private IEnumerator waitinglose()
	{
		this.newlevels.vibrateing();
		if (levels.sounders == 0)
		{
			levels.uLoseOn = true;
		}
		this.lost.SetActive(true);
		yield return new WaitForSeconds(1f);
		// Two or more words started since the last ad are enough for an interstitial on a loss.
		if (adscounter >= 2)
		{
			AdsCaller.showInterstitial = true;
			adscounter = 0;
		}
		this.but1.color = this.mycolors[6];
		this.butone.SetActive(true);
		this.but2.color = this.mycolors[6];
		this.butwo.SetActive(true);
		this.but3.color = this.mycolors[6];
		this.butthree.SetActive(true);
		this.but4.color = this.mycolors[6];
		this.butfour.SetActive(true);
		this.but5.color = this.mycolors[6];
		this.butfive.SetActive(true);
		this.but6.color = this.mycolors[6];
		this.butsix.SetActive(true);
		this.but7.color = this.mycolors[6];
		this.butseven.SetActive(true);
		// No new word starts here; the lists and chances are reset so the StartANewGame in
		// retryies begins clean.
		this.lost.SetActive(false);
		this.timeup.SetActive(true);
		this.missingletterindexs.Clear();
		this.missings.Clear();
		this.answerrLetters.Clear();
		this.Chance = 3;
		this.finalscore5s.text = this.scores.text;
	}

	/// <summary>
	/// These 'l' methods restore a tile to the unpicked colour.
	/// </summary>
	public void butonel()
	{
		this.but1.color = this.mycolors[6];
	}

	public void buttwol()
	{
		this.but2.color = this.mycolors[6];
	}

	public void butthreel()
	{
		this.but3.color = this.mycolors[6];
	}

	public void butfourl()
	{
		this.but4.color = this.mycolors[6];
	}

	public void butfivel()
	{
		this.but5.color = this.mycolors[6];
	}

	public void butsixl()
	{
		this.but6.color = this.mycolors[6];
	}

	public void butsevenl()
	{
		this.but7.color = this.mycolors[6];
	}

	/// <summary>
	/// These 'd' methods mark a tile picked and deactivate its GameObject until waitingwin or
	/// waitinglose reactivates it.
	/// </summary>
	public void butoned()
	{
		this.but1.color = this.mycolors[5];
		this.butone.SetActive(false);
	}

	public void buttwod()
	{
		this.but2.color = this.mycolors[5];
		this.butwo.SetActive(false);
	}

	public void butthreed()
	{
		this.but3.color = this.mycolors[5];
		this.butthree.SetActive(false);
	}

	public void butfourd()
	{
		this.but4.color = this.mycolors[5];
		this.butfour.SetActive(false);
	}

	public void butfived()
	{
		this.but5.color = this.mycolors[5];
		this.butfive.SetActive(false);
	}

	public void butsixd()
	{
		this.but6.color = this.mycolors[5];
		this.butsix.SetActive(false);
	}

	public void butsevend()
	{
		this.but7.color = this.mycolors[5];
		this.butseven.SetActive(false);
	}

	public void retryies()
	{
		// Score restarts at 0, but BestScore keeps its saved value.
		fivespelling.Score = 0;
		this.Result.Clear();
		this.ResetDisplay();
		this.buttonsoff.SetActive(true);
		this.youwin.SetActive(false);
		this.timeup.SetActive(false);
		this.but1.color = this.mycolors[6];
		this.but2.color = this.mycolors[6];
		this.but3.color = this.mycolors[6];
		this.but4.color = this.mycolors[6];
		this.StartANewGame();
	}
}
