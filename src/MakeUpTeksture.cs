/*
 * Applies make-up and hair items to a character's SpriteRenderer holders. MakeUp builds a
 * Resources path from the character index, category and item number, shows the first sprite found
 * there and marks the matching button active. It shares state with MenjajTeksturu: for face paint
 * it clears that component's clothing holders and oldPath, and for other items it reads its path.
 * Choosing the same path twice in a row removes the item again, since oldPath records only the
 * last applied path.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeUpTeksture : MonoBehaviour
{

    public MenjajTeksturu menjajTeksturu;
    public SpriteRenderer[] deloviHolder;
    public Image[] makeUpElementi; // da se podesi activeSprite na sliku dugmeta

    public Sprite activeSprite;
    public Sprite normalSprite;
    public Sprite prazna;
    public GameObject dodaci;
    private int[] brojac;
    public string path = string.Empty;
    /// <summary>
    /// An index into this array is also a holder index, so elem chooses both the folder and the
    /// slot in deloviHolder.
    /// </summary>
    private string[] folderPaths = { "Ukrasi za kosu/", "Kosa/", "Oci/", "Trepavice/", "Usne/", "Face Paint/", "Ogrlice/" };
    private string[] likPath = { "Character1/", "Character2/", "Character3/", "Character4/" };

    public string oldPath = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Clears the first seven holders, one per category; a missing holder is logged and the loop
    /// continues.
    /// </summary>
    public void Pocetak()
    {
        for (int i = 0; i < 7; i++)
        {
            try
            {
                deloviHolder[i].sprite = prazna;
            }
            catch
            {
                Debug.LogError("Greska: Ciscenje holdera za make up.");
            }
        }
    }

    private void RemoveDef(int brHoldera)
    {
        deloviHolder[brHoldera].sprite = prazna;
    }

    public void MakeUp(int redBrLika, int elem, int brOdece, bool shuffle)
    {
        // For example, redBrLika 1, elem 4 and brOdece 2 give "Odeca/Character2/Usne/2".
        path = "Odeca/" + likPath[redBrLika] + folderPaths[elem] + brOdece.ToString();
        Debug.Log(path);
        // The holder is cleared before the check, so on a repeat selection it stays empty.
        RemoveDef(elem);
        try
        {
            if (path != oldPath) // Ukoliko je novi path postavi u odgovarajuci holder
            {
                if (path.Contains("Kosa"))
                {
                    // The default hair object is found by scene path, with character index 0
                    // mapping to Scena1/Character1.
                    string objKos = "Scena" + (redBrLika + 1) + "/Character" + (redBrLika + 1) + "/glava_pivot/glava/kosa_def";
                    GameObject kos = GameObject.Find(objKos);
                    kos.GetComponent<SpriteRenderer>().enabled = false;
                }
                else if (path.Contains("Face Paint"))
                {

                    // Face paint clears holders 0 to 3 of MenjajTeksturu and its oldPath, and also
                    // this component's holder 0, the hair-ornament slot by index.
                    menjajTeksturu.deloviHolder[0].sprite = prazna;
                    menjajTeksturu.deloviHolder[1].sprite = prazna;
                    menjajTeksturu.deloviHolder[2].sprite = prazna;
                    menjajTeksturu.deloviHolder[3].sprite = prazna;
                    menjajTeksturu.oldPath = string.Empty;

                    deloviHolder[0].sprite = prazna;
                    
                }
                else if (path.Contains("Ukrasi za kosu") || menjajTeksturu.path.Contains("Haljine") || menjajTeksturu.path.Contains("Majice") || menjajTeksturu.path.Contains("Suknje"))
                {
                    // Holder 5 is the face paint slot by index.
                    deloviHolder[5].sprite = prazna;
                }

                Sprite[] sprajtovi = Resources.LoadAll<Sprite>(path);
                deloviHolder[elem].sprite = sprajtovi[0];
                // Item numbers start at 1, so item 1 lights button 0.
                makeUpElementi[brOdece - 1].sprite = activeSprite;
                ResetButtons(brOdece - 1);
                oldPath = path;
            }
            else
            {   // Inace ako je isti path, makni se udesi i obrisi oldPath
                if (path.Contains("Kosa"))
                {
                    string objKos = "Scena" + (redBrLika + 1) + "/Character" + (redBrLika + 1) + "/glava_pivot/glava/kosa_def";

                    GameObject kos = GameObject.Find(objKos);
                    kos.GetComponent<SpriteRenderer>().enabled = true;
                }

                deloviHolder[elem].sprite = prazna;
                makeUpElementi[brOdece - 1].sprite = normalSprite;
                oldPath = string.Empty;
            }
        }
        catch
        {
            // Errors such as an empty sprite folder or a missing kosa_def object are logged and
            // skip the rest of the step; the unload below still runs.
            Debug.LogError("Greska: Menjanje odece.");
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Only the first six buttons are reset, whatever the array length.
    /// </summary>
    public void ResetButtons(int noReset)
    {
        for (int i = 0; i < 6; i++)
        {
            if (i != noReset)
            {
                makeUpElementi[i].sprite = normalSprite;
            }
        }
    }
}
