/*
 * Runs a timed anagram round. Each five-letter answer from AllAnswers is spread across five
 * fivewlbut tiles in shuffled order, and the player picks tiles to spell it before a 45-second
 * clock runs out. GetLetter keeps the picked letters in Result and, once five are held, compares
 * them with the answer and starts waitingwin or waitinglose; both deal a new word after one
 * second. A correct word adds 3 points and 5 seconds. When time runs out, LateUpdate disables the
 * tiles and shows the time-up panel until retryies restarts the round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fivewl : MonoBehaviour
{
	private float timeamnt = 45f;

	public List<string> Result = new List<string>();

	/// <summary>
	/// Incremented by retryies and reset when an interstitial is requested.
	/// </summary>
	private int RetryCounter;

	private float time;

	public levels newlevels;

	public Image fillcircle;

	public Image but1;

	public Image but2;

	public Image but3;

	public Image but4;

	public Image but5;

	public Text finalscore5;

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

	public Color[] mycolors;

	public static int Score;

	public static int BestScore;

	public static string BestScoreKey = "bestscoresfive";

	[SerializeField]
	private string[] AllAnswers;

	public Text[] displayed;

	public fivewlbut[] AllButtons;

	public Text[] fivesres;

	private int LetterIndex;

	private int QuestionIndex;

	private void StartANewGame()
	{
		string answer = this.AllAnswers[this.QuestionIndex];
		List<int> myIndexes = new List<int>
		{
			0,
			1,
			2,
			3,
			4
		};
		List<int> RandomIndices = new List<int>();
		// Draws 0 to 4 without replacement, giving a permutation; for example, [3,0,4,1,2] puts L,
		// A, E, P, P of APPLE on tiles 0 to 4.
		for (int i = 0; i < 5; i++)
		{
			int index = UnityEngine.Random.Range(0, myIndexes.Count);
			int item = myIndexes[index];
			myIndexes.RemoveAt(index);
			RandomIndices.Add(item);
		}
		// Indexes the answer with values up to 4, so each answer must be exactly five letters
		// long.
		for (int j = 0; j < answer.Length; j++)
		{
			this.AllButtons[j].SetButtonProperty(answer[RandomIndices[j]].ToString(), 0);
		}
		for (int k = 0; k < answer.Length; k++)
		{
			this.fivesres[k].text = answer[k].ToString();
		}
	}

	private void ResetDisplay()
	{
		foreach (Text text in this.displayed)
		{
			text.text = string.Empty;
		}
	}

	private void UpdateDisplay()
	{
		for (int i = 0; i < this.Result.Count; i++)
		{
			this.displayed[i].text = this.Result[i];
		}
	}

	public void GetLetter(string Letter, bool clicked, int ID)
	{
		if (clicked)
		{
			this.Result.Add(Letter);
		}
		else
		{
			// Clears every slot first, because UpdateDisplay only rewrites the first Result.Count
			// slots and a shorter list would otherwise leave a stale letter behind.
			this.ResetDisplay();
			// Remove drops the first matching entry, so with a repeated letter the earlier copy is
			// the one removed.
			this.Result.Remove(Letter);
		}
		this.UpdateDisplay();
		// Letters are compared as picked, in their original case; the tiles only display them in
		// uppercase.
		if (this.Result.Count >= 5)
		{
			string result = string.Empty;
			foreach (string letter in this.Result)
			{
				result += letter;
			}
			if (this.AllAnswers[this.QuestionIndex] == result)
			{
				base.StartCoroutine(this.waitingwin());
			}
			else
			{
				base.StartCoroutine(this.waitinglose());
			}
		}
		else
		{
			this.LetterIndex++;
		}
	}

	private IEnumerator waitingwin()
	{
		if (levels.sounders == 0)
		{
			levels.uWinOn = true;
		}
		this.youwin.SetActive(true);
		this.animround.SetActive(true);
		// While time is above 0, Update sets fillAmount from time on every frame, replacing this
		// value.
		this.fillcircle.fillAmount += 12f;
		this.time += 5f;
		this.QuestionIndex = UnityEngine.Random.Range(0, this.AllAnswers.Length);
		Score += 3;
		if (BestScore < Score)
		{
			BestScore = Score;
			PlayerPrefs.SetInt(BestScoreKey, BestScore);
		}
		// Caps the bonus: 42 seconds plus 5 gives 47, which is stored as 45.
		if (this.time > 45f)
		{
			this.time = 45f;
			this.fillcircle.fillAmount = 100f;
		}
		yield return new WaitForSeconds(1f);
		this.Result.Clear();
		this.ResetDisplay();
		this.StartANewGame();
		this.youwin.SetActive(false);
		this.animround.SetActive(false);
		this.but1.color = this.mycolors[6];
		this.but2.color = this.mycolors[6];
		this.but3.color = this.mycolors[6];
		this.but4.color = this.mycolors[6];
		this.but5.color = this.mycolors[6];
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
		this.but1.color = this.mycolors[6];
		this.but2.color = this.mycolors[6];
		this.but3.color = this.mycolors[6];
		this.but4.color = this.mycolors[6];
		this.but5.color = this.mycolors[6];
		this.lost.SetActive(false);
		this.Result.Clear();
		this.ResetDisplay();
		this.StartANewGame();
	}

	private void Awake()
	{
		this.QuestionIndex = UnityEngine.Random.Range(0, this.AllAnswers.Length);
		this.timeup.SetActive(false);
		this.buttonsoff.SetActive(true);
		this.danger.SetActive(false);
	}

	private void Start()
	{
		fivewl.Score = 0;
		this.time = this.timeamnt;
		this.StartANewGame();
	}

	private void Update()
	{
		if (this.time > 0f)
		{
			this.time -= Time.deltaTime;
			this.fillcircle.fillAmount = this.time / this.timeamnt;
			this.timeText.text = string.Empty + this.time.ToString("00.00");
			// Maps elapsed time to colour indices 0 to 3; at 20 seconds left, (45 - 20) / 11.5 =
			// 2.17, which truncates to 2.
			float colorstep = (45f - time) / 11.5f;
			this.fillcircle.color = this.mycolors[(int)colorstep];
			if (this.time <= 5f)
			{
				this.danger.SetActive(true);
			}
			else
			{
				this.danger.SetActive(false);
			}
		}
		this.scores.text = fivewl.Score + string.Empty;
		fivewl.BestScore = PlayerPrefs.GetInt(fivewl.BestScoreKey);
		this.Bestes.text = fivewl.BestScore + " ";
	}

	private void LateUpdate()
	{
		// Update stops decrementing once time is no longer above 0, so time stays negative and
		// this block runs every frame after expiry; resetting RetryCounter keeps ShowAdmob from
		// being invoked again each frame.
		if (this.time < 0f)
		{
			this.timeText.text = "00:00";
			this.buttonsoff.SetActive(false);
			this.danger.SetActive(false);
			this.timeup.SetActive(true);
			this.finalscore5.text = this.scores.text;
			// Example: the first two expiries bring no ad, and the third, after two retries, finds
			// RetryCounter at 2 and requests one.
			if (this.RetryCounter >= 2)
			{
				// Invoke looks the method up by name, so renaming ShowAdmob breaks this call.
				base.Invoke("ShowAdmob", 1f);
				this.RetryCounter = 0;
			}
		}
	}

	private void ShowAdmob()
	{
		AdsCaller.showInterstitial = true;
	}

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

	/// <summary>
	/// These 'd' methods mark a tile picked with colour 5; the 'l' methods restore colour 6.
	/// </summary>
	public void butoned()
	{
		this.but1.color = this.mycolors[5];
	}

	public void buttwod()
	{
		this.but2.color = this.mycolors[5];
	}

	public void butthreed()
	{
		this.but3.color = this.mycolors[5];
	}

	public void butfourd()
	{
		this.but4.color = this.mycolors[5];
	}

	public void butfived()
	{
		this.but5.color = this.mycolors[5];
	}

	public void retryies()
	{
		this.RetryCounter++;
		fivewl.Score = 0;
		this.timeamnt = 45f;
		this.time = this.timeamnt;
		this.Result.Clear();
		this.ResetDisplay();
		this.buttonsoff.SetActive(true);
		this.youwin.SetActive(false);
		this.animround.SetActive(false);
		this.timeup.SetActive(false);
		this.but1.color = this.mycolors[6];
		this.but2.color = this.mycolors[6];
		this.but3.color = this.mycolors[6];
		this.but4.color = this.mycolors[6];
		this.but5.color = this.mycolors[6];
		this.StartANewGame();
	}
}
