/*
 * Cycles a sprite through frames loaded from a Resources folder chosen by the static
 * ButtonManager.redBrojLika. It shows frames 0, 1, 2, 1 for 0.1 seconds each, so one loop lasts
 * 0.4 seconds. OnEnable picks the folder only the first time, and ChangeWings restarts the
 * animation with a new folder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KrilaAnimScipta : MonoBehaviour
{

    private string pathTo = string.Empty;
    // Use this for initialization 
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // pathTo is kept across disables, so a later enable replays the last path given to
        // ChangeWings. For a value outside 0 to 3 it stays empty.
        if (pathTo == string.Empty)
        {
            if (ButtonManager.redBrojLika == 0)
            {
                pathTo = "Odeca/Dinah/Cipele/1";
            }
            else if (ButtonManager.redBrojLika == 1)
            {
                pathTo = "Odeca/Aria/Cipele/1";
            }
            else if (ButtonManager.redBrojLika == 2)
            {
                pathTo = "Odeca/Philip/Cipele/1";
            }
            else if (ButtonManager.redBrojLika == 3)
            {
                pathTo = "Odeca/Character4/Cipele/1";
            }
        }
        ChangeWings(pathTo);
    }

    public void ChangeWings(string path)
    {
        pathTo = path;
        // Both calls use the method name as a string, which lets StopCoroutine stop the running
        // copy before a new one starts.
        StopCoroutine("WingAnimation");
        StartCoroutine("WingAnimation");
    }

    private IEnumerator WingAnimation()
    {
        // The folder must hold at least three sprites, or indexing wings[2] throws.
        Sprite[] wings = Resources.LoadAll<Sprite>(pathTo);
        yield return new WaitForSeconds(0.1f);
        while (this.gameObject.activeSelf)
        {

            this.gameObject.GetComponent<SpriteRenderer>().sprite = wings[0];
            yield return new WaitForSeconds(0.1f);
            this.gameObject.GetComponent<SpriteRenderer>().sprite = wings[1];
            yield return new WaitForSeconds(0.1f);
            this.gameObject.GetComponent<SpriteRenderer>().sprite = wings[2];
            yield return new WaitForSeconds(0.1f);
            this.gameObject.GetComponent<SpriteRenderer>().sprite = wings[1];
            yield return new WaitForSeconds(0.1f);
        }
    }
}
