/*
 * Runs the exit confirmation panel and, on load, shrinks this object to 0.76 scale in every scene
 * whose name is in avoided. The Escape key toggles the panel. Showing or hiding it sets the
 * CanvasGroup's alpha, interactable and blocksRaycasts together, so a hidden panel also stops
 * taking clicks. IsPanelIn records which state the panel is in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitPanel : MonoBehaviour {

	public Transform Panel;
	public bool IsPanelIn;
	/// <summary>
	/// The scene name must match an entry exactly, including case.
	/// </summary>
	public string[] avoided = new string[] {"FullBreakfast","Cupcake1","Waffles1","Waffles2","Waffles3","FishSticks1","FishSticks3","Easter2","Easter3","Spaghetti1","Spaghetti2","Spaghetti6","GrilledCheeseSandwich2","GrilledCheeseSandwich3","GrilledCheeseSandwich4","Bonbons4","Bonbons5","Croissant1","Croissant2","Croissant4","Croissant6","Croissant7","Pancakes1","Pancakes2","Pancakes3","PumkinPie1","PumkinPie2","PumkinPie3","PumkinPie5","PumkinPie6","Macaroni1","Macaroni2","Macaroni6","Pizza1","Pizza2","Pizza3","Sushi2","Sushi3","Sushi4","HotDog1","HotDog3","HotDog4","Milkshake2","Milkshake3","Cake1","Cake3","Cake4","Cake5","IceCream1","IceCream3","IceCream4","Omelette1","Omelette2","Omelette3","Omelette4","Omelette5","Turkey1","Turkey3","XmasHam1","XmasHam3" };

	// Use this for initialization
	void Start () {
		int chk = 0;
		string name = SceneManager.GetActiveScene ().name;
		// Logs how many scene names are in the list.
		print (avoided.Length);
		for (int i = 0; i < avoided.Length; i++) {
			if (name == avoided [i])
				chk = 1;
		}

		if(chk==1)
			transform.localScale = new Vector3(0.76f,0.76f,0.76f);
	}
	
	public void ExitApp () {
		Application.Quit();
	}

	/// <summary>
	/// Same effect as PanelOut; both reset IsPanelIn so the next Escape opens the panel again.
	/// </summary>
	public void QuitPanel(){
		IsPanelIn = false;
		Panel.GetComponent<CanvasGroup> ().alpha = 0.0f;
		Panel.GetComponent<CanvasGroup> ().interactable = false;
		Panel.GetComponent<CanvasGroup> ().blocksRaycasts = false;
	}	

	public void PanelIn(){
		IsPanelIn = true;
		Panel.GetComponent<CanvasGroup> ().alpha = 1.0f;
		Panel.GetComponent<CanvasGroup> ().interactable = true;
		Panel.GetComponent<CanvasGroup> ().blocksRaycasts = true;
	}

	public void PanelOut(){
		IsPanelIn = false;
		Panel.GetComponent<CanvasGroup> ().alpha = 0.0f;
		Panel.GetComponent<CanvasGroup> ().interactable = false;
		Panel.GetComponent<CanvasGroup> ().blocksRaycasts = false;
	}

	public void Update(){
		// GetKeyDown fires once per press, so holding the key toggles the panel only once.
		if (Input.GetKeyDown(KeyCode.Escape)){
			if (!IsPanelIn) {
				PanelIn();
			}else PanelOut();
		}
	}
}
