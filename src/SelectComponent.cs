/*
 * A selector that cycles through a string list, showing the chosen entry in optionText and raising
 * OnOptionChange with it. ScrollLeft and ScrollRight wrap around the ends.
 * SelectComponentEventArgs carries the chosen string.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class SelectComponent : UIComponent
{
    [Header("Select options")]
    public string[] Options;
    public Text titleText;
    public Text optionText;

    public event EventHandler<SelectComponentEventArgs> OnOptionChange;

    public string Title
    {
        get { return titleText.text;  }
        set { titleText.text = value; }
    }

    public string SelectedOption
    {
        get { return Options[SelectedIndex]; }
    }
    private int _selectedIndex;
    public int SelectedIndex
    {
        get { return _selectedIndex; }
        // Every assignment, even to the current index, updates the text and raises the event; an
        // index outside Options throws when SelectedOption is read.
        set
        {
            _selectedIndex = value;
            optionText.text = SelectedOption;
            if (OnOptionChange != null)
                OnOptionChange(this, new SelectComponentEventArgs(SelectedOption));
        }
    }

    void Start ()
    {
        if (Options.Length > 0)
            SelectedIndex = 0;
	}

    /// <summary>
    /// With three options, left from 0 jumps to 2 and right from 2 jumps to 0.
    /// </summary>
    public void ScrollLeft()
    {
        if (SelectedIndex == 0)
            SelectedIndex = Options.Length - 1;
        else
            SelectedIndex--;
    }

    public void ScrollRight()
    {
        if (SelectedIndex == Options.Length - 1)
            SelectedIndex = 0;
        else
            SelectedIndex++;
    }    
}

public class SelectComponentEventArgs : EventArgs
{
    public SelectComponentEventArgs(string option)
    {
        Option = option;
    }

    public string Option { get; set; }
}
