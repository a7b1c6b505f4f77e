/*
 * Moves the player into one of twelve hiding spots. When the Interact component on playerCamera
 * reports a name from "HidePointA" to "HidePointL", the player object is deactivated and the
 * matching hide object is activated. A left click while hideMode is set brings the player back and
 * deactivates every hide object. hideMode is public, so other components can read it.
 */
using UnityEngine;

public class Hide : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject player;
    /// <summary>
    /// Each hide object must be assigned in the inspector, because Start and the exit branch call
    /// SetActive on all twelve and an unassigned slot raises an exception.
    /// </summary>
    public GameObject hideA;
    public GameObject hideB;
    public GameObject hideC;
    public GameObject hideD;
    public GameObject hideE;
    public GameObject hideF;
    public GameObject hideG;
    public GameObject hideH;
    public GameObject hideI;
    public GameObject hideJ;
    public GameObject hideK;
    public GameObject hideL;

    public GameObject playerCamera;
    Interact interact;
    public bool hideMode;
    void Start()
    {
        // Start forces the player to be visible with no hide object active, whatever state the
        // scene was saved in.
        player.SetActive(true);
        hideA.SetActive(false);
        hideB.SetActive(false);
        hideC.SetActive(false);
        hideD.SetActive(false);
        hideE.SetActive(false);
        hideF.SetActive(false);
        hideG.SetActive(false);
        hideH.SetActive(false);
        hideI.SetActive(false);
        hideJ.SetActive(false);
        hideK.SetActive(false);
        hideL.SetActive(false);

        interact = playerCamera.GetComponent<Interact>();
    }

    // Update is called once per frame
    void Update()
    {
        // At most one name can match per frame, and clearing itemName consumes the request so the
        // swap runs once.
        if(interact.itemName == "HidePointA")
        {
            player.SetActive(false);
            hideA.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if(interact.itemName == "HidePointB")
        {
            player.SetActive(false);
            hideB.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointC")
        {
            player.SetActive(false);
            hideC.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointD")
        {
            player.SetActive(false);
            hideD.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointE")
        {
            player.SetActive(false);
            hideE.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointF")
        {
            player.SetActive(false);
            hideF.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointG")
        {
            player.SetActive(false);
            hideG.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointH")
        {
            player.SetActive(false);
            hideH.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointI")
        {
            player.SetActive(false);
            hideI.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointJ")
        {
            player.SetActive(false);
            hideJ.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointK")
        {
            player.SetActive(false);
            hideK.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }
        else if (interact.itemName == "HidePointL")
        {
            player.SetActive(false);
            hideL.SetActive(true);
            hideMode = true;
            interact.itemName = null;
        }

        // Exit is checked after entry in the same Update. It turns off all twelve hide objects
        // rather than just the one in use, so it does not need to know which spot was chosen.
        if (hideMode && Input.GetMouseButtonDown(0))
        {
            player.SetActive(true);
            hideA.SetActive(false);
            hideB.SetActive(false);
            hideC.SetActive(false);
            hideD.SetActive(false);
            hideE.SetActive(false);
            hideF.SetActive(false);
            hideG.SetActive(false);
            hideH.SetActive(false);
            hideI.SetActive(false);
            hideJ.SetActive(false);
            hideK.SetActive(false);
            hideL.SetActive(false);
            // Clearing hideMode stops later clicks from re-running this reset until the player
            // hides again.
            hideMode = false;
            
        }

    }
}
