using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class StartBehaviour : MonoBehaviour {
	public GameObject GooglePlayButton;
	private AdMiddleman adMiddleman;
	private GameObject game;
	private GameObject background;

	// Use this for initialization
	void Start () {
		// Fetching it makes the AdMiddleman, which then sets up the ads; this class uses it no further.
		adMiddleman = Singleton<AdMiddleman>.Instance;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Found before being deactivated, since GameObject.Find skips inactive objects.
		game = GameObject.Find("/Game");
		background = GameObject.Find("/Background");		
		game.SetActive(false);
		background.SetActive(false);

		GooglePlayButton.SetActive(true);
		GooglePlayButton.GetComponent<Button>().onClick.AddListener( delegate {
		    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shearmageddon");
		});

		transform.Find("Button").gameObject.GetComponent<Button>().onClick.AddListener( delegate {
			OnStart();
		});
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnStart () {
		GameObject.Find("/Sound").GetComponent<SoundBehaviour>().PlayClick();
		gameObject.SetActive(false);
		// Game is activated before Show, which looks up /Game/Level by path.
		game.SetActive(true);
		background.SetActive(true);
		GameObject.Find("/Menu/Level").GetComponent<LevelMenuBehaviour>().Show();
	}
}
