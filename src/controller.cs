/*
 * Lets the player swap two tiles, either by clicking one and then another, or by pressing on one
 * and releasing over another. The first tile picked is tinted and its position is kept in PosOne
 * until the swap happens.
 */
using UnityEngine;

public class controller : MonoBehaviour {
    public static int round;
    bool click = false;
    GameObject FirstGo;
    Vector3 PosOne;
    public RaycastHit2D hit;
    SpriteRenderer spR;
    // Update is called once per frame
    void Update () {
        
            // A zero-length ray cast from the cursor's world point returns the 2D collider under
            // the pointer.
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        if (hit.collider != null)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (!click)
                    {  
                        spR = hit.collider.gameObject.GetComponent<SpriteRenderer>();
                        spR.color = new Color32(255, 200, 200, 255);
                        FirstGo = hit.collider.gameObject;
                        PosOne = hit.collider.gameObject.transform.position;
                        click = true;
                    }
                    else
                     {
                        // spR still refers to the first tile's renderer, so this restores its tint
                        // before the two positions are exchanged.
                        spR.color = new Color32(255, 250, 250, 255);
                        FirstGo.transform.position = hit.collider.gameObject.transform.position;
                        hit.collider.gameObject.transform.position = PosOne;
                       click = false;
                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    if (click)
                    {
                        // Releasing over a tile at another position completes a drag swap, while
                        // releasing over the first tile keeps it selected for a click swap.
                        if (hit.transform.position != FirstGo.transform.position)
                        {
                            
                            spR.color = new Color32(255, 250, 250, 255);
                            FirstGo.transform.position = hit.collider.gameObject.transform.position;
                            hit.collider.gameObject.transform.position = PosOne;
                            click = false;
                     }
                    }
                    else FirstGo = null;
                }
            
            }   
    }
}
