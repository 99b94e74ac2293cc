/*
 * Lets the player move, pinch-scale and twist the current character with touches. OnEnable picks
 * the scene transform and collider name from ButtonManager.redBrojLika. Update starts a one-finger
 * drag when the first touch's raycast hits that collider, switches to two-finger mode when a
 * second touch begins, and drops both modes once every finger is lifted. All changes are measured
 * from values stored when the touches began, not from the previous frame.
 */
using UnityEngine;

public class PomerajLika : MonoBehaviour {
    private bool JedanDole;
    private bool DvaDole;
    private Transform character;

    public TextMesh test;
    public Transform scena1;
    public Transform scena2;
    public Transform scena3;
    public Transform scena4;

    public Transform scena1Photo;
    public Transform scena2Photo;
    public Transform scena3Photo;
    public Transform scena4Photo;
    /// <summary>
    /// Holds the name hit by the first touch's raycast; the second touch only takes effect when it
    /// matched characterCollider.
    /// </summary>
    string rez;
    private Vector3 PozicijaPrviTouch;
    private Vector3 PozicijaDrugiTouch;
    private Vector3 PocetnaPozicijaMecka;
    private float PocetnoRastojanje;
    private float pocetnaDuzina;
    private float pocetnaVisina;
    private float PocetnaRotacija;
    private float PocetniUgao;
    private float PocetniScale = 2.0f;
    private string characterCollider = string.Empty;


	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// For a redBrojLika outside 0 to 3, character and characterCollider keep their earlier values.
    /// </summary>
    private void OnEnable()
    {
        if (ButtonManager.redBrojLika == 0)
        {
            character = scena1;
            characterCollider = "Scena1";
        }
        else if (ButtonManager.redBrojLika == 1)
        {
            character = scena2;
            characterCollider = "Scena2";
        }
        else if (ButtonManager.redBrojLika == 2)
        {
            character = scena3;
            characterCollider = "Scena3";
        }
        else if (ButtonManager.redBrojLika == 3)
        {
            character = scena4;
            characterCollider = "Scena4";
        }

        Debug.Log("Character****" + characterCollider);
    }
    // Update is called once per frame
    void Update () {

        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
               
                if (i == 0)
                {
                    // The ray is cast at Input.mousePosition rather than at this touch's position.
                    rez = RaycastFunct(Input.mousePosition);
                    if (rez == characterCollider)
                    {
                        test.text = "PrviDole";
                        PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                        PocetnaPozicijaMecka = character.position;
                        PocetniScale = character.localScale.x;
                        JedanDole = true;
                    }
                }
                else if (i == 1)
                {
                    if(rez == characterCollider)
                    {
                        test.text = "DrugiDole";
                        PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
                        pocetnaDuzina = (PozicijaDrugiTouch.x - PozicijaPrviTouch.x);
                        pocetnaVisina = (PozicijaDrugiTouch.y - PozicijaPrviTouch.y);
                        PocetniUgao = Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180f / Mathf.PI;
                        PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
                        PocetniScale = character.localScale.x;
                        PocetnaRotacija = character.rotation.eulerAngles.z;
                        // Turning off one-finger mode stops the drag. If the second finger lifts
                        // while the first stays down, DvaDole remains set, but the touch-count
                        // check below keeps the character still until all fingers are up.
                        JedanDole = false;
                        DvaDole = true;
                    }
                    
                }
            }
        }

        // With no touches, both modes end and the stored raycast name is cleared, so the next
        // touch must hit the character again.
        if (Input.touchCount == 0)
        {
            PocetniScale = character.localScale.x;
            JedanDole = false;
            DvaDole = false;
            rez = string.Empty;
        }

        if (JedanDole)
        {
            // Offset drag: the character keeps its start position plus the first finger's world
            // movement, so it does not jump under the finger.
            character.position = PocetnaPozicijaMecka + (Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) - PozicijaPrviTouch);

        }
        else if (DvaDole && Input.touchCount > 1)
        {
            //Za skaliranje
            float TrenutnoRastojanje = Vector3.Distance(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position));
            // Scale follows the finger spread: start distance 2, start scale 1 and current
            // distance 3 give 1.5, which is then clamped to 0.5 to 20.
            float skala = (TrenutnoRastojanje * PocetniScale) / PocetnoRastojanje;
            skala = Mathf.Clamp(skala, 0.5f, 20f);
            character.localScale = new Vector3(skala, skala, 1);
            Debug.Log("Unity:Skaliranje");

            //Pomeranje
            Vector3 PrviTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector3 DrugiTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
            Debug.Log("Unity:Pomeranje");
            // Position still follows the first finger from where it first went down.
            character.position = PocetnaPozicijaMecka + (PrviTouch - PozicijaPrviTouch);

            //Za rotaciju
            float duzina = (DrugiTouch.x - PrviTouch.x);
            float visina = (DrugiTouch.y - PrviTouch.y);
            Debug.Log("Unity:Rotacija");
            // Rotation adds the change in angle of the line between the fingers. With fingers that
            // start level (0 degrees) and turn to vertical (90 degrees), a character at z 10 moves
            // to z 100.
            float ugao = Mathf.Atan2(visina, duzina) * 180f / Mathf.PI;
            character.rotation = Quaternion.Euler(0, 0, (PocetnaRotacija + (ugao - PocetniUgao)));

        }

    }

    /// <summary>
    /// Returns the hit transform's name within 30 units, or an empty string.
    /// </summary>
    string RaycastFunct(Vector3 screenPoint)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(screenPoint + Vector3.forward * 4.71f); // punjen
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
