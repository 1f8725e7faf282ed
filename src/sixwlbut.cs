/*
 * A toggling letter button. Each press flips Clicked and asks Board to recolour the button slot
 * matching ButtonID, using the l method when deselecting and the d method when selecting. It then
 * hands the letter and its new state to Board.GetLetter. SetButtonProperty loads a new letter and
 * clears the toggle; its Bud argument is not read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class sixwlbut : MonoBehaviour
{
    public Text ButtonName;    
    public string Letter;
    public int ButtonID;
    public bool Clicked;
    public sixwl Board;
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
        // IDs outside 0–5 skip the colour call but still reach GetLetter.
        if (Clicked)
        {
            switch (ButtonID)
            {
                case 0: Board.butonel();break;
                case 1: Board.buttwol(); break;
                case 2: Board.butthreel(); break;
                case 3: Board.butfourl(); break;
                case 4: Board.butfivel(); break;
                case 5: Board.butsixl(); break;
            }
            Clicked = false;       
        }
        else
        {
            Clicked = true;
            switch (ButtonID)
            {
                case 0: Board.butoned(); break;
                case 1: Board.buttwod(); break;
                case 2: Board.butthreed(); break;
                case 3: Board.butfourd(); break;
                case 4: Board.butfived(); break;
                case 5: Board.butsixd(); break;
            }
        }
        // Clicked has already been flipped, so Board receives the new state: true after selecting,
        // false after deselecting.
        Board.GetLetter(Letter, Clicked, ButtonID);
        // Sets levels.isClkOn only when levels.sounders is 0.
        if(levels.sounders==0)
        { levels.isClkOn = true; }
    }
}
