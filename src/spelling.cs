/*
 * A letter button for the missing-letter level. Each press flips Clicked and asks Level to
 * recolour the slot matching ButtonID (0–7): the l method on deselect, the d method on select. It
 * then passes the letter to Level.GetmissingLetter. SetButtonProperty shows the letter in upper
 * case but keeps Letter in its given case, and that stored form is what gets compared.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class spelling : MonoBehaviour
{
    public Text ButtonName;    
    public string Letter;
    public int ButtonID;
    public bool Clicked;
    public spellinglvl Level;
	// Use this for initialization
	void Start ()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(ButtonClicked);
	}
    public void SetButtonProperty(string Let, int Bud)
    {
        Clicked = false;
        ButtonName.text = Let.ToUpper();
        Letter = Let;
    }
    void ButtonClicked()
    {
        if (Clicked)
        {
            // IDs outside 0–7 skip the colour call but are still reported.
            switch (ButtonID)
            {
                case 0: Level.butonel();break;
                case 1: Level.buttwol(); break;
                case 2: Level.butthreel(); break;
                case 3: Level.butfourl(); break;
                case 4: Level.butfivel(); break;
                case 5: Level.butsixl(); break;
                case 6: Level.butsevenl(); break;
                case 7: Level.buteightl(); break;
            }
            Clicked = false;       
        }
        else
        {
            Clicked = true;
            switch (ButtonID)
            {
                case 0: Level.butoned(); break;
                case 1: Level.buttwod(); break;
                case 2: Level.butthreed(); break;
                case 3: Level.butfourd(); break;
                case 4: Level.butfived(); break;
                case 5: Level.butsixd(); break;
                case 6: Level.butsevend(); break;
                case 7: Level.buteightd(); break;
            }
        }
        // The letter is reported on every press, select or deselect, with no state attached. A
        // second press of the same button therefore counts as another guess.
        Level.GetmissingLetter(Letter,ButtonID);
        if(levels.sounders==0)
        { levels.isClkOn = true; }
    }
}
