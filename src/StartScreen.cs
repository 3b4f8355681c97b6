/*
 * Start screen that saves the main camera's background colour when it wakes, calls the shared
 * shutter's ShutterIn on start, and can quit the app.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StartScreen : UIScreen
{
	[HideInInspector]
	public AudioPreview audioPreview;

	public Animator cameraAnimator;

	public Camera mainCam;

	private Color startColor;

	private bool animated;

    private bool firstTime = true;

	public void Awake()
	{
		// mainCam must be set in the Inspector, or this throws.
		this.startColor = this.mainCam.backgroundColor;
	}

	public void Start ()
    {
        ShutterScreen.Instance.ShutterIn();
    }

    public void OnEnable()
    {

    }

    public override void Show()
    {
		base.Show();
	}

	public void ExitApp()
	{
		// Unity ignores this in the editor.
		Application.Quit();
	}
}
