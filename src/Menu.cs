/*
 * Shows one large start button; pressing it sets the "Menu" animator flag, spawns the first level
 * prefab and removes the menu object.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
    bool start = false;
    public GameObject Lvl1;
    Animator anim;
    #region Object
    public GUIStyle a;
    #endregion
    // Use this for initialization
    void Start () {
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update () {
	
	}
    void OnGUI()
    {
        if (!start)
        {
            // The button is Screen.width/1.5 wide and Screen.width/4 tall, centred on screen; on a
            // 1200x800 screen it spans x 200 to 1000 and y 250 to 550.
            if (GUI.Button(new Rect(Screen.width / 2 - ((Screen.width / 1.5f) / 2), Screen.height / 2 - Screen.width / 2/4, Screen.width / 1.5f, Screen.width / 4f), string.Empty, a))
            {
                anim.SetBool("Menu", true);
                Instantiate(Lvl1);
                start = true;
                Destroy(this.gameObject);
            }

        }
    }
}
