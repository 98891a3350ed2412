/*
 * Scatters tiles across recorded slots, then each frame destroys any tile that sits back in its
 * own slot. When none remain it starts the end animation and particle burst.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rand : MonoBehaviour {
    public GameObject[] Rounds;
    public GameObject partical;
    public static bool Delet = true;
    Animator anim;
    bool firstEmit = true;
    public List<Vector3> pos = new List<Vector3>();
    public List<GameObject> RanGO = new List<GameObject>();
    public List<GameObject> idiot = new List<GameObject>();
    // Use this for initialization
    void Awake () {
        anim = gameObject.GetComponent<Animator>();
        // Records each tile's starting slot, so RanGO and idiot must be at least as long as pos.
        for (int i = 0; i < pos.Count; i++)
        {
            pos[i] = RanGO[i].transform.position;
            idiot[i] = RanGO[i];
        }
    }
	void Start () {
        if (partical == null)
        {
            partical = GameObject.FindGameObjectWithTag("Partical");
        }
        // Each pass moves a random remaining tile into slot i and drops it from RanGO, so no tile
        // is placed twice; this needs 24 slots and 24 tiles.
        for (int i = 0; i < 24; i++)
        {
            int j = Random.Range(0, RanGO.Count);           
            RanGO[j].transform.position = pos[i];
            RanGO.RemoveAt(j);
        }
	}
    void Update()
    {
        RemoveHomeTiles();
        if (idiot.Count == 0)
        {
            anim.SetBool("End", true);
            Burst();
        }
    }
    void RemoveHomeTiles()
    {
        for (int i = 0; i < idiot.Count; i++)
        {
            if (idiot[i].transform.position == pos[i])
            {
                Destroy(idiot[i]);
                // The tile and its slot are removed together so that idiot[i] and pos[i] keep
                // pointing at the same pair.
                idiot.RemoveAt(i);
                pos.RemoveAt(i);
                // Steps back so the element that shifted into index i is also checked.
                i--;
            }
        }
    }
    private void Burst()
    {
        // Update calls this every frame once idiot is empty, so emission is on for that first
        // frame only.
        if (!firstEmit)
        partical.particleEmitter.emit = false;
        else
        {
            partical.particleEmitter.emit = true;
            firstEmit = false;
        }
    }
    void EndRound()
    {
        controller.round++;
        Instantiate(Rounds[controller.round]);
        Destroy(this.gameObject);
    }
}
